using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the player's API, the way the commands do, on a PlayerPrefs file of its own.
public abstract class Play : IDisposable
{
	/// <summary>
	/// Each test gets its own PlayerPrefs file, which is deleted on Dispose. Tests run one at a
	/// time because Console is process-wide.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// Console output is captured so Log can read what the game writes. The old writer is put back
	/// on Dispose.
	/// </summary>
	readonly TextWriter console = Console.Out;

	protected Play() { Console.SetOut(output); }

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected string Log { get { return output.ToString(); } }

	// Boots on a PlayerPrefs file holding those lines, or, with null, on the file as the last run left it.
	protected void Boot(string savedPrefs = "")
	{
		// With null the file is left as the last run wrote it, so saved money carries over.
		if (savedPrefs != null) File.WriteAllText(prefs, savedPrefs);
		Player.Boot(prefs);
	}

	protected static void Wait(float seconds) { Player.Wait(seconds); }

	protected static void Click(string target) { Player.Click(target); }

	// Runs frame by frame until done, for at most that many seconds.
	protected static bool WaitUntil(Func<bool> done, float seconds)
	{
		// This runs at 30 frames a second, so 2 s gives 60 checks. It checks once more after the
		// loop.
		for (int frame = 0; frame < seconds * 30f; frame++)
		{
			if (done()) return true;
			Player.Wait(1f / 30f);
		}
		return done();
	}

	protected static string Scene { get { return Player.Scene; } }

	protected static T Get<T>(string name) where T : Component { return Player.Find(name).GetComponent<T>(); }

	protected static bool Active(string name) { return Player.Find(name).activeInHierarchy; }

	protected static string Text(string name) { return Get<GUIText>(name).text; }

	/// <summary>
	/// Only active objects with exactly that name are counted.
	/// </summary>
	protected static int Count(string name) { return Engine.All().Count(g => g.name == name && g.activeInHierarchy); }

	// Boot, Loading (2 s), the intro and its tap, the Menu a second later, its buttons tweened in.
	protected void ToMenu(string savedPrefs = "")
	{
		Boot(savedPrefs);
		Wait(2.5f);
		Click("taptocontinue");
		Wait(2.5f);
	}

	protected void ToShop(string savedPrefs = "")
	{
		ToMenu(savedPrefs);
		Click("playBtn");
		Wait(2f);
	}

	protected void ToModes(string savedPrefs = "")
	{
		ToShop(savedPrefs);
		Click("ContinueBtn");
		Wait(1.5f);
	}

	// Through mode and theme choice and Loading into the race; with the help page, OK and the countdown.
	protected void ToRace(string mode, string theme = "desertTheme", string savedPrefs = "")
	{
		ToModes(savedPrefs);
		FromModesToRace(mode, theme);
	}

	protected static void FromModesToRace(string mode, string theme)
	{
		Click(mode);
		Wait(1.5f);
		// Animal mode has no theme page and goes straight to Loading.
		if (mode != "animalModeBtn") { Click(theme); Wait(1f); }
		Wait(2.2f);
		Assert.Equal("Ingame", Scene);
		// The help page only shows on the first race on this prefs file.
		if (Active("HelpPage")) Click("helpOk");
		// The countdown runs three seconds before the game starts.
		Wait(3.1f);
		Assert.True(PlayArea.mee.GameIsStarted);
	}

	// Tilts the car over to the right edge of the road, where one-way traffic does not drive.
	protected static void ToRightLane()
	{
		Player.Tilt(1f);
		Wait(1f);
		Player.Tilt(0f);
	}

	// Runs frame by frame, noting each AI car as it is placed: its name, where and when.
	protected static List<Tuple<string, Vector3, float>> Spawns(float seconds)
	{
		// Objects already present are seeded, so only cars placed during the wait are noted.
		HashSet<GameObject> seen = new HashSet<GameObject>(Engine.All());
		List<Tuple<string, Vector3, float>> spawns = new List<Tuple<string, Vector3, float>>();
		WaitUntil(() =>
		{
			foreach (GameObject g in Engine.All()) if (g.tag == "AI" && seen.Add(g)) spawns.Add(Tuple.Create(g.name, g.transform.position, Time.time));
			// Always false, so it watches for the full time.
			return false;
		}, seconds);
		return spawns;
	}

	/// <summary>
	/// Positions are compared by their printed form, which rounds, so tiny float differences still
	/// match.
	/// </summary>
	protected static bool At(Vector3 point, Transform[] points) { return points.Any(p => p.position.ToString() == point.ToString()); }

	protected static float Speed { get { return PlayerCar.mee.currentDisplaySpeed; } }

	protected static float X { get { return PlayerCar.mee.transform.position.x; } }
}
