using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens run as coroutines: each moves or scales a transform over a duration of scaled time and
/// ends exactly at the target.
/// </summary>
public static class Auto {

	public static IEnumerator MoveTo (Transform transform, Vector3 to, float duration) {
		return MoveTo (transform, to, duration, Linear);
	}

	public static IEnumerator MoveTo (Transform transform, Vector3 to, float duration, Easer ease) {
		Vector3 from = transform.localPosition;
		return Tween (duration, ease, t => transform.localPosition = t == 1f ? to : from + (to - from) * t);
	}

	/// <summary>
	/// Puts the transform at from, then moves it back to where it was.
	/// </summary>
	public static IEnumerator MoveFrom (Transform transform, Vector3 from, float duration) {
		Vector3 to = transform.localPosition;
		transform.localPosition = from;
		return MoveTo (transform, to, duration);
	}

	public static IEnumerator ScaleTo (Transform transform, Vector3 to, float duration, Easer ease) {
		Vector3 from = transform.localScale;
		return Tween (duration, ease, t => transform.localScale = t == 1f ? to : from + (to - from) * t);
	}

	// Calls apply once a frame with the eased progress, and with exactly 1 at the end.
	static IEnumerator Tween (float duration, Easer ease, System.Action<float> apply) {
		float time = 0f;
		while (time < duration) {
			yield return null;
			time += Time.deltaTime;
			apply (time >= duration ? 1f : ease (time / duration));
		}
	}

	static float Linear (float t) {
		return t;
	}
}
