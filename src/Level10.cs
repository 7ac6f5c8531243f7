using UnityEngine;

/// <summary>
/// Stars: star0 for full life, star1 for finishing within 300 s, star2 for using no feather on an
/// enemy.
/// </summary>
public class Level10 : LevelBase {
	
	private StatisticLevelScript stat;
	private GameLifeScript gameLife;
	// Use this for initialization
	void Start () {
		base.Start();
		stat = 	this.GetComponent<StatisticLevelScript>();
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
		if(stat.gameTime > 300)
		{
			starManager.star1 = StarManager.FAIL;
		}

		/// USE FEATHER
		if(stat.fireFeatherUsedToEnemy + stat.iceFeatherUsedToEnemy + stat.thunderFeatherUsedToEnemy > 0)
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
		/// CLEAR IN SPECIFIC TIME
		if(starManager.star1 == StarManager.NOTFINISHED)
		{
			// A star still at 0 was never failed during play, so it is granted here; one already
			// at -1 stays.
			starManager.star1 = StarManager.SUCCESS;
		}
		
		/// MISSIONS
		if(starManager.star2 == StarManager.NOTFINISHED)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
