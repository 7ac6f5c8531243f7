// Stand-in for the engine's 2-D physics: box colliders, point and line casts, and trigger messages
// from overlapping boxes. Not the engine; no bodies, forces or collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		internal virtual Rect Box { get { return new Rect(); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		internal override Rect Box
		{
			get
			{
				Vector3 p = transform.position, s = transform.lossyScale;
				float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
				return new Rect { x = p.x + offset.x * s.x - w / 2, y = p.y + offset.y * s.y - h / 2, w = w, h = h };
			}
		}
	}

	internal struct Rect
	{
		public float x, y, w, h;
		public bool Contains(Vector2 p) { return p.x >= x && p.x <= x + w && p.y >= y && p.y <= y + h; }
		public bool Overlaps(Rect o) { return x < o.x + o.w && o.x < x + w && y < o.y + o.h && o.y < y + h; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		internal static readonly Dictionary<long, (Collider2D a, Collider2D b)> touching = new Dictionary<long, (Collider2D, Collider2D)>();

		static List<Collider2D> Colliders()
		{
			return Engine.Components<Collider2D>().FindAll(c => c.enabled);
		}

		static RaycastHit2D[] Sorted(List<Collider2D> hits)
		{
			hits.Sort((a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
			return hits.ConvertAll(c => new RaycastHit2D { collider = c }).ToArray();
		}

		/// <summary>With a zero direction: the front-most (smallest z) collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D[] all = RaycastAll(origin, direction);
			return all.Length > 0 ? all[0] : new RaycastHit2D();
		}

		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
		{
			// The direction is ignored and only boxes containing the origin count, sorted by z,
			// while Unity casts along the ray and sorts hits by distance.
			return Sorted(Colliders().FindAll(c => c.Box.Contains(origin)));
		}

		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			// Hits are sorted by z rather than, as in Unity, by distance from the start.
			return Sorted(Colliders().FindAll(c => Crosses(c.Box, start, end)));
		}

		static bool Crosses(Rect r, Vector2 a, Vector2 b)
		{
			float t0 = 0, t1 = 1;
			float[] from = { a.x, a.y }, delta = { b.x - a.x, b.y - a.y }, min = { r.x, r.y }, max = { r.x + r.w, r.y + r.h };
			for (int i = 0; i < 2; i++)
			{
				if (delta[i] == 0)
				{
					if (from[i] < min[i] || from[i] > max[i]) return false;
					continue;
				}
				float u = (min[i] - from[i]) / delta[i], v = (max[i] - from[i]) / delta[i];
				t0 = Math.Max(t0, Math.Min(u, v));
				t1 = Math.Min(t1, Math.Max(u, v));
			}
			return t0 <= t1;
		}

		static bool OneBody(Transform a, Transform b)
		{
			for (Transform t = a; t != null; t = t.parent) if (t == b) return true;
			for (Transform t = b; t != null; t = t.parent) if (t == a) return true;
			return false;
		}

		/// <summary>Sends OnTriggerEnter2D, OnTriggerStay2D and OnTriggerExit2D for overlapping boxes.</summary>
		internal static void Step()
		{
			// Any two enabled overlapping boxes get trigger messages here, with no need for a
			// Rigidbody2D or an isTrigger collider as in Unity.
			List<Collider2D> cols = Colliders();
			var now = new Dictionary<long, (Collider2D, Collider2D)>();
			var boxes = cols.ConvertAll(c => c.Box);
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if (boxes[i].Overlaps(boxes[j]) && !OneBody(cols[i].transform, cols[j].transform))
					{
						Collider2D a = cols[i].id < cols[j].id ? cols[i] : cols[j], b = a == cols[i] ? cols[j] : cols[i];
						now[((long)a.id << 32) | (uint)b.id] = (a, b);
					}
			foreach (var pair in now)
				Tell(pair.Value.Item1, pair.Value.Item2, touching.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var pair in touching)
				if (!now.ContainsKey(pair.Key) && !pair.Value.a.destroyed && !pair.Value.b.destroyed)
					Tell(pair.Value.a, pair.Value.b, "OnTriggerExit2D");
			touching.Clear();
			foreach (var pair in now) touching[pair.Key] = pair.Value;
		}

		static void Tell(Collider2D a, Collider2D b, string message)
		{
			Notify(a.gameObject, b, message);
			Notify(b.gameObject, a, message);
		}

		static void Notify(GameObject go, Collider2D other, string message)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awake && !mb.destroyed) Engine.Send(mb, message, other);
		}
	}
}
