using UnityEngine;
using System;

public class ShotScript : MonoBehaviour {

	public int damage = 1;
	public bool isEnemyShot = false;
	public string effect = String.Empty;
	public double time = 2;

	// Use this for initialization
	void Start() {
		// Removed after 20 seconds even if it never hits, so missed shots don't pile up.
		Destroy(this.gameObject, 20);//20 sec is enough
	}
}
