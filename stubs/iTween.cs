// Replacement for the iTween plug-in: MoveTo, ScaleTo and FadeTo really tween over game time, with four ease curves.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeInBack, spring }

	static readonly string[] axes = { "x", "y", "z" };
	string kind;
	Hashtable args;
	float delay, time, elapsed;
	EaseType ease;
	bool running;
	float[] from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	/// <summary>
	/// Only delay, time, easetype and the target values are read; keys such as oncomplete are
	/// ignored here, so no callback runs, unlike in iTween.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number(args, "delay");
		tween.time = Number(args, "time");
		object ease = args["easetype"];
		// With no easetype this stub eases linearly, and with no time it ends on its first frame,
		// whereas iTween defaults to easeOutExpo over one second.
		tween.ease = ease is EaseType ? (EaseType)ease : ease == null ? EaseType.linear : (EaseType)Enum.Parse(typeof(EaseType), (string)ease);
	}

	static float Number(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	// The value it moves: x, y, z of the position or the scale, or the alpha of the GUITexture, else of the renderer.
	float[] Read()
	{
		if (kind == "move") { Vector3 p = transform.position; return new[] { p.x, p.y, p.z }; }
		if (kind == "scale") { Vector3 s = transform.localScale; return new[] { s.x, s.y, s.z }; }
		GUITexture gui = GetComponent<GUITexture>();
		Renderer renderer = GetComponent<Renderer>();
		return new[] { gui != null ? gui.color.a : renderer != null ? renderer.material.color.a : 0f };
	}

	void Write(float[] v)
	{
		GUITexture gui = GetComponent<GUITexture>();
		Renderer renderer = GetComponent<Renderer>();
		if (kind == "move") transform.position = new Vector3(v[0], v[1], v[2]);
		else if (kind == "scale") transform.localScale = new Vector3(v[0], v[1], v[2]);
		else if (gui != null) gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, v[0]);
		else if (renderer != null) renderer.material.color.a = v[0];
	}

	void Update()
	{
		delay -= Time.deltaTime;
		if (delay > 0f) return;
		if (!running)
		{
			running = true;
			foreach (iTween other in gameObject.GetComponents<iTween>()) if (other != this && other.running && other.kind == kind) Destroy(other);
			from = Read();
			to = (float[])from.Clone();
			if (kind == "fade") to[0] = Number(args, "alpha");
			else for (int i = 0; i < 3; i++) if (args.ContainsKey(axes[i])) to[i] = Number(args, axes[i]);
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Math.Min(1f, elapsed / time);
		float e = Ease(t);
		Write(from.Select((f, i) => f + (to[i] - f) * e).ToArray());
		if (t >= 1f) { enabled = false; Destroy(this); }
	}

	float Ease(float t)
	{
		if (t >= 1f) return 1f;
		switch (ease)
		{
			case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * t);
			case EaseType.easeInBack: return t * t * (2.70158f * t - 1.70158f);
			case EaseType.spring: return 1f - (float)(Math.Cos(t * 3 * Math.PI) * Math.Exp(-5 * t));
			default: return t;
		}
	}
}
