using UnityEngine;

/// <summary>
/// Root of a road piece: put away when the car reaches its "Destroyer", so CarManager can lay it
/// ahead again.
/// </summary>
public class RoadParent : MonoBehaviour
{
    public GameObject[] coins;

    public void OnResetRoad()
    {
        // Coins the car took come back visible and collectable for the piece's next use.
        foreach (GameObject coin in coins)
        {
            coin.GetComponent<SpriteRenderer>().enabled = true;
            coin.GetComponent<PolygonCollider2D>().enabled = true;
        }
        gameObject.SetActive(false);
    }
}
