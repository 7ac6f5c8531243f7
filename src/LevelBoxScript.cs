/*
 * Draws a level-select box every frame from the static PlayerDataScript arrays. The box shows its
 * label, whether the level is locked, and how many stars it earned. Child objects are looked up
 * once in Start by name, and Update toggles them between an unlocked view and a locked view.
 */
using UnityEngine;

public class LevelBoxScript : MonoBehaviour {
	public int stage;
	public int level;
	public Sprite star0;
	public Sprite star1;
    
	private int nStar;
	private bool isActivated;
	private Transform levelTransform;
	private Transform darkTransform;
	private Transform lockTransform;
	private Transform star0Transform;
	private Transform star1Transform;
	private Transform star2Transform;
	private Transform startButtonTransform;
	
	private GameObject lockground;

	// Use this for initialization
	void Start () {
		
		levelTransform = transform.FindChild("text_level");
		darkTransform = transform.FindChild("Lockground");
		lockTransform = transform.FindChild("lock");
		
		// The field numbering is zero-based while the child names start at 1. So star0Transform is
		// the child "star1", and so on.
		star0Transform = transform.FindChild("star1");
		star1Transform = transform.FindChild("star2");
		star2Transform = transform.FindChild("star3");
		startButtonTransform = transform.FindChild("btn_start");
	}
	
	// Update is called once per frame
	void Update () 
	{
        levelTransform.GetComponent<TextMesh>().text = "level " + stage + "." + level;
		
		// Maps stage and level to the flat index used by PlayerDataScript. For example, stage 2
		// level 3 gives (2-1)*10+3 = 13.
		int levelIndex = (stage - 1) * 10 + level;
		// A box is shown unlocked only when its flag is set and its index is at most 20. Every
		// other box takes the locked branch, whatever its saved flag.
		if (PlayerDataScript.level[levelIndex] == true && levelIndex <= 20)
		{
			darkTransform.gameObject.SetActive(false);
			startButtonTransform.gameObject.SetActive(true);
			lockTransform.GetComponent<SpriteRenderer>().enabled = false;
			star0Transform.GetComponent<SpriteRenderer>().enabled = true;
			star1Transform.GetComponent<SpriteRenderer>().enabled = true;
			star2Transform.GetComponent<SpriteRenderer>().enabled = true;
			
			// Counts the three saved star flags for this level.
			int bintang = 0;
			for(int i = 0; i < 3; i++)
			{
				if(PlayerDataScript.star[levelIndex, i] == true)
				{
					bintang++;
				}
			}
			
			// The filled sprite is applied to slots cumulatively. With 2 stars, the first two
			// slots get it and the third keeps its current sprite.
			if(bintang >= 1)
			{
				star0Transform.GetComponent<SpriteRenderer>().sprite = star1;
			}
			if(bintang >= 2)
			{
				star1Transform.GetComponent<SpriteRenderer>().sprite = star1;
			}
			if(bintang >= 3)
			{
				star2Transform.GetComponent<SpriteRenderer>().sprite = star1;
			}
		}
		else
		{
            startButtonTransform.gameObject.SetActive(false);
			star0Transform.GetComponent<SpriteRenderer>().enabled = false;
			star1Transform.GetComponent<SpriteRenderer>().enabled = false;
			star2Transform.GetComponent<SpriteRenderer>().enabled = false;
			darkTransform.gameObject.SetActive(true);
			lockTransform.GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
