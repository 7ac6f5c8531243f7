/*
 * Shows this notification once at start. It darkens the panel, marks the game paused, blocks
 * dragging and slides the object in from 5 units below. After 3 seconds it clears those flags and
 * slides the object down, then hides it.
 */
using UnityEngine;
using System.Collections;

public class NotificationScript : MonoBehaviour 
{
	private GameObject dark;
	// Use this for initialization
	void Start () 
	{
		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
		
		FirstShow();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void FirstShow()
	{
		StartCoroutine(ShowNotification());
	}
	
	IEnumerator ShowNotification()
	{
		//Show
		
		Debug.Log("ShowNotification");
		dark.SetActive(true);
		PauseButtonScript.isPaused = true;
		Time.timeScale = 1.0f;
		transform.parent.gameObject.SetActive(true);
		
		DragScript.allowDrag = false;
		StartCoroutine(Auto.MoveFrom(gameObject.transform, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 5.0f, gameObject.transform.position.z), 0.5f));
		
		yield return new WaitForSeconds(3.0f);
		
		dark.SetActive(false);
		PauseButtonScript.isPaused = false;
		Time.timeScale = 1.0f;
		DragScript.allowDrag = true;
		StartCoroutine(Auto.MoveTo(gameObject.transform, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 5.0f, gameObject.transform.position.z), 0.2f));
		
		//Hide
		yield return new WaitForSeconds(0.2f);
		// Only this object is deactivated; the parent activated at the start stays active.
		transform.gameObject.SetActive(false);
	}
}
