/*
 * On click, reads stage and level from the parent LevelBoxScript and loads "level 2-5" for stage
 * 2, level 5.
 */
using UnityEngine;

public class StartButton : Button {
	int level;
	int stage;
	LevelBoxScript levelBox;

	public override void OnClick() {
		levelBox = transform.parent.GetComponent<LevelBoxScript>();
		stage = levelBox.stage;
		level = levelBox.level; 
		LoadingScript.Load("level " + stage + "-" + level);
	}
}
