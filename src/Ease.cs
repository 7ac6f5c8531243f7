using UnityEngine;

/// <summary>
/// Easing curves for Auto: each maps progress 0..1 to 0..1, leaving the range on the way.
/// </summary>
public static class Ease {
	const float back = 1.70158f;

	// Pulls back below 0 before moving forward.
	public static float BackIn (float t) {
		return t * t * ((back + 1f) * t - back);
	}

	// Overshoots past 1, then settles.
	public static float BackOut (float t) {
		t -= 1f;
		return t * t * ((back + 1f) * t + back) + 1f;
	}

	// Swings with growing amplitude around 0, then snaps to 1.
	public static float ElasticIn (float t) {
		if (t <= 0f || t >= 1f) {
			return Mathf.Min (1f, Mathf.Max (0f, t));
		}
		return -Mathf.Pow (2f, 10f * t - 10f) * Mathf.Sin ((t * 10f - 10.75f) * (2f * Mathf.PI / 3f));
	}

	// Jumps past 1, then swings with shrinking amplitude around it.
	public static float ElasticOut (float t) {
		if (t <= 0f || t >= 1f) {
			return Mathf.Min (1f, Mathf.Max (0f, t));
		}
		return Mathf.Pow (2f, -10f * t) * Mathf.Sin ((t * 10f - 0.75f) * (2f * Mathf.PI / 3f)) + 1f;
	}
}
