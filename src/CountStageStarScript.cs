using UnityEngine;

public class CountStageStarScript : MonoBehaviour {
	
	public int stage;
	private int totalLevel = PlayerDataScript.NLEVEL;
	
	// Use this for initialization
	void Start () {
		int star = 0;
		// Levels are indexed from 1 to 50, with three star slots each, so at most 150 stars.
		for(int i=1;i<=totalLevel;i++) {
			for(int j=0;j<3;j++) {
				if(PlayerDataScript.star[i,j]) {
					star++;
				}
			}
		}
		
		transform.FindChild("star").GetComponent<TextMesh>().text = star.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
