/*
 * Pause button for a level. A click flips the static isPaused flag, and when that pauses the game
 * it stops time, shows the dark overlay and pause panel, and blocks dragging.
 */
using UnityEngine;

public class PauseButtonScript : MonoBehaviour {
	private Level finishHandler;
	private GameObject dark;
	private GameObject pausePanelGO;
	private GameObject startPanelGO;
	public static bool isPaused=false;
	// Use this for initialization
	void Start () {
		finishHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
		pausePanelGO = transform.parent.FindChild("PausePanel").gameObject;
		startPanelGO = transform.parent.FindChild("StartPanel").gameObject;
        dark = GameObject.Find("/Level/3 - Foreground 2/Panel").transform.FindChild("dark").gameObject;
	}
	 
	// Update is called once per frame
	void Update () {
		// Clicks are ignored once the level has finished or while the start panel is showing.
		if (!finishHandler.finish && !startPanelGO.activeSelf && Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);

			if(hit && hit.collider.gameObject==gameObject)
			{
				// Other buttons such as Next, Quit and Restart reset this static flag to false
				// before they leave the pause.
				isPaused = !isPaused;
				if(isPaused)
				{
					dark.SetActive(true);
					
					Time.timeScale=0f;
					pausePanelGO.SetActive(true);
					DragScript.allowDrag = false;
				}
			}
		}
	}
}
