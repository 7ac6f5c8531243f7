using UnityEngine;

/// <summary>
/// Setting start from outside triggers one init of the current level on the next frame.
/// </summary>
public class LevelManagerScript : MonoBehaviour {
    public GameObject currentLevel;
    public bool start;
	public bool isEndless;
    // Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
    void Update() 
	{
        if (start)
        {
			Level levelScript = currentLevel.GetComponent<Level>();
			// isEndless must be copied before init so init can act on it.
			levelScript.isEndless = isEndless;
			
			levelScript.init();
			levelScript.start = true;
            // Cleared so init runs only once per request.
            start = false;
        }
	}
}
