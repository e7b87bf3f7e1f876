// The start: stands in for Unity's player. It boots the game, then reads commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
	// The small API that the commands and the tests share.
	public static class Player
	{
		static readonly Dictionary<string, object> held = new Dictionary<string, object>();

		public static void Main(string[] args)
		{
			// "--prefs" takes the next argument as the prefs path; when it is missing or is the
			// last argument, playerprefs.txt is used.
			int at = Array.IndexOf(args, "--prefs");
			Boot(at >= 0 && at + 1 < args.Length ? args[at + 1] : "playerprefs.txt");
			string line;
			// Ends at end of input or on "quit", the only command for which Run returns false;
			// pending output is flushed either way.
			while ((line = Console.ReadLine()) != null && Run(line)) { }
			Engine.Flush();
		}

		// A fresh start, as a new process has it (the game's statics at their defaults); the ad manager, kept across
		// scenes as the SDK's object would be; then the first scene.
		public static void Boot(string prefsPath)
		{
			// Parsing of "wait 0.5" and the numbers Show prints then don't depend on the machine's
			// locale.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Engine.Reset(prefsPath);
			held.Clear();
			// Every writable static field of the game's types (those outside any namespace) goes
			// back to zero or null; readonly and const fields keep their values, and types in
			// Host, such as this one, are skipped.
			foreach (FieldInfo field in typeof(Player).Assembly.GetTypes().Where(t => t.Namespace == null).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsInitOnly && !f.IsLiteral))
				field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			Scenes.Register();
			// Sound on where nothing says otherwise: the race's sound objects (BGOtherH) expect it.
			if (!PlayerPrefs.HasKey("Sound")) PlayerPrefs.SetInt("Sound", 1);
			GameObject ads = new GameObject("OBMENOAdsManager");
			ads.AddComponent<OBMENOAdsManager>();
			UnityEngine.Object.DontDestroyOnLoad(ads);
			Engine.Load("Loading");
			Engine.Flush();
		}

		public static bool Run(string line)
		{
			// At most two parts, the command and the rest, so a target such as "640 400" or a name
			// with spaces stays whole.
			string[] word = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			string arg = word.Length > 1 ? word[1].Trim() : "";
			float number = 0f;
			if (word.Length == 0) return true;
			if (word[0] == "quit") return false;
			if (word[0] == "show") Console.Write(Show());
			else if ((word[0] == "wait" || word[0] == "tilt") && !float.TryParse(arg, out number)) Console.WriteLine(word[0] + " needs a number");
			else if (word[0] == "wait") Wait(number);
			else if (word[0] == "tilt") Tilt(number);
			else if (word[0] == "release" && !held.ContainsKey(arg)) Console.WriteLine("nothing is pressed at '" + arg + "'");
			else if (word[0] == "release") Release(arg);
			else if (word[0] != "click" && word[0] != "press") Console.WriteLine("commands: click TARGET, press TARGET, release TARGET, tilt X, wait SECONDS, show, quit");
			else if (Point(arg) == null) Console.WriteLine("nothing to " + word[0] + " at '" + arg + "'");
			else if (word[0] == "click") Click(arg);
			else Press(arg);
			return true;
		}

		public static void Wait(float seconds)
		{
			// Thirty frames a second: 0.5 gives 15 frames; zero or negative runs none but still
			// flushes.
			for (int i = 0; i < Math.Round(seconds * 30f); i++) Engine.Frame();
			Engine.Flush();
		}

		public static void Click(string target)
		{
			Press(target);
			// One frame down and one up, so the game sees the touch begin and end in different
			// frames.
			Wait(1f / 30f);
			Release(target);
			Wait(1f / 30f);
		}

		// A pointer stays down on its target across waits; several at once are several touches. Pressing a target
		// already held lifts its pointer first. Pointers just released lift on the next frame, before a new one goes down.
		public static void Press(string target)
		{
			if (held.ContainsKey(target)) Release(target);
			if (Input.touchCount > held.Count) Wait(1f / 30f);
			held[target] = Engine.Press(Point(target).Value);
		}

		public static void Release(string target)
		{
			Engine.Release(held[target]);
			held.Remove(target);
		}

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0f, 0f); }

		public static string Scene { get { return Application.loadedLevelName; } }

		// The first object of that name, an active one before an inactive one.
		public static GameObject Find(string name) { return Engine.All().Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault(); }

		// A TARGET is "X Y" in pixels, or a GUITexture's centre, or the screen point of a collider object.
		public static Vector2? Point(string target)
		{
			string[] xy = target.Split(' ');
			float x, y;
			// Two numbers win over a name, so an object named like "10 20" can only be reached by
			// its position.
			if (xy.Length == 2 && float.TryParse(xy[0], out x) && float.TryParse(xy[1], out y)) return new Vector2(x, y);
			// Only active objects with a GUITexture or a Collider count.
			GameObject g = Engine.All().FirstOrDefault(o => o.name == target && o.activeInHierarchy && (o.GetComponent<GUITexture>() != null || o.GetComponent<Collider>() != null));
			if (g == null) return null;
			if (g.GetComponent<GUITexture>() != null)
			{
				Rect r = g.GetComponent<GUITexture>().GetScreenRect();
				return new Vector2(r.x + r.width / 2f, r.y + r.height / 2f);
			}
			// Collider objects need a main camera, else nothing is found; the depth of the screen
			// point is dropped.
			return Camera.main == null ? (Vector2?)null : Camera.main.WorldToScreenPoint(g.transform.position);
		}

		public static string Show()
		{
			StringBuilder text = new StringBuilder("scene " + Scene + "\n");
			// Inactive objects are left out; one object can give up to three lines.
			foreach (GameObject g in Engine.All().Where(o => o.activeInHierarchy))
			{
				GUITexture t = g.GetComponent<GUITexture>();
				GUIText words = g.GetComponent<GUIText>();
				if (t != null && t.enabled)
				{
					Rect r = t.GetScreenRect();
					text.AppendFormat("  {0}: rect {1:0},{2:0} {3:0}x{4:0} alpha {5:0.00}{6}\n", g.name, r.x, r.y, r.width, r.height, t.color.a, t.texture == null ? "" : " " + t.texture.name);
				}
				if (words != null && words.enabled) text.AppendFormat("  {0}: \"{1}\"\n", g.name, words.text);
				if (g.GetComponent<Collider>() != null) text.AppendFormat("  {0}: {1} at {2}\n", g.name, g.tag, g.transform.position);
			}
			return text.ToString();
		}
	}
}
