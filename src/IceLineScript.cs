/*
 * An ice wall. On its first Update it spawns a column of icePrefab from start.y down toward end.y,
 * one piece every 0.55 units. After loadingTime (3 s) it destroys every piece and then itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class IceLineScript : MonoBehaviour {
	public Transform icePrefab;
	public Vector2 start = new Vector2(0.0f, 2.8f), end = new Vector2(0.0f, -3.8f);
	public float currentY;
	private List<GameObject> ices = new List<GameObject>();
	private float refreshTime = 0.01f, loadingTime = 3f;
	private bool flag = true;
	
	// Use this for initialization
	void Start () {
		currentY = start.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (flag) {
			// The whole column is built in one frame; with the defaults, the pieces sit at y 2.8,
			// 2.25, 1.7 and so on, while y stays above -3.8.
			while(currentY > end.y) {
				Debug.Log("hello" + currentY);
				Transform temp = Instantiate(icePrefab) as Transform;
				temp.parent = transform;
				temp.localPosition = new Vector2(start.x, currentY);
				ices.Add (temp.gameObject);
				currentY -= 0.55f;
			}
			flag = false;
		} else {
			loadingTime -= Time.deltaTime;
			if(loadingTime <= 0) {
				foreach(GameObject o in ices){
					Destroy(o);
				}
				Debug.Log ("Destoyed");
				Destroy (gameObject);
			}
		}
	}
}
