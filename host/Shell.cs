/*
 * Reads one text command at a time, drives Engine's input and frames for it, and returns what
 * happened. The constructor fixes culture and screen size, then registers the scenes and loads
 * Menu, so Run needs a constructed Shell. Run splits the line into words, dispatches on the first
 * word and gathers any report. It prefixes the report with Log, which returns only the log lines
 * added since the previous call. The field shown carries that position across calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start's command reader: registers the scenes, loads Menu, and runs one typed command at a
/// time, each for at least one frame. It answers with the log lines that the frames printed, each
/// once in order of first appearance with " (xN)" for repeats, then what the command reports.
/// </summary>
public class Shell
{
	/// <summary>
	/// Count of Engine.log lines already returned by earlier calls to Log.
	/// </summary>
	int shown;

	public Shell ()
	{
		// Invariant culture makes float.Parse and the report's number formats use a dot on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The screen size matches the 1280 by 800 full-screen GUI textures that Scenes builds.
		Screen.width = 1280;
		Screen.height = 800;
		Scenes.Register ();
		Engine.Load ("Menu");
	}

	public string Run (string line)
	{
		// Empty entries are dropped, so extra spaces are ignored; a blank line returns an empty
		// string without running a frame.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		StringBuilder report = new StringBuilder ();
		// The rest of the words rejoined, so names with spaces, such as Main Camera, still work
		// for tap and where.
		string name = string.Join (" ", w.Skip (1));
		Vector2? at;
		switch (w [0]) {
		case "load":
			Engine.Load (w [1]);
			Engine.Frame ();
			break;
		case "tap":
			at = Locate (name, report);
			if (at.HasValue) Click (at.Value, at.Value);
			else Engine.Frame ();
			break;
		case "click":
			Click (Point (w, 1), Point (w, 1));
			break;
		case "drag":
			Click (Point (w, 1), Point (w, 3));
			break;
		case "touch":
			// More than three words means x and y coordinates, as in touch 0 100 200. Otherwise
			// the single word w[2] is an object name.
			at = w.Length > 3 ? Point (w, 2) : Locate (w [2], report);
			if (at.HasValue) Engine.Finger (int.Parse (w [1]), at.Value.x, at.Value.y);
			Engine.Frame ();
			break;
		case "release":
			Engine.Lift (int.Parse (w [1]));
			Engine.Frame ();
			break;
		case "key":
			Engine.Key (Enum.Parse<KeyCode> (w [1]), w [2] == "down");
			Engine.Frame ();
			break;
		case "wait":
			// Seconds times 60 frames, rounded, with at least one frame: wait 0.5 runs 30 frames,
			// and wait 0 runs 1.
			for (int i = Math.Max (1, (int)Math.Round (float.Parse (w [1]) * 60)); i > 0; i--) Engine.Frame ();
			break;
		case "screen":
			Engine.Frame ();
			report.AppendLine ("scene: " + Application.loadedLevelName);
			report.AppendLine ("volume: " + AudioListener.volume);
			foreach (GameObject g in Engine.Objects)
				if (g.activeInHierarchy && g.guiTexture != null) {
					Rect r = g.guiTexture.GetScreenRect ();
					report.AppendLine (string.Format ("texture {0} {1:0.#} {2:0.#} {3:0.#} {4:0.#}", g.name, r.x, r.y, r.width, r.height));
				}
			foreach (string drawn in Engine.drawn) report.AppendLine (drawn);
			break;
		case "prefs":
			Engine.Frame ();
			foreach (KeyValuePair<string, object> p in Engine.Prefs) report.AppendLine (p.Key + " = " + p.Value);
			break;
		case "where":
			Engine.Frame ();
			// Searches every object, inactive ones included, unlike tap, which uses
			// GameObject.Find and sees active objects only.
			GameObject found = Engine.Objects.FirstOrDefault (g => g.name == name);
			if (found == null) report.AppendLine ("no object " + name);
			else {
				Vector3 p = found.transform.position;
				report.AppendLine (string.Format ("{0} {1:0.##} {2:0.##} {3:0.##} {4:0.#} {5}", found.name, p.x, p.y, p.z, found.transform.eulerAngles.y, found.activeInHierarchy));
			}
			break;
		default:
			report.AppendLine ("unknown command: " + w [0]);
			break;
		}
		// The log lines come first, so the output of the command's frames precedes the report.
		return Log () + report;
	}

	static Vector2 Point (string[] w, int i) { return new Vector2 (float.Parse (w [i]), float.Parse (w [i + 1])); }

	/// <summary>The screen point of a named active object: a GUITexture's rect centre, else its
	/// centre through the main camera.</summary>
	static Vector2? Locate (string name, StringBuilder report)
	{
		GameObject g = GameObject.Find (name);
		if (g == null) {
			report.AppendLine ("no active object " + name);
			return null;
		}
		// For pause, the rect (1216, 720, 50, 50) has its centre at (1241, 745).
		if (g.guiTexture != null) return g.guiTexture.GetScreenRect ().center;
		// The Vector3 result converts implicitly to Vector2, dropping the depth.
		return Camera.main.WorldToScreenPoint (g.transform.position);
	}

	static void Click (Vector2 down, Vector2 up)
	{
		// Pressing in one frame and releasing in the next lets the scripts see the press and the
		// release in separate frames.
		Engine.Pointer (down.x, down.y);
		Engine.MouseButton (true);
		Engine.Frame ();
		Engine.Pointer (up.x, up.y);
		Engine.MouseButton (false);
		Engine.Frame ();
	}

	string Log ()
	{
		List<string> lines = Engine.log.Skip (shown).ToList ();
		shown = Engine.log.Count;
		StringBuilder text = new StringBuilder ();
		// GroupBy keeps the order of first appearance: the lines A, B, A give A (x2) and then B.
		foreach (IGrouping<string, string> g in lines.GroupBy (l => l))
			text.AppendLine (g.Count () > 1 ? g.Key + " (x" + g.Count () + ")" : g.Key);
		return text.ToString ();
	}
}
