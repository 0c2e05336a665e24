// Replacement for the iTween tween library: each call adds a tween to its object that waits its
// delay, then moves the named axes from where they are to the target over its time (linearly) and
// ends. Tweens never cancel each other.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { spring, easeOutElastic }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }
	/// <summary>Swings the scale out by x and y and back to where it started within time.</summary>
	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, "punch", args); }

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
	}

	float Number (string key, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise; }
	bool Local { get { return args.ContainsKey ("islocal") && (bool)args ["islocal"]; } }

	Vector3 Value {
		get {
			if (kind == "fade") return new Vector3 (guiTexture.color.a, 0, 0);
			if (kind == "move") return Local ? transform.localPosition : transform.position;
			return transform.localScale;
		}
		set {
			if (kind == "fade") guiTexture.color = new Color (guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
			else if (kind != "move") transform.localScale = value;
			else if (Local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0), time = Number ("time", 1);
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			from = Value;
			if (kind == "fade") to = new Vector3 (Number ("alpha", from.x), 0, 0);
			else if (kind == "punch") to = from + new Vector3 (Number ("x", 0), Number ("y", 0), Number ("z", 0));
			else to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		}
		float p = time > 0 ? Mathf.Clamp01 ((elapsed - delay) / time) : 1;
		if (kind == "punch") Value = Vector3.Lerp (from, to, (float)Math.Sin (Math.PI * p));
		else Value = Vector3.Lerp (from, to, p);
		if (p >= 1) Destroy (this);
	}
}
