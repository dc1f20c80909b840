/*
 * When the player leaves this trigger, it disables the parent's EdgeCollider2D components and
 * enables those on enableCollider at the same indices. enableCollider needs at least as many, and
 * the parent's sorting order is raised to 3.
 */
using UnityEngine;

public class DisableParent : MonoBehaviour {

	public GameObject enableCollider;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Debug.Log("Parent na collider off thya");
			for (int i = 0; i < transform.parent.gameObject.GetComponents<EdgeCollider2D>().Length; i++){
				transform.parent.gameObject.GetComponents<EdgeCollider2D>()[i].enabled = false;
				enableCollider.GetComponents<EdgeCollider2D>()[i].enabled = true;

			}

			transform.parent.GetComponent<SpriteRenderer>().sortingOrder = 3;

		}
	}
}
