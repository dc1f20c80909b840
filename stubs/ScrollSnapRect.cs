// Stand-in for the outside snapping scroller of the car pages: the page a swipe lands on is set
// by the host (the example or a test).
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
    public int _currentPage;
    public GameObject carRateTxt;
}
