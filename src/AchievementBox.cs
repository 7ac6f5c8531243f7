/*
 * Shows one achievement slot: on start, its child "achievement_1" sprite becomes showSprite if the
 * manager marks idAchievement unlocked, otherwise tandaSeruSprite.
 */
using UnityEngine;

public class AchievementBox : MonoBehaviour {
	
	Transform achievementPicture;
	public Sprite tandaSeruSprite;
	public Sprite showSprite;
	public int idAchievement;

	// Use this for initialization
	void Start () {
		achievementPicture = transform.FindChild("achievement_1").transform;
		// The status is read only once in Start, so a later unlock does not refresh this box.
		if( AchievementManager.instance.achievementStatus[idAchievement] ) {
			achievementPicture.GetComponent<SpriteRenderer>().sprite = showSprite;
		}else {
			achievementPicture.GetComponent<SpriteRenderer>().sprite = tandaSeruSprite;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
