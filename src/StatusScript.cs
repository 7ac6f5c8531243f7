/*
 * Tracks one elemental status on a mutant and drives its visuals, speed changes and damage over
 * time. Each apply method first calls refresh, which hides every effect object, switches off area
 * infection, restores any saved speed and clears status. It then turns on its own effect and sets
 * a countdown and modifiers. Update counts that time down and calls refresh when it goes below
 * zero. While burning, Update also takes damageOverTime off HealthScript.hp once per second.
 */
using UnityEngine;

public class StatusScript : MonoBehaviour {

	public string status = string.Empty;
	/// <summary>
	/// Countdown to the next damage tick. refresh leaves it untouched, so it starts at zero and the
	/// first tick lands on the first burning frame.
	/// </summary>
	private float burnTime;
	private bool isBurning;
	private bool newEffect = true;

	public double time;
	public double burnInterval = 0.5;
	public float damageOverTime;

	public float slowFactor = 1;
	public bool isSlowed;
	/// <summary>
	/// Speed saved before a slow or steam change and written back by refresh.
	/// </summary>
	public Vector2 original_speed;

	MutantScript mutant;

	private GameObject electricCore;
	private GameObject fireEffect;
	private GameObject iceEffect;
	private GameObject electricityEffect;
	private GameObject steamEffect;
	private GameObject poisonEffect;
	private GameObject magmaEffect;

	// Use this for initialization
	void Start () {
		mutant = GetComponent<MutantScript> ();
		// ElectricCore, which holds the chain scripts, is a child of this object, while the effect
		// objects are found under the parent.
		electricCore = transform.FindChild ("ElectricCore").gameObject;
		fireEffect = transform.parent.FindChild ("FireEffect").gameObject; 
		iceEffect = transform.parent.FindChild ("IceEffect").gameObject;
		electricityEffect = transform.parent.FindChild ("ElectricityEffect").gameObject;
		steamEffect = transform.parent.FindChild ("SteamEffect").gameObject;
		poisonEffect = transform.parent.FindChild ("PoisonEffect").gameObject;
		magmaEffect = transform.parent.FindChild ("MagmaEffect").gameObject;
	}

	public void applyBurn(double time, float dot) {
		refresh ();
		fireEffect.SetActive(true);
		this.status = "onFire";
		this.damageOverTime = dot;
		this.isBurning = true;
		this.time = time;

		SFXManager.instance.Play(mutant.fire0);
	}

	public void applyFroze(double time, float factor) {
		refresh ();
		iceEffect.SetActive(true);
		this.status = "onIce"; 
		this.slowFactor = factor;
		this.time = time;

		// Captured after refresh has put back any earlier slow, so the saved value is the unslowed
		// speed. With speed (4, 2) and factor 0.5, the mutant moves at (2, 1).
		original_speed = transform.parent.GetComponent<MovementScript> ().speed;
		this.isSlowed = true;
		transform.parent.GetComponent<MovementScript> ().speed = new Vector2 (original_speed.x * slowFactor, original_speed.y * slowFactor);

		SFXManager.instance.Play(mutant.ice0);
	}

	public void applyShock(double time, int bounce){
		refresh ();
		electricityEffect.SetActive(true);
		this.status = "onThunder";
		this.time = time;
		electricCore.GetComponent<ShockChainScript> ().bounce = bounce;
		SFXManager.instance.Play(mutant.shock0);
	}

	public void applySteam(double time, float dot, float distance) {
		refresh ();
		steamEffect.SetActive(true);
		this.status = "onSteam"; 
		this.time = time;
		this.damageOverTime = dot;
		this.isBurning = true;

		original_speed = transform.parent.GetComponent<MovementScript> ().speed;
		// Halves and reverses horizontal speed and plays the parent animation backwards, so (4, 2)
		// becomes (-2, 2).
		transform.parent.GetComponent<MovementScript> ().speed = new Vector2 (original_speed.x * -0.5f, original_speed.y);
		transform.parent.GetComponent<Animator> ().speed = -1;

		SFXManager.instance.Play(mutant.steam0);
	}

