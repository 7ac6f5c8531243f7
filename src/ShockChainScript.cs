/*
 * When a collider whose parent carries MutantScript stays in this trigger, spawns one chain at
 * this object's parent and passes it the target, time, one fewer bounce and damage.
 */
using UnityEngine;
using System;

public class ShockChainScript : MonoBehaviour {

	private int counter = 0;
	public int damage = 2;
	public int bounce;
	public float time = 0.3f;
	public Transform chain;

	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {
	}

	void OnTriggerStay2D(Collider2D collider) {
		if (bounce > 0) {
			try {
				MutantScript mutant = collider.transform.parent.GetComponent<MutantScript>();
				if (mutant != null) {
					Debug.Log("CIAT");
					Transform t = Instantiate(chain) as Transform;
					t.transform.localPosition = transform.parent.position;
					t.GetComponent<ChainScript>().Shock(collider.transform.parent.position, collider.gameObject, time, bounce - 1, damage);
					// Zeroing bounce stops any further spawns from this object.
					bounce = 0;
				}

			} catch (Exception) {
			}

		}
	}

}
