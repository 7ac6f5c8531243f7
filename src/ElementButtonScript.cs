/*
 * An element stock button. It shows onSprite while count is above 0. Each press on it with stock
 * left spends one unit and spawns featherPrefab at the button's position. The child "count" text
 * is refreshed each frame.
 */
using UnityEngine;

public class ElementButtonScript : MonoBehaviour {
	public Sprite onSprite, offSprite;
	public int count;
	public Transform featherPrefab;
	public string element;

	private bool status;

	private GameObject countObject;

	// Use this for initialization
	void Start () {
		countObject = transform.FindChild("count").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (count > 0) {
			GetComponent<SpriteRenderer>().sprite = onSprite;
		}
		else if (count == 0){
			GetComponent<SpriteRenderer>().sprite = offSprite;
		}

		// touched
		if (Input.GetMouseButtonDown (0)) {
			Vector2 pos = Input.mousePosition;
			Vector2 realWorldPos = Camera.main.ScreenToWorldPoint (pos);

			RaycastHit2D hitInfo = Physics2D.Raycast (realWorldPos, Vector2.zero);
			if (hitInfo && hitInfo.collider.gameObject == gameObject && count > 0) {
				count--;
				Transform clone = Instantiate(featherPrefab) as Transform;
				clone.position = transform.position;
			}
		}

		countObject.GetComponent<TextMesh> ().text = count.ToString();
	}
}
