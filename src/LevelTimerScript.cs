/*
 * Counts down from initialTime seconds while the Level is unfinished, shows the time left as mm:ss
 * in timeText, and destroys its own object once time drops below zero.
 */
using UnityEngine;

public class LevelTimerScript : MonoBehaviour 
{
	public int initialTime = 120;
	public TextMesh timeText;

	private float time;
	private Level level;

	// Use this for initialization
	void Start () 
	{
		level = GameObject.Find("Level and Waves/Level").GetComponent<Level>();

		time = initialTime;
	}

	// Update is called once per frame
	void Update () 
	{
		if (!level.finish)
		{
			time -= Time.deltaTime;

			// The cast applies before the division: 125.7 s becomes 125, giving 02:05.
			int m = (int)time / 60;
			int s = (int)time % 60;

			string ss, mm;

			if (m <= 9)
			{
				mm = "0" + m;
			}

			else
			{
				mm = m + "";
			}

			if (s <= 9)
			{
				ss = "0" + s;
			}
			
			else
			{
				ss = s + "";
			}

			timeText.text = mm + ":" + ss;

			if (time < 0)
			{
				Destroy(gameObject);
			}
		}
	}
}
