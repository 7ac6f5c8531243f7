using UnityEngine;

public class BurningEffectScript : MonoBehaviour
{	
	public float time;
	public int dot;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter2D (Collider2D collider)
	{
		MutantScript mutant = collider.transform.GetComponent<MutantScript> ();
		if (mutant != null) {
			// Only targets with a MutantScript get burned; they also need a StatusScript.
			collider.transform.GetComponent<StatusScript> ().applyBurn (time, dot);
		}
	}
}
