/*
 * A paged help viewer: Next and Previous cycle an index through tips with wrap-around, and Update
 * shows the page number, tip and image for that index.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {

	private int size, current;
	public Sprite[] images;
	public string[] tips;
	private GameObject image, text, page;

	// Use this for initialization
	void Start () {
		// The page count comes from tips, so images needs at least as many entries.
		size = tips.Length;
		image = gameObject.transform.FindChild ("image").gameObject;
		page = gameObject.transform.FindChild ("page").gameObject;
		text = gameObject.transform.FindChild ("text").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		page.GetComponent<TextMesh> ().text = (current + 1) + "/" + size;
		text.GetComponent<TextMesh> ().text = tips [current];
		image.GetComponent<SpriteRenderer> ().sprite = images [current];
	}

	public void Next() {
		current++;
		// With size 3, the index goes 2 to 3 and wraps to 0.
		current %= size;
	}

	public void Previous() {
		current--;
		if (current < 0) {
			current = size - 1;
		}
	}
}
