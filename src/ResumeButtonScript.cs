/*
 * Resumes a paused game when a click lands on this object: hides the dark overlay, clears the
 * pause flag, restores normal time scale, hides the parent panel and re-enables dragging.
 */
using UnityEngine;

public class ResumeButtonScript : MonoBehaviour {
	private GameObject dark;
	// Use this for initialization
	void Start() {
		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
	}

	// Update is called once per frame
	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			Vector2 touchPos = Input.mousePosition;
			Vector2 wp = Camera.main.ScreenToWorldPoint(touchPos);
			// A zero-length ray returns the collider lying under the click point.
			RaycastHit2D hitObject = Physics2D.Raycast(wp, Vector2.zero);
			if (hitObject) {
				if (hitObject.collider.gameObject == gameObject) {

					dark.SetActive(false);
					PauseButtonScript.isPaused = false;
					Time.timeScale = 1;
					transform.parent.gameObject.SetActive(false);
					DragScript.allowDrag = true;
				}
			}
		}
	}
}
