/*
 * Scrolls a looping row of stage objects horizontally by drag, lets them glide after release, then
 * eases the middle stage back to center. Stages are scaled by their x, peaking at the center. When
 * the second stage drifts past ±3.8, the end stage is moved to the other end, and stageNums is
 * rotated in step so each number stays with its stage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class StageScrollScript : MonoBehaviour {
	public List<GameObject> stages;
	public List<int> stageNums;

	private Vector2 touchStart;
	private Vector2 touchBegin;
	private Vector2 touchEnd;

	private bool firstTouch = false;

	private Vector2 speed;
	private float timer;
	private bool beginAccel = false;

	private float timerForDisableClick = 0.1f;


	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			LoadingScript.Load("menu");
		}
		if (Input.GetMouseButton(0) && !firstTouch) {
			touchBegin = Input.mousePosition;
			touchStart = Input.mousePosition;

			firstTouch = true;

			timer = 0;
			speed = new Vector2(0, 0);

			beginAccel = false;
		}

		if (firstTouch && Input.GetMouseButton(0)) {
			timer += Time.deltaTime;
			touchEnd = Input.mousePosition;
			Vector2 p = Camera.main.ScreenToWorldPoint(touchBegin);
			Vector2 q = Camera.main.ScreenToWorldPoint(touchEnd);
			// Each frame moves all stages by the world-space x change since the last frame, then
			// makes that point the new base.
			Vector2 move = new Vector2(q.x - p.x, 0);
			for (int i = 0; i < stages.Count; i++) {
				stages[i].transform.Translate(move);
			}
			touchBegin = touchEnd;
		}

		if (firstTouch && !Input.GetMouseButton(0) && !beginAccel) {
			Vector2 p = Camera.main.ScreenToWorldPoint(touchStart);
			Vector2 q = Camera.main.ScreenToWorldPoint(touchEnd);

			speed = q - p;
			// Speed is total drag distance over timer * 100: 6 units in 0.2 s gives 0.3 per frame,
			// then 0.24, 0.192, 0.154, 0.123, 0.098, gliding six frames in all.
			speed.x = speed.x / (timer * 100);
			speed.y = 0;
			beginAccel = true;
			Debug.Log("state 3, speed = "+speed.x + ", timer = "+ timer);
			firstTouch = false;
		}
		if (beginAccel) {
			timerForDisableClick = 0.1f;
			// The glide ends once the size of the speed is under 0.1, after one last step. Speed
			// shrinks by 0.8 per frame: 1.0, 0.8, 0.64…
			if (Mathf.Abs(speed.x) < 0.1f) {
				
				beginAccel = false;
			}
			for (int i = 0; i < stages.Count; i++) {
				stages[i].transform.Translate(speed);
			}
			Debug.Log("stage 4a, speed = " + speed.x);
			speed.x = 0.8f * speed.x;
			Debug.Log("stage 4b, speed = " + speed.x);
			speed.y = 0;
		}

		if (!Input.GetMouseButton(0) && !beginAccel) {
			
			// Snap toward center: each idle frame shifts all stages by 10% of the middle stage's
			// x, plus all of its y.
			Vector2 middle = stages[(stages.Count-1)/2].transform.position;
			middle.x = 0.1f * middle.x;
			for (int i = 0; i < stages.Count; i++) {
				stages[i].transform.Translate(-middle);
			}
			timerForDisableClick -= Time.deltaTime;
		}

		for (int i = 0; i < stages.Count; i++) {
			// Scale = 0.4 + 0.4·sin((x + 7.38) / 7.38 · π/2): 0.4 at x = -7.38, 0.8 at x = 0, back
			// to 0.4 at 7.38.
			if(stages[i].transform.position.x >= -7.38f && stages[i].transform.position.x<=7.8) {
				float scale = 0.4f + 0.4f * Mathf.Sin((stages[i].transform.position.x+7.38f) / 7.38f * Mathf.PI / 2 );
				stages[i].transform.localScale = new Vector3(scale, scale, 1);
			}
		}

		if (stages[1].transform.position.x > 3.8f) {
			Debug.Log("RightWrap");
			RightWrap();
		}
		if (stages[1].transform.position.x < -3.8f) {
			Debug.Log("LeftWrap");
			LeftWrap();
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			LoadingScript.Load("menu");
		}

	}

	void RightWrap() {
		GameObject rightMost = stages[stages.Count - 1];
		// The last stage is placed 6 units left of the first, keeping the first's y and z, and
		// becomes the new first.
		rightMost.transform.position = new Vector3(stages[0].transform.position.x - 6, stages[0].transform.position.y, stages[0].transform.position.z);

		stages.RemoveAt(stages.Count - 1);
		stages.Insert(0, rightMost);

		int idx = stageNums[stageNums.Count - 1];
		stageNums.RemoveAt(stageNums.Count - 1);
		stageNums.Insert(0, idx);
	}

	void LeftWrap() {
		GameObject leftMost = stages[0];
		leftMost.transform.position = new Vector3(stages[stages.Count - 1].transform.position.x + 6, stages[stages.Count - 1].transform.position.y, leftMost.transform.position.z);

		stages.RemoveAt(0);
		stages.Add(leftMost);

		int idx = stageNums[0];
		stageNums.RemoveAt(0);
		stageNums.Add(idx);
	}
}
