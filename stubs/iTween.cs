// Stand-in for iTween, the tween library: each call adds a tween to its target that waits its
// delay, moves, scales, fades or punches it over its time (linear), then sends its onComplete.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutSine }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	bool running, local;
	Vector3 from;
	Renderer[] renderers;
	float[] alphas;

	/// <summary>Name and value pairs; names in any case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			h [args [i].ToString ().ToLower ()] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }
	public static void PunchPosition (GameObject target, Hashtable args) { Launch (target, "punch", args); }

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.time = Number (args, "time", 1);
		t.delay = Number (args, "delay", 0);
		// A tween of no time and no delay is done at once.
		if (t.time <= 0 && t.delay <= 0 && target.activeInHierarchy)
			t.Update ();
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			if (delay > 0)
				return;
		}
		if (!running)
			Begin ();
		elapsed += Time.deltaTime;
		float p = time <= 0 ? 1 : Math.Min (elapsed / time, 1);
		Apply (p);
		if (p < 1)
			return;
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage ((string)args ["oncomplete"]);
	}

	/// <summary>A tween that begins replaces a running one of the same kind on the same object.</summary>
	void Begin ()
	{
		foreach (iTween other in gameObject.components.OfType<iTween> ().ToList ())
			if (other != this && other.running && other.kind == kind)
				Destroy (other);
		running = true;
		local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		from = kind == "scale" ? transform.localScale : kind == "punch" || local ? transform.localPosition : transform.position;
		if (kind != "fade")
			return;
		renderers = gameObject.Tree ().Select (g => g.renderer).Where (r => r != null).ToArray ();
		alphas = renderers.Select (r => r.material.color.a).ToArray ();
	}

	void Apply (float p)
	{
		if (kind == "fade") {
			for (int i = 0; i < renderers.Length; i++) {
				Color c = renderers [i].material.color;
				c.a = alphas [i] + (Number (args, "alpha", 0) - alphas [i]) * p;
				renderers [i].material.color = c;
			}
		} else if (kind == "punch") {
			// Shakes by the amount named and dies away to where it began.
			Vector3 amount = new Vector3 (Number (args, "x", 0), Number (args, "y", 0), Number (args, "z", 0));
			transform.localPosition = from + amount * (float)(Math.Sin (p * Math.PI * 4) * (1 - p));
		} else {
			Vector3 v = from + (new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z)) - from) * p;
			if (kind == "scale")
				transform.localScale = v;
			else if (local)
				transform.localPosition = v;
			else
				transform.position = v;
		}
	}
}
