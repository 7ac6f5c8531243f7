using UnityEngine;

public class PoisonChainScript : MonoBehaviour 
{
	public bool infectArea;

	// Use this for initialization
	void Start () 
	{	
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Fires on every physics step while overlapping; colliders without MutantScript or
	/// StatusScript end in the empty catch.
	/// </summary>
	void OnTriggerStay2D (Collider2D collider)
	{
		if (infectArea)
		{
			try
			{
				MutantScript mutant = collider.gameObject.GetComponent<MutantScript>();
				mutant.GetComponent<StatusScript>().applySubPoison(2.0, 0.5f);
			}
			catch (System.Exception)
			{
			}
		}
	}
}
