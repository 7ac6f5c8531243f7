using UnityEngine;

public class FrozeScript : MonoBehaviour {

	public float factor;
	public float time = 3f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D collider) {
		MutantScript mutant = collider.transform.GetComponent<MutantScript>();
		if (mutant != null) {
			// The StatusScript must sit on the same object as MutantScript, or this throws.
			collider.transform.GetComponent<StatusScript>().applyFroze(time, factor);
		}
	}
}
