// Stand-in for the Unity 4 engine's static services: Input, Screen, SleepTimeout, Time, Application, Resources, PlayerPrefs (in a text file), Debug, WaitForSeconds.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { LeftArrow, RightArrow, UpArrow, Space }

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Fed by the player: pointer k is touch k. Pointer 0 is also mouse button 0, as Unity lets the first touch
	// stand for the mouse; touches never press mouse buttons 1 and 2.
	public static class Input
	{
		internal class Pointer { public Vector2 position; public bool down, held, up; }
		internal static readonly List<Pointer> pointers = new List<Pointer>();
		static Vector3 last;
		public static bool multiTouchEnabled;
		public static Vector3 acceleration;

		public static Vector3 mousePosition
		{
			get
			{
				if (pointers.Count > 0) last = pointers[0].position;
				return last;
			}
		}

		public static int touchCount { get { return pointers.Count; } }

		public static Touch GetTouch(int index)
		{
			Pointer p = pointers[index];
			return new Touch { position = p.position, phase = p.up ? TouchPhase.Ended : p.down ? TouchPhase.Began : TouchPhase.Stationary };
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && pointers.Count > 0 && pointers[0].down; }

		public static bool GetMouseButton(int button) { return button == 0 && pointers.Count > 0 && pointers[0].held; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && pointers.Count > 0 && pointers[0].up; }

		/// <summary>
		/// This is always false here, so no key ever counts as held, unlike Unity.
		/// </summary>
		public static bool GetKey(KeyCode key) { return false; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is a fixed 1280 by 800 here; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Takes effect at the end of the current frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.Resource(path); }
	}

	// Kept in a plain text file, a line a key: "int money 30000" or "string controllerInput button".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split(new[] { ' ' }, 3);
				if (part.Length < 3) continue;
				int n;
				if (part[0] == "int" && int.TryParse(part[2], out n)) values[part[1]] = n;
				else if (part[0] == "string") values[part[1]] = part[2];
			}
		}

		static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(v => (v.Value is int ? "int " : "string ") + v.Key + " " + v.Value));
		}

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }

		public static void SetInt(string key, int value) { values[key] = value; Save(); }

		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

		public static void SetString(string key, string value) { values[key] = value; Save(); }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
