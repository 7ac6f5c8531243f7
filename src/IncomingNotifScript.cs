/*
 * Each time it is enabled, grows the object to scale 2 over half a second, waits two seconds in
 * all, shrinks it to zero, then disables it.
 */
using UnityEngine;
using System.Collections;

public class IncomingNotifScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnEnable()
	{
		StartCoroutine(Show());
	}
	
	IEnumerator Show()
	{
		StartCoroutine(Auto.ScaleTo(transform, new Vector3(2.0f, 2.0f, 1.0f), 0.5f, Ease.BackIn));
		yield return new WaitForSeconds(2.0f);
		StartCoroutine(Auto.ScaleTo(transform, new Vector3(0.0f, 0.0f, 1.0f), 0.5f, Ease.BackOut));
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
