/*
 * Scores the three stars of one level. Update can only ever fail star0 and star2 during play, but
 * can win star1 as soon as 12 ice kills are counted. lastCheck settles the remaining stars when
 * the level ends.
 */
using UnityEngine;

public class Level9 : LevelBase {
	private StatisticLevelScript stat;
	private GameLifeScript gameLife;
	// Use this for initialization
	void Start () {
		base.Start();
		stat = GetComponent<StatisticLevelScript>();
		gameLife = GameObject.Find("/Level/3 - Foreground 2/GameLife").GetComponent<GameLifeScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(stat.numbOfDeadByIce >= 12)
		{
			this.starManager.star1 = StarManager.SUCCESS;
		}
		if(gameLife.life < 3)
		{
			this.starManager.star0 = StarManager.FAIL;
		}
		if(stat.numbOfBird3 > 0)
		{
			this.starManager.star2 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			this.starManager.star0 = StarManager.SUCCESS;
		}
		if(this.starManager.star2 == StarManager.NOTFINISHED)
		{
			this.starManager.star2 = StarManager.SUCCESS;
		}
		// This runs after the successes above, so it only turns unearned stars into FAIL. For
		// example, star1 fails if fewer than 12 ice kills happened.
		base.lastFailCheck();
	}
}
