/*
 * Awards and fails this level's three stars. star0 needs life kept at 3 and star2 needs gameTime
 * of 120 or less; Update fails each and lastCheck awards each. star1 succeeds once a feather hits
 * an enemy or numbOfBird7 reaches 1. lastCheck awards star1 again only on the bird count, before
 * lastFailCheck.
 */
using UnityEngine;

public class Level11 : LevelBase {
	

	private StatisticLevelScript stat;
	private GameLifeScript gameLife;
	private Level levelHandler;
	// Use this for initialization
	void Start () {
		base.Start();
		stat = 	this.GetComponent<StatisticLevelScript>();
		gameLife = GameObject.Find("/Level/3 - Foreground 2/GameLife").GetComponent<GameLifeScript>();
		levelHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
	}
	
	// Update is called once per frame
	void Update () {
		/// USE FEATHER
		if(stat.fireFeatherUsedToEnemy > 0 || stat.iceFeatherUsedToEnemy > 0 || stat.thunderFeatherUsedToEnemy > 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}

		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}
		if(stat.gameTime > 120)
		{
			starManager.star2 = StarManager.FAIL;
		}

		if(stat.numbOfBird7 >= 1)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		if(stat.numbOfBird7 >= 1)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		if(stat.gameTime <= 120)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
