/*
 * Handles a bird dragged off a tree. Its ammo refills by one every 0.5 seconds up to 20 and is
 * shown as 5 bars of 4 ammo each. When DragScript reports a release, the bird snaps back to its
 * TreeBirdPositionScript slot if it still overlaps a branch. Otherwise it asks BirdSummoner to
 * spawn a bird 3.5 units lower, frees the tree slot and destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeBirdSummonerScript : MonoBehaviour {

	private int maxammo = 20;
	public string combination;
	public int idBird;
	public int idTree;
	private float periodeammo = 0.5F;
	bool collided;
	private TreeBirdPositionScript treeBirdPos;
	private BirdSummoner birdSummoner;
	private int currentammo;
	private float timer;
	/// <summary>
	/// -1 means no pending value; SetAmmo stores one and Update applies it on the next frame.
	/// </summary>
	private int ammoInformation = -1;
	public GameObject barPrefab;
	public GameObject parentBar;
	public Sprite offSprite;
	public Sprite onSprite;
	private List<GameObject> ammobar ;

	void Start() {
		Debug.Log("Start");
		treeBirdPos = GameObject.Find("/Scripts").GetComponent<TreeBirdPositionScript>();
		birdSummoner = GameObject.Find("/Level/2 - Foreground").GetComponent<BirdSummoner>();
		parentBar = transform.FindChild("ammo").gameObject;
		ammobar = new List<GameObject>();
		currentammo = maxammo;

		InitAmmoBar();
		UpdateAmmoBar();
	}

	void Update() {
		if(ammoInformation!=-1){
			currentammo = ammoInformation;
			UpdateAmmoBar();
			ammoInformation = -1;
		}

		if(currentammo < maxammo)
		{
			Debug.Log("Hello");
			timer += Time.deltaTime;
			if(timer > periodeammo)
			{
				currentammo ++;
				timer = 0;

				UpdateAmmoBar();
			}
			GetComponent<DragScript>().canBeDragged = true;
			if(GetComponent<DragScript>().released)
			{
				GetComponent<DragScript>().released = false;
				if(collided)
				{
					transform.localPosition = treeBirdPos.birdPos[idBird][idTree];
				}
				else
				{
					// A partly refilled bird passes its current ammo; at full ammo the call below
					// leaves ammo out.
					birdSummoner.SummonBird(combination, new Vector2(transform.localPosition.x,transform.localPosition.y-3.5f) ,currentammo);
					treeBirdPos.isi[idTree] = false;
					Destroy(this.gameObject);
				}
			}
		
		}
		else
		{
		GetComponent<DragScript>().canBeDragged = true;
			if(GetComponent<DragScript>().released)
			{
				GetComponent<DragScript>().released = false;
				if(collided)
				{
					transform.localPosition = treeBirdPos.birdPos[idBird][idTree];
				}
				else
				{
					birdSummoner.SummonBird(combination, new Vector2(transform.localPosition.x,transform.localPosition.y-3.5f));
					treeBirdPos.isi[idTree] = false;
					Destroy(this.gameObject);
				}
			}
		}
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		// collided follows overlap with objects named cabang_pohon and decides snap-back on
		// release.
		if(col.gameObject.name=="cabang_pohon")
		{
			collided = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(col.gameObject.name=="cabang_pohon")
		{
			collided = false;
		}
	}
	public void UpdateAmmoBar(){
		Debug.Log("UpdateAmmoBar");
		// Integer division: 11 ammo gives 2 lit bars, so a bar lights only once all 4 of its ammo
		// are back.
		int currentbar = currentammo / 4;
		for(int i=0;i<currentbar;i++){
			ammobar[i].GetComponent<SpriteRenderer>().sprite = onSprite;
		}
		for(int i=currentbar;i<ammobar.Count;i++){
				ammobar[i].GetComponent<SpriteRenderer>().sprite = offSprite;
		}
	}
	public void SetAmmo(int ammo){
		ammoInformation = ammo;
	}

	public void InitAmmoBar(){
		Debug.Log("InitAmmoBar");
		int barcount = maxammo/4;
		for(int i=0;i<barcount;i++){
			GameObject instance = Instantiate(barPrefab) as GameObject;
			instance.transform.parent = parentBar.transform;
			// Bars sit 0.13 units apart along x under the ammo child, starting at 0.2.
			instance.transform.localPosition = new Vector3(0.2f+i*0.13f,-0.5f,0);

			instance.GetComponent<SpriteRenderer>().sprite = offSprite;
			ammobar.Add(instance);
		}
	}


}
