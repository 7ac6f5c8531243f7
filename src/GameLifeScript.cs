using UnityEngine;

public class GameLifeScript : MonoBehaviour {

	public int life;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerExit2D(Collider2D collider) {
		MutantScript mutant = collider.gameObject.GetComponent<MutantScript>();
		if (mutant != null) {
			// Each mutant leaving this trigger costs one life and is removed together with its
			// root object.
			life--;
			GetComponent<Animator>().SetInteger("Life", life);
			Destroy(mutant.transform.parent.gameObject);
		}
	}
}
