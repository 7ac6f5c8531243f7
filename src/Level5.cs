using UnityEngine;

/// <summary>
/// Stars: star0 for finishing within 180 s, star1 for never using an ice feather on a bird, star2
/// for full life.
/// </summary>
public class Level5 : LevelBase {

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
		if(stat.gameTime > 180)
		{
			starManager.star0 = StarManager.FAIL;
		}
		
		/// USE FEATHER
		if(stat.iceFeatherUsedToBird > 0)
		{
			starManager.star1 = StarManager.FAIL;
		}

		/// GAme life = 3 100%
		if(gameLife.life < 3)
		{
			starManager.star2 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		/// CLEAR IN SPECIFIC TIME
		if(stat.gameTime <= 180)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		/// DONT USE FEATHER
		if(stat.iceFeatherUsedToBird == 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}

		/// SURVIVE
		if(gameLife.life == 3)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
