/*
 * When clicked, restores normal time and returns to the stage menu that holds the current level.
 */
using UnityEngine;

public class MenuButtonScript : MonoBehaviour {
    private int level;
	private bool isPressed;
	private bool isClicked;
	
	// Use this for initialization
	void Start () {
        level = GameObject.Find("/Level and Waves/Level").GetComponent<Level>().level;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);
			
			if (hit && hit.collider.gameObject==gameObject)
			{
				Time.timeScale = 1;
                // Stage is (level-1)/10+1. Level 15 gives "level 2", and level 10 gives "level 1".
                LoadingScript.Load("level " + ((level - 1) / 10 + 1).ToString());
			}
		}		
	}
}
