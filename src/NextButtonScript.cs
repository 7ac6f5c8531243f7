/*
 * Next button of the end-of-level panel. It computes the following level's scene name once, then
 * on click unpauses and loads a story, the next level, or the next stage menu.
 */
using UnityEngine;

public class NextButtonScript : MonoBehaviour {
	
    private string nextSceneName;
	
	private bool isPressed;
	private bool isClicked;
	
	private Level levelScript;
	
	// Use this for initialization
	void Start () {
		levelScript = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();

		{
			// For level 7: stage 7/10+1 = 1 and next level 7%10+1 = 8, giving "level 1-8". For
			// level 12 it gives "level 2-3".
			int tempLevel = levelScript.level;
			int stage = tempLevel / 10 + 1;
			tempLevel %= 10;
			tempLevel++;
			nextSceneName = "level " + stage + "-" + tempLevel;
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);

			if(hit && hit.collider.gameObject == gameObject)
			{
                PauseButtonScript.isPaused = false;
                Time.timeScale = 1;
				transform.parent.gameObject.SetActive(false);

				DragScript.allowDrag = true;
				
				// story number
				if(levelScript.level%10 == 0)
				{
					LoadingScript.Load("story "+(levelScript.level/10+1));
				}
 				else if (levelScript.level < 15)
 				{
 					LoadingScript.Load(nextSceneName);
 				}
 				else
 				{
 					//next world
 					LoadingScript.Load("level " + ((levelScript.level / 10) + 1));
 				}
			}
		}
	}
}
