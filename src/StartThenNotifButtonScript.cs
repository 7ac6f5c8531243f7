/*
 * On each click, casts a zero-direction 2D ray at the pointer's world position. If the ray hits
 * this object, it hides the dark panel, shows the notification and unpauses the game and time. It
 * then hides its parent and lets dragging resume.
 */
using UnityEngine;

public class StartThenNotifButtonScript : MonoBehaviour {
	GameObject dark;
	public GameObject notification;

	// Use this for initialization
	void Start () {
		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 screenPosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);

			RaycastHit2D result = Physics2D.Raycast(worldPosition, Vector2.zero);

			if(result) {
				if(result.collider.gameObject == gameObject) {
					dark.SetActive(false);
					notification.SetActive(true);
					PauseButtonScript.isPaused = false;
					Time.timeScale = 1;
					transform.parent.gameObject.SetActive(false);
					DragScript.allowDrag = true;
				}
			}
		}
	}
}
