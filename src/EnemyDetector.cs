/*
 * A range sensor for a shooter. Trigger enter and exit keep a list of the mutants inside, each
 * being the parent of a ShadowScript collider. Each frame, when the ShootingScript can attack, it
 * attacks the mutant with the smallest world x.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyDetector : MonoBehaviour {

	private List<GameObject> enemies;
	private ShootingScript shot;

	// Use this for initialization
	void Start () {
		Debug.Log ("halo init");
		// This expects the grandparent to have a child named dummy_flying_bird that carries
		// ShootingScript.
		shot = transform.parent.parent.FindChild ("dummy_flying_bird").GetComponent<ShootingScript> ();
		enemies = new List<GameObject> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Destroyed enemies compare equal to null in Unity and raise no exit event, so they are
		// pruned here; i-- rechecks the index that the removal shifted.
		for(int i=0; i<enemies.Count; i++) {
			if(enemies[i]==null){
				enemies.RemoveAt(i);
				i--;
			}
		}
		if (shot.CanAttack && enemies.Count > 0) {
			try {
				GameObject minMutant = enemies [0];
				float minMutantX = enemies [0].transform.position.x;
				
				// For example, mutants at x 3, -1 and 2 give -1, the leftmost.
				for (int i = 1; i<enemies.Count; i++) {
					if (enemies [i].transform.position.x < minMutantX) {
						minMutantX = enemies [i].transform.position.x;
						minMutant = enemies [i];
					}
				}
				
				shot.Attack (minMutant);
			}
			catch(System.Exception) {}
		}
	}

	void OnTriggerEnter2D(Collider2D collider) {
		ShadowScript shadow = collider.gameObject.GetComponent<ShadowScript> ();
		if (shadow != null) {
			enemies.Add(shadow.transform.parent.gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D collider) {
		ShadowScript shadow = collider.gameObject.GetComponent<ShadowScript> ();
		if (shadow != null) {
			enemies.Remove(shadow.transform.parent.gameObject);
		}
	}
}
