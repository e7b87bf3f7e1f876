// Stand-in for the Unity 4 player loop: frames on game time, Awake/Start/Update, Invoke and coroutines, Destroy, scene loading, box physics and the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timed { public MonoBehaviour owner; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator it; public double resume; public int frame; }
		class Run { public string line; public int count, last; }
		class Prefab : Object { public Func<GameObject> build; }

		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		static int frame;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timed> invokes = new List<Timed>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static readonly List<Run> runs = new List<Run>();
		static int building;
		static double now;
		internal static string levelToLoad;

		public static IEnumerable<GameObject> All() { return objects.ToArray(); }

		// Ends every object, timer and input of an earlier run; PlayerPrefs are kept in their file.
		public static void Reset(string prefsPath)
		{
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) Kill(g);
			objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); pending.Clear();
			levelToLoad = null; now = 0; frame = 0;
			Time.timeScale = 1f; Time.time = 0f; Time.deltaTime = 0f;
			Input.pointers.Clear(); Input.acceleration = Vector3.zero;
			Application.loadedLevelName = "";
			PlayerPrefs.Load(prefsPath);
		}

		public static void Frame()
		{
			frame++;
			// Every frame advances game time by exactly one thirtieth of a second times timeScale,
			// however long the frame really took; Unity's deltaTime follows the measured frame
			// length instead.
			Time.deltaTime = Time.timeScale / 30f;
			now += Time.deltaTime;
			Time.time = (float)now;
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all) if (Runs(b) && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in all) if (Runs(b) && b.started) Send(b, "Update");
			// Physics runs once per frame, after every Update; Unity runs its physics steps, with
			// their trigger and collision messages, at a fixed rate of their own and before
			// Update.
			Physics.Step();
			foreach (Timed t in invokes.ToArray())
			{
				if (t.due > now + 1e-6 || !invokes.Contains(t)) continue;
				if (t.rate > 0) t.due += t.rate; else invokes.Remove(t);
				Send(t.owner, t.method);
			}
			foreach (Routine r in routines.ToArray()) if (routines.Contains(r) && r.frame < frame && r.resume <= now + 1e-6) Step(r);
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
			{
				if (d.Value > now + 1e-6) continue;
				doomed.Remove(d);
				if (d.Key is GameObject) Kill((GameObject)d.Key);
				else if (!d.Key.destroyed) { Component c = (Component)d.Key; c.gameObject.components.Remove(c); Forget(c); }
			}
			if (levelToLoad != null) { string name = levelToLoad; levelToLoad = null; Load(name); }
			foreach (Input.Pointer p in Input.pointers) p.down = false;
			Input.pointers.RemoveAll(p => p.up);
			foreach (Run r in runs.Where(r => r.last < frame).ToArray()) { runs.Remove(r); Write(r); }
		}

		public static void Load(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build))
			{
				Debug.Log("error: level '" + name + "' couldn't be loaded because it has not been added to the build");
				return;
			}
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null && !g.kept) Kill(g);
			Application.loadedLevelName = name;
			Debug.Log("scene " + name);
			Build(() => { build(); return (GameObject)null; });
		}

		static GameObject Build(Func<GameObject> build)
		{
			building++;
			GameObject made;
			try { made = build(); }
			finally { building--; }
			MonoBehaviour[] woken = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour b in woken) if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy) Wake(b);
			return made;
		}

		internal static Object Resource(string name)
		{
			Func<GameObject> build;
			if (Prefabs.TryGetValue(name, out build)) return new Prefab { name = name, build = build };
			Object asset;
			return Assets.TryGetValue(name, out asset) ? asset : null;
		}

		internal static Object Instantiate(Object original, Vector3 position)
		{
			Prefab prefab = (Prefab)original;
			GameObject made = Build(() =>
			{
				GameObject g = prefab.build();
				g.name = prefab.name + "(Clone)";
				g.transform.position = position;
				return g;
			});
			return made;
		}

		internal static void Destroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, double>(obj, now + t)); }

		static void Kill(GameObject root)
		{
			foreach (GameObject g in root.Tree().ToArray())
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component c in g.components) Forget(c);
			}
			root.transform.parent = null;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Remove(b);
			invokes.RemoveAll(i => i.owner == b);
			routines.RemoveAll(r => r.owner == b);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (building > 0) pending.Add(b);
			else if (b.gameObject.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject g)
		{
			if (!g.activeInHierarchy) { routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy); return; }
			if (building > 0) return;
			foreach (MonoBehaviour b in g.Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
				if (!b.awoken) Wake(b);
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		// Calls a script's message by name, private ones included; an exception is printed and the game goes on.
		internal static object Send(MonoBehaviour b, string method, object arg = null)
		{
			Tuple<Type, string> key = Tuple.Create(b.GetType(), method);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(b, method, e.InnerException); return null; }
		}

		static void Report(MonoBehaviour b, string method, Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + method + ")");
		}

		internal static void SendAll(GameObject g, string method, object arg)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Send(b, method, arg);
		}

		internal static void Schedule(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new Timed { owner = owner, method = method, due = now + time, rate = rate });
		}

		internal static void StartCoroutine(MonoBehaviour owner, string method)
		{
			IEnumerator it = Send(owner, method) as IEnumerator;
			if (it != null) Step(new Routine { owner = owner, it = it });
		}

		static void Step(Routine r)
		{
			try
			{
				if (r.it.MoveNext())
				{
					// Any yielded value other than WaitForSeconds, a nested coroutine or
					// WaitForEndOfFrame included, only makes the routine resume on a later frame,
					// whereas Unity waits for the nested coroutine to finish or for the end of the
					// same frame.
					WaitForSeconds wait = r.it.Current as WaitForSeconds;
					r.resume = now + (wait != null ? wait.seconds : 0f);
					r.frame = frame;
					if (!routines.Contains(r)) routines.Add(r);
					return;
				}
			}
			catch (Exception e) { Report(r.owner, "coroutine", e); }
			routines.Remove(r);
		}

		// Box overlap between two colliders that are both on active objects.
		internal static void Touch(BoxCollider a, BoxCollider b, bool overlap)
		{
			(BoxCollider, BoxCollider) key = (a, b);
			if (!overlap) { touching.Remove(key); return; }
			if (!touching.Add(key)) return;
			if (a.isTrigger || b.isTrigger)
			{
				SendAll(a.gameObject, "OnTriggerEnter", b);
				SendAll(b.gameObject, "OnTriggerEnter", a);
				return;
			}
			// Both sides get the midpoint of the two box centres as the contact point, not the
			// contact points Unity computes from the shapes.
			Vector3 point = (a.Center + b.Center) * 0.5f;
			SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject, point));
			SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject, point));
		}

		internal static void Untouch(ICollection<BoxCollider> live) { touching.RemoveWhere(k => !live.Contains(k.Item1) || !live.Contains(k.Item2)); }

		// The console, with Collapse: a line repeated on consecutive frames is written once, with its count.
		internal static void Log(string line)
		{
			// Unlike Unity's Collapse, which merges identical lines across the whole log, a run
			// here ends once a frame passes without its line: Frame writes it then, and a later
			// repeat starts a new count.
			Run run = runs.Find(r => r.line == line);
			if (run != null) { run.count++; run.last = frame; }
			else runs.Add(new Run { line = line, count = 1, last = frame });
		}

		public static void Flush()
		{
			foreach (Run r in runs) Write(r);
			runs.Clear();
		}

		static void Write(Run r) { Console.WriteLine(r.count > 1 ? r.line + " (x" + r.count + ")" : r.line); }

		// Pointer k is touch k, and pointer 0 mouse button 0; the player presses and releases them.
		public static object Press(Vector2 at)
		{
			Input.Pointer p = new Input.Pointer { position = at, down = true, held = true };
			Input.pointers.Add(p);
			return p;
		}

		public static void Release(object pointer)
		{
			Input.Pointer p = (Input.Pointer)pointer;
			p.held = false;
			p.up = true;
		}
	}
}
