/*
 * Awards and fails this level's three stars. star0 needs life kept at 3 and star2 needs gameTime
 * of 240 or less. star1 is set to success when a feather hits an enemy. Later in the same Update
 * it is failed once numbOfBird6 reaches 1. lastCheck awards star1 whenever numbOfBird6 is still 0,
 * with no feather condition.
 */
using UnityEngine;

public class Level15 : LevelBase {
	
	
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
		if(stat.fireFeatherUsedToEnemy > 0 || stat.iceFeatherUsedToEnemy > 0 || stat.thunderFeatherUsedToEnemy > 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}

		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}
		if(stat.gameTime > 240)
		{
			starManager.star2 = StarManager.FAIL;
		}
		
		if(stat.numbOfBird6 >= 1)
		{
			starManager.star1 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		if(stat.numbOfBird6 < 1)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		if(stat.gameTime <= 240)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
