// Stand-in for the engine: objects, components and the scene tree, written from the game's own calls.
// It is not the engine; it does just what the scripts need to run (see shared/DESIGN.md section 2).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string ownName;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float seconds) { Engine.Destroy(obj, seconds); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
			// Any object marks its whole root here, while Unity warns and keeps nothing unless the
			// object is a root or sits on one.
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static T FindObjectOfType<T>() where T : Object
		{
			List<T> found = Engine.Components<T>();
			return found.Count > 0 ? found[0] : null;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, prefab, dying;
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (inScene) Engine.roots.Add(this);
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene
		{
			get { GameObject root = transform.root.gameObject; return !root.prefab && !root.destroyed && Engine.roots.Contains(root); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (!value) Engine.StopCoroutines(this);
			else if (!Engine.building && inScene && activeInHierarchy) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.type) == null) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!Engine.building && inScene && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Sees active objects only: a plain name at any depth, "A/B" for B under A, "/A/B" from a root.
		public static GameObject Find(string path)
		{
			bool anchored = path.StartsWith("/");
			string[] parts = path.TrimStart('/').Split('/');
			IEnumerable<GameObject> starts = anchored ? Engine.roots.FindAll(r => r.active && !r.prefab) : Engine.SceneObjects();
			foreach (GameObject start in starts)
			{
				if (start.name != parts[0]) continue;
				Transform t = start.transform;
				for (int i = 1; i < parts.Length && t != null; i++)
					t = t.children.Find(c => c.gameObject.active && c.name == parts[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform root { get { return parentT == null ? this : parentT.root; } }

		public Transform parent
		{
			get { return parentT; }
			set
			{
				// Keeps the world position and scale, as the engine does.
				Vector3 pos = position, scale = lossyScale;
				if (parentT != null) parentT.children.Remove(this);
				else Engine.roots.Remove(gameObject);
				parentT = value;
				if (value != null) value.children.Add(this);
				else if (!gameObject.prefab) Engine.roots.Add(gameObject);
				position = pos;
				localScale = value == null ? scale : Divide(scale, value.lossyScale);
			}
		}

		internal Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Multiply(parentT.lossyScale, localScale); }
		}

		public Vector3 position
		{
			// World position here combines only parent positions and scales and ignores parent
			// rotation, which Unity applies.
			get { return parentT == null ? localPosition : parentT.position + Multiply(parentT.lossyScale, localPosition); }
			set { localPosition = parentT == null ? value : Divide(value - parentT.position, parentT.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// The move is added along world axes, while Unity's default Space.Self turns it by the
		/// object's rotation first.
		/// </summary>
		public void Translate(Vector3 move) { position = position + move; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }

		static Vector3 Multiply(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
	}
}
