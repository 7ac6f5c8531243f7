/*
 * The button click hides the bird view and shows the mutant view.
 */
using UnityEngine;

public class MutantEncyclopediaScript : Button 
{
	public GameObject mutantView;
	public GameObject birdView;
	
	public override void OnClick()
	{
		base.OnClick ();
		
		birdView.SetActive (false);
		mutantView.SetActive (true);
	}
}
