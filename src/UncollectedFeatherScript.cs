/*
 * A dropped feather of one element. When a click's zero-direction 2D raycast hits it, it sets the
 * time scale back to 1 and points its MovementScript direction at the element button that matches
 * its element string. When it enters a trigger whose ElementButtonScript has an equal element
 * string, it adds one to that button's count and destroys itself. Other triggers leave it alone.
 */
using UnityEngine;

public class UncollectedFeatherScript : MonoBehaviour {
	public string element;

	private GameObject fireButton;
	private GameObject iceButton;
	private GameObject thunderButton;

	// Use this for initialization
	void Start () {
		fireButton = GameObject.Find("Level/3 - Foreground 2/ElementButton0").gameObject;
		iceButton = GameObject.Find("Level/3 - Foreground 2/ElementButton1").gameObject;
		thunderButton = GameObject.Find("Level/3 - Foreground 2/ElementButton2").gameObject;
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector2 screenPosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(screenPosition);

			RaycastHit2D result = Physics2D.Raycast(worldPosition, Vector2.zero);

			if(result) {
				if(result.collider.gameObject == gameObject) {
					Time.timeScale = 1;
					MovementScript feather = gameObject.GetComponent<MovementScript>();
					Vector2 bp = gameObject.transform.position;
					Vector2 p;
					if(element == "F") {
						p = fireButton.transform.position;
					}
					else if (element == "I") {
						p = iceButton.transform.position;
					}
					else { //element == "T"
						p = thunderButton.transform.position;
					}
					// The direction is the raw offset, not normalized; a feather at (2, 1) heading
					// to a button at (-4, -3) gets (-6, -4).
					feather.direction = (p - bp);
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider) {
		ElementButtonScript button = collider.gameObject.GetComponent<ElementButtonScript>();
		if(button != null && element == button.element) {
			button.count += 1;
			Destroy(gameObject);
		}
	}
}
