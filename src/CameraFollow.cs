using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    private GameObject player;
    private Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {
        // Player is looked up once, so the tagged car must exist when this Start runs.
        player = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        pos = player.transform.position;
        // Z is pinned at -10 so the camera stays in front of the 2D scene while tracking X and Y.
        transform.position = new Vector3(pos.x, pos.y, -10);
    }
}
