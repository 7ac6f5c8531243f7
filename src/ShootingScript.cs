/*
 * Fires shots at a given target under a cooldown and limited ammo, and keeps a row of bar objects
 * showing the ammo left. Attack spawns a shot aimed at the target, or a laser for the "FIT"
 * combination. It then decrements ammo and lets UpdateAmmoBar add or remove bars and the empty
 * warning.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShootingScript : MonoBehaviour {
	public Transform shotPrefab;
	public float shootingRate = 0.25f;
	public int ammo = 20;
	/// <summary>
	/// One bar stands for 4 ammo by integer division: 20 ammo shows 5 bars.
	/// </summary>
	private int barperammo = 4;
	private float shootCooldown;
	public List<GameObject> ammobar;
	public GameObject barPrefab;
	public GameObject attentionPrefab;
	public GameObject activeAttention;
	private GameObject parentbar;
	// Use this for initialization
	void Start() {
		shootCooldown = 0f;
		ammobar = new List<GameObject>();
		parentbar = transform.parent.FindChild("ammo").gameObject;
		InitAmmoBar();
	}

	// Update is called once per frame
	void Update() {
		if (shootCooldown > 0) {
			shootCooldown -= Time.deltaTime;
		}
	}

	public int GetAmmo() {
		return ammo;
	}

	public void Attack(GameObject target) {
		if (CanAttack) {
			shootCooldown = shootingRate;

			Transform shotTransform = Instantiate(shotPrefab) as Transform;
			shotTransform.position = transform.position;


			if (GetComponent<BirdScript>().combination != "FIT") {
				ShotScript sh = shotTransform.gameObject.GetComponent<ShotScript>();

				MovementScript move = shotTransform.gameObject.GetComponent<MovementScript>();
				if (move != null) {
					move.direction = new Vector2(target.transform.position.x - shotTransform.transform.position.x,
												target.transform.position.y - shotTransform.transform.position.y);
				}
			} else {
				LaserLineScript laser = shotTransform.gameObject.GetComponent<LaserLineScript>();
				laser.sourceLaser = gameObject;
				laser.target = target;
			}
			ammo--;
			UpdateAmmoBar();
		}
	}


	public bool CanAttack {
		get {
			// Both must hold: the cooldown set by Attack has counted down in Update, and some ammo
			// remains.
			return shootCooldown <= 0f && ammo > 0;
		}
	}

	public void UpdateAmmoBar() {
		// Changes at most one bar per call; a shot taking ammo from 20 to 19 gives 19 / 4 = 4,
		// below 5 bars, so the last bar goes.
		if ((ammo / barperammo < ammobar.Count)) {
			GameObject bar = ammobar[ammobar.Count - 1];
			ammobar.RemoveAt(ammobar.Count - 1);
			Destroy(bar);
		} else if ((ammo / barperammo > ammobar.Count)) {
			GameObject bar = Instantiate(barPrefab) as GameObject;
			bar.transform.parent = parentbar.transform;
			bar.transform.localPosition = new Vector3(ammobar.Count * 0.17f, 0f, 0f);
			ammobar.Add(bar);
		}
		// At zero a warning object appears beside the bars; any other count removes an existing
		// warning.
		if (ammo == 0) {
			activeAttention = Instantiate(attentionPrefab) as GameObject;
			activeAttention.transform.parent = parentbar.transform;
			activeAttention.transform.localPosition = new Vector3(0.75f, 0f, -0.01f);
		}else if(activeAttention!=null){
			Destroy(activeAttention);
			activeAttention = null;
		}
	}

	public void InitAmmoBar() {
		for (int i = 0; i < (ammo / barperammo); i++) {
			GameObject bar = Instantiate(barPrefab) as GameObject;
			bar.transform.parent = parentbar.transform;
			bar.transform.localPosition = new Vector3(i * 0.17f, 0f, 0f);
			ammobar.Add(bar);
		}
	}
}
