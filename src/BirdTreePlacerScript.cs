/*
 * Lets a dragged bird be dropped onto a tree branch. Trigger callbacks track overlap with a
 * "cabang_pohon" collider; on release, Update claims the first free tree slot of four, spawns the
 * tree-bird prefab there with the carried ammo, and destroys the dragged object.
 */
using UnityEngine;

public class BirdTreePlacerScript : MonoBehaviour
{
	public Transform birdPrefab;
	public int idBird;
	
	private bool collided;
	private ShootingScript shootingScript;
	private TreeBirdPositionScript treeBirdPos;
	private Transform parent;
	
	// Use this for initialization
	void Start ()
	{
		collided = false;
		treeBirdPos = GameObject.Find ("/Scripts").GetComponent<TreeBirdPositionScript> ();
		parent = GameObject.Find ("/Level/3 - Foreground 2").transform;
		shootingScript = transform.FindChild ("dummy_flying_bird").GetComponent<ShootingScript> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<DragScript> ().released) {
			// Clearing the flag first means each release is handled once, even when the drop
			// fails.
			GetComponent<DragScript> ().released = false;
			if (collided) {
				int idTree = -1;
				for (int i = 0; i < 4; i++) {
					if (!treeBirdPos.isi [i]) {
						idTree = i;
						break;
					}
				}
				Debug.Log ("Z = " + idTree);
				// With all four slots taken, idTree stays -1 and the dragged bird remains where it
				// was dropped.
				if (idTree != -1) {
					Transform treeBird = Instantiate (birdPrefab) as Transform;
					treeBird.parent = parent;
					treeBird.localPosition = treeBirdPos.birdPos [idBird] [idTree];
					treeBird.GetComponent<TreeBirdSummonerScript> ().idTree = idTree;
					treeBird.GetComponent<TreeBirdSummonerScript> ().SetAmmo (shootingScript.GetAmmo ());
					// Marking the slot before destroying this object keeps later drops from
					// reusing it.
					treeBirdPos.isi [idTree] = true;
					Destroy (this.gameObject);
				}
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.gameObject.name == "cabang_pohon") {
			collided = true;
		}
	}
	
	void OnTriggerExit2D (Collider2D col)
	{
		if (col.gameObject.name == "cabang_pohon") {
			collided = false;
		}
	}
}
