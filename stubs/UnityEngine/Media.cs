// Stand-in for the engine's rendering, camera, audio and animation parts. There is no screen and no
// sound device: sprites are blank placeholders with a name and a size, and a sound that plays is a log line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size;
		public Sprite(string name, float width = 1, float height = 1) { this.name = name; size = new Vector2(width, height); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		internal virtual Vector2 Size { get { return Vector2.zero; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// The box uses only position and scale, ignoring rotation, while Unity's bounds
				// enclose the rotated renderer.
				return new Bounds { center = transform.position, size = new Vector3(System.Math.Abs(Size.x * s.x), System.Math.Abs(Size.y * s.y), 0) };
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		internal override Vector2 Size { get { return sprite == null ? Vector2.zero : sprite.size; } }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Orthographic, 5 units from the centre to the top, over an 800x480 screen.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				// This stub finds the camera by a root object named "Main Camera", where Unity
				// takes the first enabled camera tagged MainCamera.
				GameObject go = GameObject.Find("/Main Camera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x - Screen.width / 2f) * UnitsPerPixel, p.y + (screen.y - Screen.height / 2f) * UnitsPerPixel, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3((world.x - p.x) / UnitsPerPixel + Screen.width / 2f, (world.y - p.y) / UnitsPerPixel + Screen.height / 2f, 0);
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length = 1) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		double playedAt = double.NaN;

		public bool isPlaying
		{
			get { return clip != null && !double.IsNaN(playedAt) && (loop || Engine.hostNow - playedAt < clip.length); }
		}

		void Sound(AudioClip c)
		{
			if (c != null && !mute) Engine.Write("sound: " + c.name);
		}

		public void Play()
		{
			playedAt = Engine.hostNow;
			Sound(clip);
		}
		/// <summary>
		/// The delay is ignored here and the clip starts at once, unlike Unity, which starts it
		/// after that many seconds.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip c) { Sound(c); }
		/// <summary>
		/// The volume is ignored in this stub, while Unity scales the one-shot by it.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volume) { Sound(c); }
		public void Stop() { playedAt = double.NaN; }
	}

	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length = 1) { this.name = name; this.length = length; }
	}

	public class AnimationInfo
	{
		public AnimationClip clip;
	}

	/// <summary>Plays one clip at a time: the scene's first clip, or the clip tied to a parameter value.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		public AnimationClip clip;
		float elapsed;
		Dictionary<string, int> values = new Dictionary<string, int>();
		List<(string name, int value, AnimationClip clip)> ties = new List<(string, int, AnimationClip)>();

		/// <summary>The scene's side: setting parameter NAME to VALUE starts CLIP.</summary>
		public void Tie(string name, int value, AnimationClip clip) { ties.Add((name, value, clip)); }

		public void SetInteger(string name, int value)
		{
			values[name] = value;
			foreach (var tie in ties)
				if (tie.name == name && tie.value == value)
				{
					clip = tie.clip;
					elapsed = 0;
				}
		}

		public int GetInteger(string name) { return values.TryGetValue(name, out int v) ? v : 0; }

		public AnimationInfo[] GetCurrentAnimationClipState(int layer)
		{
			return clip == null ? new AnimationInfo[0] : new[] { new AnimationInfo { clip = clip } };
		}

		internal void Tick()
		{
			if (!enabled || clip == null) return;
			elapsed += Time.deltaTime;
			if (elapsed >= clip.length) clip = null;
		}
	}
}