	public void applyPoison(double time, float factor){
		this.refresh ();
		this.poisonEffect.SetActive (true);
		this.status = "onPoison";
		this.time = time;
		GetComponent<Animator> ().enabled = true;
		this.electricCore.GetComponent<PoisonChainScript> ().infectArea = true;

		this.slowFactor = factor;

		original_speed = transform.parent.GetComponent<MovementScript> ().speed;
		this.isSlowed = true;
		transform.parent.GetComponent<MovementScript> ().speed = new Vector2 (original_speed.x * slowFactor, original_speed.y * slowFactor);

		SFXManager.instance.Play(mutant.poison0);
	}

	public void applySubPoison(double time, float factor){
		// Does nothing while a full or sub poison is active, so repeated spreading does not
		// restart the timer.
		if (status != "OnSubPoison" && status != "onPoison") {
			this.refresh ();
			this.status = "OnSubPoison";
			this.time = time;
			GetComponent<Animator> ().enabled = true;
			this.slowFactor = factor;

			// A single 0.01 hit per application; refresh has turned burning off, so no damage over
			// time follows.
			GetComponent<HealthScript> ().hp -= 0.01f;

			original_speed = transform.parent.GetComponent<MovementScript> ().speed;
			this.isSlowed = true;
			transform.parent.GetComponent<MovementScript> ().speed = new Vector2 (original_speed.x * slowFactor, original_speed.y * slowFactor);
		}
	}

	public void applyMagma(double time, float dot){
		Debug.Log ("MAGMA");
		refresh ();
		this.status = "onMagma";
		this.damageOverTime = dot;
		this.isBurning = true;
		this.time = time;
		magmaEffect.SetActive (true);
		this.fireEffect.SetActive (true);
		this.electricCore.GetComponent<MagmaChainScript> ().infectArea = true;

		SFXManager.instance.Play(mutant.magma0);
	}

	public void applySubMagma(double time, float dot){
		if (status != "onSubMagma" && status != "onMagma") {
			Debug.Log("PREV = " + status +", after = SUBMAGMA");	
			refresh ();
			fireEffect.SetActive (true);
			this.status = "onSubMagma";
			this.damageOverTime = dot;
			this.isBurning = true;
			this.time = time;
		}
	}

	public void refresh() {
		electricityEffect.SetActive(false);
		fireEffect.SetActive(false);
		this.isBurning = false;
		this.damageOverTime = 0;
		iceEffect.SetActive(false);
		steamEffect.SetActive(false);
		poisonEffect.SetActive(false);
		magmaEffect.SetActive (false);
		this.electricCore.GetComponent<PoisonChainScript> ().infectArea = false;
		this.electricCore.GetComponent<MagmaChainScript> ().infectArea = false;
		GetComponent<Animator> ().enabled = false;
		GetComponent<SpriteRenderer> ().color = Color.white;

		// The slow is undone first, and status is cleared last because the steam check below still
		// reads it.
		if (isSlowed) {
			transform.parent.GetComponent<MovementScript> ().speed = original_speed;
			this.isSlowed = false;
			this.slowFactor = 1;
		}

		if (status == "onSteam") {
			transform.parent.GetComponent<MovementScript> ().speed = original_speed;
			transform.parent.GetComponent<Animator> ().speed = 1;
		}

		this.status = string.Empty;
	}

	// Update is called once per frame
	void Update () {	
		time -= Time.deltaTime;
		// After time drops below zero, refresh runs on this and every later frame until an apply
		// method sets a new time.
		if (time < 0) {
			refresh();
		}

		if (isBurning) {
			burnTime -= Time.deltaTime;

			if (burnTime < 0) {
				// Later ticks repeat every second while burning.
				burnTime = 1;					
				GetComponent<HealthScript> ().hp -= damageOverTime;
			}
		}
	}
}
