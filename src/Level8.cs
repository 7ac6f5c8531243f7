using UnityEngine;

/// <summary>
/// Stars: star0 for full life, star1 for ten kills by fire, star2 for finishing within 300 s.
/// </summary>
public class Level8 : LevelBase {
	
	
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
		/// KILL 10 Mutant BY FIRE FEATHER
		if(stat.numbOfDeadByFire >= 10)
		{
			starManager.star1 = StarManager.SUCCESS;
		}

		/// GAme life = 3 100%
		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}

		/// CLEAR IN SPECIFIC TIME
		if(stat.gameTime > 300)
		{
			starManager.star2 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		/// GAme life = 3 100%
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		
		/// CLEAR IN SPECIFIC TIME
		if(stat.gameTime <= 300)
		{
			starManager.star2 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
