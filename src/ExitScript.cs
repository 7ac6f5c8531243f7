/*
 * The Escape key toggles pause by stopping time, showing the dark overlay and pause panel, and
 * disabling dragging. It then restores all of these on the next press.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	private GameObject pausePanelGO;
	private GameObject startPanelGO;
	private Level finishHandler;

	private GameObject dark;

	// Use this for initialization
	void Start () {
		finishHandler = GameObject.Find ("Level and Waves/Level").gameObject.GetComponent<Level> ();
		pausePanelGO = GameObject.Find ("/Level/3 - Foreground 2").transform.FindChild ("PausePanel").gameObject;
		startPanelGO = GameObject.Find ("/Level/3 - Foreground 2").transform.FindChild ("StartPanel").gameObject;
		dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape does nothing once the level is finished or while the start panel is showing.
		if(Input.GetKeyDown(KeyCode.Escape)&&!finishHandler.finish&&!startPanelGO.activeSelf) {
			PauseButtonScript.isPaused = !PauseButtonScript.isPaused;
			if (PauseButtonScript.isPaused) {
				// With timeScale at 0, deltaTime-driven motion stops, but Update still runs, so
				// Escape can unpause.
				Time.timeScale = 0f;
				dark.SetActive(true);
				pausePanelGO.SetActive (true);
				DragScript.allowDrag = false;
			} else {
				Time.timeScale = 1f;
				dark.SetActive(false);
				pausePanelGO.SetActive (false);
				DragScript.allowDrag = true;
			}
		}
	}
}
