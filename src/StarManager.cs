/*
 * Shows the state of three level stars by swapping sprites on matching star objects in both the
 * win/lose panel and the pause panel. The fields star0 to star2 hold one of the three constants.
 * ResultScript reads them to record earned stars, and Update here repaints from them every frame.
 */
using UnityEngine;

public class StarManager : MonoBehaviour {

	public const int NOTFINISHED = 0;
	public const int SUCCESS = 1;
	public const int FAIL = -1;
	public int star0;
	public int star1;
	public int star2;

	private GameObject star0object;
	private GameObject star0object1;
	private GameObject star1object;
	private GameObject star1object1;
	private GameObject star2object;
	private GameObject star2object1;

	public Sprite success;
	public Sprite fail;
	public Sprite notfinished;

	// Use this for initialization
	void Start() {
		// Both panels are found under one path; each needs children named star0 to star2 carrying
		// a SpriteRenderer.
		star0object = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("WinLosePanel").FindChild("star0").gameObject;
		star1object = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("WinLosePanel").FindChild("star1").gameObject;
		star2object = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("WinLosePanel").FindChild("star2").gameObject;

		star0object1 = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("PausePanel").FindChild("star0").gameObject;
		star1object1 = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("PausePanel").FindChild("star1").gameObject;
		star2object1 = GameObject.Find("/Level/3 - Foreground 2").transform.FindChild("PausePanel").FindChild("star2").gameObject;
	}

	// Update is called once per frame
	void Update() {
		// SUCCESS shows the success sprite and FAIL shows the notfinished sprite; NOTFINISHED or
		// any other value leaves whatever sprite is already there.
		if (star0 == SUCCESS) {
			star0object.GetComponent<SpriteRenderer>().sprite = success;
			star0object1.GetComponent<SpriteRenderer>().sprite = success;
		} else if (star0 == FAIL) {
			star0object.GetComponent<SpriteRenderer>().sprite = notfinished;
			star0object1.GetComponent<SpriteRenderer>().sprite = notfinished;
		}

		if (star1 == SUCCESS) {
			star1object.GetComponent<SpriteRenderer>().sprite = success;
			star1object1.GetComponent<SpriteRenderer>().sprite = success;
		} else if (star1 == FAIL) {
			star1object.GetComponent<SpriteRenderer>().sprite = notfinished;
			star1object1.GetComponent<SpriteRenderer>().sprite = notfinished;
		}

		if (star2 == SUCCESS) {
			star2object.GetComponent<SpriteRenderer>().sprite = success;
			star2object1.GetComponent<SpriteRenderer>().sprite = success;
		} else if (star2 == FAIL) {
			star2object.GetComponent<SpriteRenderer>().sprite = notfinished;
			star2object1.GetComponent<SpriteRenderer>().sprite = notfinished;
		}
	}
}
