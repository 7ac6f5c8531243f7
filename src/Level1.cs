/*
 * Awards and fails this level's three stars. Update sets star1 to success once any feather has hit
 * an enemy. It fails star0 when life drops below 3 and star2 when gameTime passes 120. lastCheck
 * awards star0 for life still at 3 and star2 for gameTime of 120 or less, then calls
 * lastFailCheck.
 */
using UnityEngine;

public class Level1 : LevelBase {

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
		/// clear before specific time
		/// specific mission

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
	}

	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		if(stat.gameTime <= 120)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
