/*
 * Awards and fails this level's three stars. star0 needs life kept at 3 and star2 needs gameTime
 * of 210 or less. star1 needs feathers used on enemies with no ice feather used at all. Update
 * sets star1 to success on any enemy feather, and lastCheck awards it only when both parts hold.
 */
using UnityEngine;

public class Level13 : LevelBase {
	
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
		if(stat.gameTime > 210)
		{
			starManager.star2 = StarManager.FAIL;
		}
		
		// This runs after the success check, so while any ice feather has been used, star1 ends
		// every frame as failed.
		if(stat.iceFeatherUsedToBird + stat.iceFeatherUsedToEnemy >= 1)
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

		/// USE FEATHER
		/// USAGE
		if(stat.featherUsedToEnemy > 0 && stat.iceFeatherUsedToBird + stat.iceFeatherUsedToEnemy < 1)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		/// TIME
		if(stat.gameTime <= 210)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
