/*
 * Sends the player back to the scene named in LoadingScript.prevNama when a click lands on this
 * object or Escape is pressed.
 */
using UnityEngine;

public class BackToPreviousSceneScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 touchPos 	= Input.mousePosition;
			touchPos 			= Camera.main.ScreenToWorldPoint(touchPos);
			
			// A zero direction makes the raycast a point test at the click.
			var hit = Physics2D.Raycast(touchPos, Vector2.zero);
			
			if (hit)
			{
				if (hit.collider.gameObject == gameObject)
				{
					LoadingScript.Load(LoadingScript.prevNama);
				}
			}
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			LoadingScript.Load(LoadingScript.prevNama);
		}
	}
}
