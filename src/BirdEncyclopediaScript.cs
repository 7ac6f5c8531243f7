/*
 * A click runs the base button handling, then swaps the mutant view for the bird view.
 */
using UnityEngine;

public class BirdEncyclopediaScript : Button {
	public GameObject mutantView;
	public GameObject birdView;
	public override void OnClick ()
	{
		base.OnClick ();
		birdView.SetActive (true);
		mutantView.SetActive (false);
	}
}
