/*
 * Quit button on the in-level panel. It unpauses and returns to the stage menu of the current
 * level, as long as the level has not finished.
 */
using UnityEngine;

public class QuitButtonScript : MonoBehaviour {
	
	private Level finishHandler;
	private int level;
	// Use this for initialization
	void Start () {
		finishHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
		level = finishHandler.level;
	}
	
	// Update is called once per frame
	void Update () {
		if (!finishHandler.finish && Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);
			
			if(hit && hit.collider.gameObject==gameObject)
			{
                // The static pause flag, time scale and dragging are restored before loading,
                // since statics outlive the scene.
                PauseButtonScript.isPaused = false;
                Time.timeScale = 1;
				transform.parent.gameObject.SetActive(false);

				DragScript.allowDrag = true;
				// Level 15 gives (14)/10+1 = 2, so "level 2".
				LoadingScript.Load("level " + ((level - 1) / 10 + 1));
			}
		}
	}
}
