using UnityEngine;

/// <summary>
/// Stars: star0 for full life, star1 for at most three feathers used, star2 for finishing within
/// 210 s.
/// </summary>
public class Level6 : LevelBase {
	
	private StatisticLevelScript stat;
	private Level levelHandler;
	private GameLifeScript gameLife;

	// Use this for initialization
	void Start () {
		base.Start();
		stat = 	this.GetComponent<StatisticLevelScript>();
		levelHandler = GameObject.Find("Level and Waves/Level").gameObject.GetComponent<Level>();
		gameLife = GameObject.Find("/Level/3 - Foreground 2/GameLife").GetComponent<GameLifeScript>();
	}
	
	// Update is called once per frame
	void Update () {
		/// clear before specific time
		/// specific mission
		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}

		/// USE FEATHER
		if(stat.featherUsed > 3)
		{
			starManager.star1 = StarManager.FAIL;
		}
		if(stat.gameTime > 210)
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

		/// USE FEATHER
		if(stat.featherUsed <= 3)
		{
			starManager.star1 = StarManager.SUCCESS;
		}
		
		/// MISSIONS
		if(stat.gameTime <= 210)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
