/*
 * Awards and fails this level's three stars. Update awards star1 once a fire feather is used on a
 * bird, and star2 once numbOfDeadByFire reaches 10. It fails star0 when life drops below 3.
 * lastCheck awards only star0, for life still at 3, so star1 and star2 are decided in Update
 * alone.
 */
using UnityEngine;

public class Level2 : LevelBase {
	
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
		if(stat.fireFeatherUsedToBird > 0)
		{
			starManager.star1 = StarManager.SUCCESS;
		}


		/// KILL 10 Mutant BY FIRE FEATHER
		if(stat.numbOfDeadByFire >= 10)
		{
			starManager.star2 = StarManager.SUCCESS;
		}

		
		/// GAme life = 3 100%
		if(gameLife.life < 3)
		{
			starManager.star0 = StarManager.FAIL;
		}
	}
	
	public override void lastCheck()
	{
		if(gameLife.life == 3)
		{
			starManager.star0 = StarManager.SUCCESS;
		}
		lastFailCheck();
	}
}
