using UnityEngine;

public class MagmaChainScript : MonoBehaviour 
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
	/// Fires on every physics step while a collider overlaps, so the effect is reapplied
	/// continuously.
	/// </summary>
	void OnTriggerStay2D (Collider2D collider)
	{
		if (infectArea)
		{
			try
			{
				// Colliders without MutantScript or StatusScript throw here and are skipped by the
				// empty catch.
				MutantScript mutant = collider.gameObject.GetComponent<MutantScript>();
				mutant.GetComponent<StatusScript>().applySubMagma(2.0, 1.0f);
			}
			catch (System.Exception)
			{
			}
		}
	}
}
