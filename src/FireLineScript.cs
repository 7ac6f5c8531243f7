using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A fire wall that grows from start.x to end.x, adding a firePrefab about every 0.01 s of physics
/// time with a steadily larger scale. It then waits loadingTime, removes the pieces oldest first,
/// and finally destroys itself.
/// </summary>
public class FireLineScript : MonoBehaviour {

	public Transform firePrefab;
	public Vector2 start = new Vector2(-6.3f, 0.0f), end = new Vector2(9.0f, 0.0f);
	public float currentX;
	private List<GameObject> fires = new List<GameObject>();
	private float refreshTime = 0.01f, loadingTime = 0.5f, factor = 0.1f;
	
	// Use this for initialization
	void Start () {
		currentX = start.x;
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		refreshTime -= Time.deltaTime;
		if(currentX < end.x) {
			if(refreshTime < 0) {
				Transform target = Instantiate(firePrefab) as Transform;
				target.parent = transform;
				target.localPosition = new Vector2(currentX, start.y);
				target.localScale = new Vector3(factor, factor, 0f);
				// Scale starts at 0.1 and grows 0.03 per piece up to 1.5; the first step advances
				// x by 0.65*0.13/1.2, about 0.07, and the step reaches about 0.81 at the cap.
				factor = Mathf.Min(1.5f, factor + 0.03f);
				fires.Add(target.gameObject);
				currentX += 0.65f*(factor/1.2f);
				refreshTime = 0.01f;
			}
		} else {
			if(currentX>end.x && fires.Count>0 && loadingTime>0) {
				loadingTime -= Time.deltaTime;
			} else if(currentX>end.x && fires.Count>0 && loadingTime<=0) {
				// refreshTime is no longer reset here, so after the wait one fire is removed on
				// every physics step.
				if(refreshTime<0) {
					Destroy(fires[0]);
					fires.RemoveAt(0);
				}
			} else if(fires.Count<=0) {
				Destroy (gameObject);
			}
		}
	}
}
