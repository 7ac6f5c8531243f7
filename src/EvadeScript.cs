/*
 * Moves the parent object one unit up or down once each time canEvade turns on. It also copies the
 * parent's local y into z every frame.
 */
using UnityEngine;
using System.Collections;

public class EvadeScript : MonoBehaviour {
	public bool canEvade;
	public bool evadedThisPeriod;
	Transform parentTransform;
	// Use this for initialization
	void Start () {
		parentTransform = this.gameObject.transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
		parentTransform.localPosition = new Vector3 (parentTransform.localPosition.x, parentTransform.localPosition.y, parentTransform.localPosition.y);

		// evadedThisPeriod allows only one evade until canEvade turns false, which resets it.
		if (canEvade && !evadedThisPeriod) {
			Evade ();
			evadedThisPeriod = true;
		}
		if (!canEvade) {
			evadedThisPeriod = false;
		}
	}

	public void Evade () {
		int rand = Random.Range (0, 100);
		// A coin flip picks the direction, and a move that would reach y 2 or -2 is reversed. For
		// example, at y 1.5 "up" becomes down to 0.5.
		if (rand < 50) {
			if (parentTransform.position.y + 1f < 2f)
				StartCoroutine (MoveUp (parentTransform.position.y + 1f));
			else
				StartCoroutine (MoveDown (parentTransform.position.y - 1f));
		} else {
			if (parentTransform.position.y - 1f > -2f)
				StartCoroutine (MoveDown (parentTransform.position.y - 1f));
			else
				StartCoroutine (MoveUp (parentTransform.position.y + 1f));
		}
	}

	IEnumerator MoveUp (float pos) {
		// Steps 0.03 per frame until it passes the target, so it can overshoot by up to 0.03. A
		// one-unit move takes 34 frames.
		while (parentTransform.position.y < pos) {	
			parentTransform.position = new Vector3(
				parentTransform.position.x,
				parentTransform.position.y + 0.03f,
				parentTransform.position.z);
			yield return null;
		}
	}

	IEnumerator MoveDown (float pos) {
		while (parentTransform.position.y > pos) {	
			parentTransform.position = new Vector3(
				parentTransform.position.x,
				parentTransform.position.y - 0.03f,
				parentTransform.position.z);
			yield return null;
		}
	}
}
