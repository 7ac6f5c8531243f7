/*
 * Runs an eight-step tutorial, using level as the step index from 0 to 7. While isActive is false,
 * Update waits delay seconds, then calls the current step's setup method each frame until that
 * method sets isActive. While isActive is true, it checks the step's completion condition. Once
 * that condition is met, it removes the prompt, hides the dark overlay, resumes time, advances
 * level and clears isActive. Most setups show the overlay, spawn a prompt prefab and freeze time.
 * After step 7, level is 8, no branch matches, and the tutorial does nothing more.
 */
using UnityEngine;

public class Tutorial1Script : MonoBehaviour {
	public Transform level0prefab;
	public Transform level1prefab;
	public Transform level2prefab;
	public Transform level3prefab;
	public Transform level4prefab;
	public Transform level5prefab;
	public Transform level6prefab;
	public Transform level7prefab;
	GameObject darkScreen;
	GameObject bird1;
	GameObject enemy1;
	public bool isTutorial;
	bool isActive;
	float delay = 2;
	float timer;
	int level;
	Level lvl;

	// Use this for initialization
	void Start () {
		darkScreen = GameObject.Find("dark");
		lvl = GameObject.Find("/Level and Waves/Level").GetComponent<Level>();
		timer = delay;
	}
	
	// Update is called once per frame
	void Update () {
		if (isActive){
			// Holding timer at delay while a step is active makes the next step wait the full
			// delay after this one completes.
			timer = delay;
			if(level == 0) {
				if(CheckDragBirdToArena()) {
					level++;
					isActive = false;
				}
			}
			else if (level == 1) {
				if(CloseEnough()){
					level ++;
					isActive = false;
				}
			}
			else if (level == 2) {
				if(isTapped()){
					level ++;
					Destroy(GameObject.Find("notice wave bar(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}
			else if (level == 3) {
				if(isTapped()){
					level ++;
					Destroy(GameObject.Find("dont let them in(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}

			else if (level == 4) {
				// The step ends once the feather object is gone; tapping it in
				// UncollectedFeatherScript restores time and sends it toward its element button,
				// which can destroy it on contact.
				if(!checkFeather()){
					level ++;
					Destroy(GameObject.Find("collect feather(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}

			else if (level == 5) {
				if(isTapped()){
					level ++;
					Destroy(GameObject.Find("tap feather(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}

			else if (level == 6) {
				if(isTapped()){
					level ++;
					Destroy(GameObject.Find("reload bird(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}

			else if (level == 7) {
				if(isTapped()){
					level ++;
					Destroy(GameObject.Find("tap bird feather(Clone)"));
					darkScreen.GetComponent<SpriteRenderer>().enabled = false;
					isActive = false;
					Time.timeScale = 1f;
				}
			}
		}
		else if (timer < 0){
			if(level == 0) {
				DragBirdToArena();
				isActive = true;
			}
			else if (level == 1) {
				MakeItCloser();
			}
			else if (level == 2) {
				NoticeWaveBar();
				isActive = true;
			}
			else if (level == 3) {
				ProtectForest();
				isActive = true;
			}
			else if (level == 4) {
				collectFeather();
			}
			else if (level == 5) {
				tapFeather();
			}
			else if (level == 6) {
				isActive = true;
				ReloadBird();
			}
			else if (level == 7) {
				tapBirdFeather();
			}
		}
		else {
			timer-=Time.deltaTime;
		}
	}

	void DragBirdToArena() {
		if (!isActive) {
			//First content
			darkScreen.GetComponent<SpriteRenderer>().enabled = true;
			// Disables the Level component, which stops its per-frame updates, until
			// CheckDragBirdToArena turns it back on.
			GameObject.Find("Level and Waves/Level").GetComponent<Level>().enabled = false;
			Instantiate(level0prefab);
		}
	}

	bool CheckDragBirdToArena() {
		var treeBird = gameObject.GetComponent<TreeBirdPositionScript>();
		if(!treeBird.isi[0]) {
			//First content is done
			darkScreen.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("Level and Waves/Level").GetComponent<Level>().enabled = true;
			Destroy(GameObject.Find("drag bird to arena(Clone)"));
			return true;
		}
		else {
			return false;
		}
	}

	bool CloseEnough() {
		// Bird and enemy are looked up once by scene path and cached; both must exist while step 1
		// is active.
		if(bird1 == null){
			bird1 = GameObject.Find("/Level/2 - Foreground/FlyingBird0(Clone)");
		}

		if(enemy1 == null){
			enemy1 = GameObject.Find("/Level/2 - Foreground/Mutant0Enemy (Clone)");
		}
		
		Vector2 p1 = bird1.transform.position;
		Vector2 p2 = enemy1.transform.position;
		float dist = Vector2.Distance(p1, p2);

		Debug.Log("jarak : " + dist);

		// Requires the bird to be within 4 units of the enemy and not to its right; for example, a
		// bird at (2, 0) and an enemy at (5, 1) are about 3.16 apart, which passes.
		if(dist < 4 && p1.x <= p2.x){
			// Subtracting the overlay's z undoes the shift MakeItCloser applied: with the overlay
			// at z -20, a bird at z 0 went to -20 and returns to 0.
			bird1.transform.position = new Vector3(
				bird1.transform.position.x,
				bird1.transform.position.y,
				bird1.transform.position.z - darkScreen.transform.position.z
					);
			darkScreen.GetComponent<SpriteRenderer>().enabled = false;
			Destroy(GameObject.Find("move closer(Clone)"));
			Time.timeScale = 1;
			return true;
		}
		return false;
	}

	void MakeItCloser() {
		GameObject enemy = GameObject.Find("/Level/2 - Foreground/Mutant0Enemy (Clone)");
		Debug.Log("MakeItCloser");
		if (enemy != null) {
			Vector2 p = enemy.transform.position;
			Debug.Log(p.x);
			// The prompt appears once the enemy is left of x = 7, placed one unit left of it and
			// one unit up.
			if(p.x < 7) {
				Vector2 direction = new Vector2(-1,1);
				darkScreen.transform.position = new Vector3(
					0,
					0,
					-20
				);
				Transform t = Instantiate(level1prefab) as Transform;
				// With the overlay at z -20, the prompt sits at z -21, and the bird's z below
				// drops by 20.
				t.position = new Vector3(p.x + direction.x, p.y + direction.y, darkScreen.transform.position.z - 1);
				darkScreen.GetComponent<SpriteRenderer>().enabled = true;
				Time.timeScale = 0;

				GameObject go = GameObject.Find("/Level/2 - Foreground/FlyingBird0(Clone)");
				go.transform.position = new Vector3(
					go.transform.position.x,
					go.transform.position.y,
					go.transform.position.z + darkScreen.transform.position.z
					);
				isActive = true;
			}
		}
	}

	//level 2
	void NoticeWaveBar() {
		Transform t = Instantiate(level2prefab) as Transform;
		darkScreen.GetComponent<SpriteRenderer>().enabled = true;
		// The full-screen prompts for steps 2, 3 and 6 sit at the origin, one unit below the
		// overlay's z, and freeze time until the player taps.
		t.position = new Vector3(0, 0, darkScreen.transform.position.z - 1);
		Time.timeScale = 0;
	}

	void ReloadBird() {
		Transform t = Instantiate(level6prefab) as Transform;
		darkScreen.GetComponent<SpriteRenderer>().enabled = true;
		t.position = new Vector3(0, 0, darkScreen.transform.position.z - 1);
		Time.timeScale = 0;
	}

	void ProtectForest() {
		Transform t = Instantiate(level3prefab) as Transform;
		darkScreen.GetComponent<SpriteRenderer>().enabled = true;
		t.position = new Vector3(0, 0, darkScreen.transform.position.z - 1);
		Time.timeScale = 0;
	}
	bool isTapped() {
		// Mouse input is still read while timeScale is 0, so a tap can end a frozen step.
		return Input.GetMouseButtonDown(0);
	}

	bool checkFeather() {
		return GameObject.Find("/Level/2 - Foreground/uncollected_feather_2(Clone)") != null ;
	}

	void collectFeather() {
		GameObject feather = GameObject.Find("/Level/2 - Foreground/uncollected_feather_2(Clone)");
		if (feather != null) {
			Vector2 p = feather.transform.position;
			Vector2 direction = new Vector2(-1,1);
			darkScreen.transform.position = new Vector3(
				0,
				0,
				-20
			);
			Transform t = Instantiate(level4prefab) as Transform;
			t.position = new Vector3(p.x + direction.x, p.y + direction.y, darkScreen.transform.position.z - 1);
			darkScreen.GetComponent<SpriteRenderer>().enabled = true;
			feather.transform.position = new Vector3(
				feather.transform.position.x,
				feather.transform.position.y,
				feather.transform.position.z + darkScreen.transform.position.z
				);
			Time.timeScale = 0;
			isActive = true;
		}
	}

	void tapFeather() {
		GameObject enemy = GameObject.Find("/Level/2 - Foreground/Mutant0Enemy (Clone)");
		// Step 5 waits for an enemy, a currentMutantCount of at least 3 on Level, and that enemy
		// left of x = 8; the prompt then goes to the fixed spot (6.5, -2.5).
		if(enemy != null && lvl.currentMutantCount >= 3) {
			if (enemy.transform.position.x < 8) {
				darkScreen.transform.position = new Vector3(
					0,
					0,
					-20
				);
				darkScreen.GetComponent<SpriteRenderer>().enabled = true;
				Transform t = Instantiate(level5prefab) as Transform;
				t.position = new Vector3(6.5f, -2.5f, darkScreen.transform.position.z - 1);
				Time.timeScale = 0;
				isActive = true;
			}
		}
	}

	void tapBirdFeather() {
		ElementButtonScript button = GameObject.Find("/Level/3 - Foreground 2/ElementButton0").GetComponent<ElementButtonScript>();
		// Step 7 waits until the first element button's count is above zero, which
		// UncollectedFeatherScript raises when a matching feather reaches it.
		if(button.count > 0) {
			darkScreen.transform.position = new Vector3(
				0,
				0,
				-20
			);
			darkScreen.GetComponent<SpriteRenderer>().enabled = true;
			Transform t = Instantiate(level7prefab) as Transform;
			t.position = new Vector3(3f, -2.5f, darkScreen.transform.position.z - 1);
			Time.timeScale = 0;
			isActive = true;
		}
	}
}
