/*
 * Seeds PlayerPrefs with an unlock key and a star key for every stage and level pair. The keys
 * look like "level 2-3" and "star level 2-3".
 */
using UnityEngine;

public class LoadPrefScript : MonoBehaviour {
    public int totalStage;
    public int totalLevelPerStage;

	// Use this for initialization
	void Start () {
        for (int i = 1; i <= totalStage; i++)
        for (int j = 1; j <= totalLevelPerStage; j++)
        {
            // Level 1-1 is written as unlocked on every start.
            if (i == 1 && j == 1)
            {
                PlayerPrefs.SetInt("level " + i + "-" + j, 1);

                if (!PlayerPrefs.HasKey("star level " + i + "-" + j))
                    PlayerPrefs.SetInt("star level " + i + "-" + j, 0);
            }
            else
            {
                // All other keys are only created with 0 when missing, so progress that is already
                // saved is not overwritten.
                if (!PlayerPrefs.HasKey("level " + i + "-" + j))
                    PlayerPrefs.SetInt("level " + i + "-" + j, 0);

                if (!PlayerPrefs.HasKey("star level " + i + "-" + j))
                    PlayerPrefs.SetInt("star level " + i + "-" + j, 0);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
