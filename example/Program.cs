// The host: loads a scene, then plays typed commands (wait, tap, drag, key escape, show) until the
// input ends or the game quits. See shared/DESIGN.md section 3.
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string last = null;
			int repeats = 0;
			// A line the game logs again and again is printed once, with a count.
			Engine.Output = line =>
			{
				if (line == last) { repeats++; return; }
				if (repeats > 0) Console.WriteLine("  (and " + repeats + " more times)");
				Console.WriteLine(last = line);
				repeats = 0;
			};
			Scenes.Register();
			Engine.Load(args.Length > 0 ? args[0] : "menu");
			string command;
			while (!Engine.QuitRequested && (command = Console.ReadLine()) != null)
			{
				if (command.Trim().Length == 0) continue;
				Engine.Output("> " + command.Trim());
				Console.Write(Host.Run(command));
			}
			Engine.Output("");
			if (Engine.QuitRequested) Console.WriteLine("quit");
			Engine.Shutdown();
		}
	}

	/// <summary>Turns commands in world units into pointer, key and frame steps.</summary>
	public static class Host
	{
		/// <summary>Runs one command; returns what it prints (only `show` prints).</summary>
		public static string Run(string command)
		{
			string[] w = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float F(int i) { return float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture); }
			switch (w[0])
			{
				case "wait": Frames((int)Math.Round(F(1) * 50)); break;
				case "tap": Tap(F(1), F(2)); break;
				case "drag": Drag(F(1), F(2), F(3), F(4)); break;
				case "key": Input.PressKey(KeyCode.Escape); Frames(1); break;
				case "show": return Show();
				default: Engine.Output("unknown command: " + command); break;
			}
			return "";
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Step();
		}

		public static void Pointer(float x, float y, bool pressed)
		{
			Camera cam = Camera.main;
			Vector3 screen = cam != null ? cam.WorldToScreenPoint(new Vector3(x, y, 0)) : new Vector3(x * 48 + 400, y * 48 + 240, 0);
			Input.SetPointer(screen, pressed);
		}

		public static void Tap(float x, float y)
		{
			Pointer(x, y, true);
			Frames(1);
			Pointer(x, y, false);
			Frames(2);
		}

		public static void Drag(float x1, float y1, float x2, float y2)
		{
			Pointer(x1, y1, true);
			Frames(3);
			for (int i = 1; i <= 10; i++)
			{
				Pointer(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, true);
				Frames(1);
			}
			Frames(3);
			Pointer(x2, y2, false);
			Frames(2);
		}

		/// <summary>A line per active object, depth first.</summary>
		public static string Show()
		{
			var text = new System.Text.StringBuilder();
			foreach (GameObject root in Engine.Roots()) Show(root.transform, root.name, text);
			return text.ToString();
		}

		static void Show(Transform t, string path, System.Text.StringBuilder text)
		{
			if (!t.gameObject.activeSelf) return;
			string Num(float f) { return f.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
			text.Append(path + " x=" + Num(t.position.x) + " y=" + Num(t.position.y) + " sx=" + Num(t.localScale.x));
			TextMesh mesh = t.GetComponent<TextMesh>();
			if (mesh != null) text.Append(" text=\"" + mesh.text + "\"");
			SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled && sprite.sprite != null) text.Append(" sprite=" + sprite.sprite.name);
			text.Append('\n');
			for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), path + "/" + t.GetChild(i).name, text);
		}
	}
}
