/*
 * Restart button. On click it resets pause state, time scale and dragging, then reloads the
 * current scene through the loading screen.
 */
using UnityEngine;

public class RestartScript : MonoBehaviour {
	
	
	private Level finishHandler;
	// Use this for initialization
	void Start () {
		finishHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);
			
			if(hit && hit.collider.gameObject==gameObject)
			{
                PauseButtonScript.isPaused = false;
                Time.timeScale = 1;
				transform.parent.gameObject.SetActive(false);
				
				DragScript.allowDrag = true;
				// Going through LoadingScript also records the current scene as prevNama.
				LoadingScript.Load(Application.loadedLevelName);
			}
		}
	}
}
