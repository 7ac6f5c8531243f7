/*
 * Start builds a fixed table of positions: 8 rows of 4 Vector3 slots, where z steps from -0.1 to
 * -0.4 as y falls. TreeBirdSummonerScript reads birdPos[idBird][idTree] to put a released bird
 * back in its slot, and it clears isi[idTree] when the bird leaves the tree.
 */
using UnityEngine;

public class TreeBirdPositionScript : MonoBehaviour {

	/// <summary>
	/// Set to 8 only in Start, so birdPos stays null until Start has run.
	/// </summary>
	int BIRD_TOTAL;
	public Vector3[][] birdPos;
	/// <summary>
	/// isi is never allocated in this script, so its length comes from outside it; the summoner
	/// indexes it by idTree.
	/// </summary>
	public bool[] isi;
	// Use this for initialization
	void Start () {
		BIRD_TOTAL = 8;
		// First index is idBird (0 to 7) and second is idTree (0 to 3).
		birdPos = new Vector3[BIRD_TOTAL][];
		for(int i = 0; i < BIRD_TOTAL; i++){
			birdPos[i] = new Vector3[4];
		}

		birdPos[0][0] = new Vector3(-6.757507F,2.19F,-0.1F);
		birdPos[0][1] = new Vector3(-6.757507F,0.73F,-0.2F);
		birdPos[0][2] = new Vector3(-6.757507F,-1.44F,-0.3F);
		birdPos[0][3] = new Vector3(-6.757507F,-3.09F,-0.4F);
		
		birdPos[1][0] = new Vector3(-6.757507F,2.2F,-0.1F);
		birdPos[1][1] = new Vector3(-6.757507F,0.7F,-0.2F);
		birdPos[1][2] = new Vector3(-6.757507F,-1.38F,-0.3F);
		birdPos[1][3] = new Vector3(-6.757507F,-2.99F,-0.4F);
		
		birdPos[2][0] = new Vector3(-6.757507F,1.98F,-0.1F);
		birdPos[2][1] = new Vector3(-6.757507F,0.42F,-0.2F);
		birdPos[2][2] = new Vector3(-6.757507F,-1.7F,-0.3F);
		birdPos[2][3] = new Vector3(-6.757507F,-3.33F,-0.4F);
		
		// Row 3 uses x -6.831068 and higher y values than the rows around it.
		birdPos[3][0] = new Vector3(-6.831068F,2.61F,-0.1F);
		birdPos[3][1] = new Vector3(-6.831068F,1.08F,-0.2F);
		birdPos[3][2] = new Vector3(-6.831068F,-1F,-0.3F);
		birdPos[3][3] = new Vector3(-6.831068F,-2.74F,-0.4F);
		
		birdPos[4][0] = new Vector3(-6.757507F,2.43F,-0.1F);
		birdPos[4][1] = new Vector3(-6.757507F,0.88f,-0.2F);
		birdPos[4][2] = new Vector3(-6.757507F,-1.28F,-0.3F);
		birdPos[4][3] = new Vector3(-6.757507F,-2.95F,-0.4F);
		
		birdPos[5][0] = new Vector3(-6.757507F,2.67F,-0.1F);
		birdPos[5][1] = new Vector3(-6.757507F,1.1F,-0.2F);
		birdPos[5][2] = new Vector3(-6.757507F,-1.05F,-0.3F);
		birdPos[5][3] = new Vector3(-6.757507F,-2.68F,-0.4F);
		
		birdPos[6][0] = new Vector3(-6.757507F,2.57F,-0.1F);
		birdPos[6][1] = new Vector3(-6.757507F,1.02F,-0.2F);
		birdPos[6][2] = new Vector3(-6.757507F,-1.15F,-0.3F);
		birdPos[6][3] = new Vector3(-6.757507F,-2.79F,-0.4F);
		
		// Row 7 repeats row 6 exactly.
		birdPos[7][0] = new Vector3(-6.757507F,2.57F,-0.1F);
		birdPos[7][1] = new Vector3(-6.757507F,1.02F,-0.2F);
		birdPos[7][2] = new Vector3(-6.757507F,-1.15F,-0.3F);
		birdPos[7][3] = new Vector3(-6.757507F,-2.79F,-0.4F);
	}
	// Update is called once per frame
	void Update () {
	}
}
