/*
 * Keeps a single persistent achievement manager that loads nine unlock flags from PlayerPrefs and
 * pops up a panel with a title and icon on each new unlock. UnlockAchievement sets the flag, saves
 * 1 under "achievement"+id, then calls ShowAchievement, which fills the title and icon and starts
 * the slide coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementManager : MonoBehaviour {

	public GameObject achievementPanel;		

	public TextMesh title;
	public GameObject image;
	public List<Sprite> achievementIcons;

	[HideInInspector]
	public List<bool> achievementStatus;

	static AchievementManager _instance;	//singleton instance
	public static AchievementManager instance {
		get {
			if( _instance == null ) {
				// Falls back to searching the scene when accessed before Awake has registered an
				// instance.
				_instance = FindObjectOfType<AchievementManager>();
				DontDestroyOnLoad( _instance.gameObject );
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Awake () {
		if( _instance == null ) {
			_instance = this;
			DontDestroyOnLoad( this );
		}
		else {
			// A second manager destroys its whole GameObject, so only the first registered one
			// survives.
			if( this != _instance )
				Destroy( this.gameObject );
		}
	}

	// Use this for initialization
	void Start () {
		// Valid ids are 0 to 8, and the list stays unset until Start runs, so unlocks must come
		// after that.
		int length = 9;
		achievementStatus = new List<bool>();
		for( int i = 0; i < length; i++ ) {
			achievementStatus.Add( PlayerPrefs.GetInt( "achievement" + i, 0 ) == 1 ? true: false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void UnlockAchievement( int id ) {
		// An id that is already unlocked returns without saving or showing anything.
		if( !achievementStatus[id] ) {
			achievementStatus[id] = true;
			PlayerPrefs.SetInt( "achievement"+id, 1 );

			ShowAchievement( id );
		}
	}

	public void ShowAchievement ( int id ) {
		Debug.Log ( "ShowAchievement " + id );
		switch( id ) {
			case 0:
				title.text = "We will fight";
				break;
			case 1:
				title.text = "Fire and ice";
				break;
			case 2:
				title.text = "All Three";
				break;
			case 3:
				title.text = "Starfall";
				break;
			case 4:
				title.text = "Starship";
				break;
			case 5:
				title.text = "Starlight";
				break;
			case 6:
				title.text = "Game is hard";
				break;
			case 7:
				title.text = "Owning";
				break;
			case 8:
				title.text = "Born a legend";
				break;
			default:
				title.text = "????";
				break;
		}
		// The icon index equals the id, so achievementIcons needs an entry for each shown id.
		image.GetComponent<SpriteRenderer>().sprite = achievementIcons[ id ];
		StartCoroutine(Show());
	}

	IEnumerator Show ( ) {
		Vector3 from = achievementPanel.transform.localPosition;
		// The panel drops 4 units, waits about 2 seconds from the start of the drop, then returns
		// to the captured start position.
		Vector3 to = achievementPanel.transform.localPosition + new Vector3(0f,-4f,0f);

		StartCoroutine( Auto.MoveTo( achievementPanel.transform, to , 1f, Ease.ElasticOut));
		float time = 0.0f;
		while( time < 2f ) {
			yield return null;
			time += Time.deltaTime;
		}
		StartCoroutine( Auto.MoveTo( achievementPanel.transform, from , 1f, Ease.ElasticIn));
	}
}
