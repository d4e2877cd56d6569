// A stand-in for the Unity engine: time, input, random numbers, the log, GUI, levels and screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// Kept across level loads.
		public static float timeScale = 1f;

		// Every frame lasts 1/60 s of game time, times the time scale.
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode
	{
		Space,
		Q,
		F,
		E,
		P,
		Numlock
	}

	/// <summary>
	/// Keys by Unity key name ("a", "left", "space", "numlock"...), fed by the start.
	/// </summary>
	public static class Input
	{
		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> last = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static HashSet<string> up = new HashSet<string>();
		static HashSet<string> pressed = new HashSet<string>();
		static Rect click = new Rect(-1, -1, 0, 0);

		public static bool anyKeyDown { get { return down.Count > 0; } }

		public static bool GetKeyDown(string name)
		{
			return down.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString().ToLower());
		}

		public static bool GetKeyUp(string name)
		{
			return up.Contains(name);
		}

		/// <summary>
		/// Raw -1, 0 or 1: "Horizontal" is right or d minus left or a, "Vertical" up or w minus
		/// down or s.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return Held("right", "d") - Held("left", "a");
			return Held("up", "w") - Held("down", "s");
		}

		static float Held(string key, string other)
		{
			return held.Contains(key) || held.Contains(other) ? 1 : 0;
		}

		// The start's own: hold and release a key, press it for one frame, click at a GUI point.
		public static void Hold(string key)
		{
			held.Add(key);
		}

		public static void Release(string key)
		{
			held.Remove(key);
		}

		public static void Press(string key)
		{
			held.Add(key);
			pressed.Add(key);
		}

		public static void Click(float x, float y)
		{
			click = new Rect(x, y, 0, 0);
		}

		internal static bool Clicked(Rect r)
		{
			return click.x >= r.x && click.x < r.x + r.width && click.y >= r.y && click.y < r.y + r.height;
		}

		internal static void BeginFrame()
		{
			down = new HashSet<string>(held);
			down.ExceptWith(last);
			up = new HashSet<string>(last);
			up.ExceptWith(held);
		}

		internal static void EndFrame()
		{
			last = new HashSet<string>(held);
			held.ExceptWith(pressed);
			pressed.Clear();
			click = new Rect(-1, -1, 0, 0);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		/// <summary>
		/// Leaves out the upper bound.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		/// <summary>
		/// Takes both bounds.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(1000001) / 1000000f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class GUI
	{
		// The stand-in's own: what the last frame drew, for the screen that the start prints.
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			drawn.Add("label " + position + " " + text);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + position + " " + text);
			return Input.Clicked(position);
		}
	}

	public static class Application
	{
		static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static int pending = -1;

		/// <summary>
		/// The stand-in's own: the start registers what builds each level.
		/// </summary>
		public static void RegisterLevel(int index, Action build)
		{
			levels[index] = build;
		}

		/// <summary>
		/// The level is built at the start of the next frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			pending = index;
		}

		public static bool CanStreamedLevelBeLoaded(int levelIndex)
		{
			return levels.ContainsKey(levelIndex);
		}

		public static float GetStreamProgressForLevel(int levelIndex)
		{
			return levels.ContainsKey(levelIndex) ? 1 : 0;
		}

		internal static void LoadPending()
		{
			if (pending < 0)
				return;
			foreach (GameObject go in Engine.objects)
				go.destroyed = true;
			Engine.objects.Clear();
			int index = pending;
			pending = -1;
			levels[index]();
		}
	}

	public static class Screen
	{
		public static int width { get { return 640; } }
	}
}
