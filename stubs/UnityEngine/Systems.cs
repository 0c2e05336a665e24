// Stand-in for the Unity engine's services: time, screen, input, scenes, saved prefs, resources,
// physics, the log, sound and the immediate-mode GUI. Only the members that the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled seconds since the start; each frame is 1/60 s times timeScale.</summary>
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		/// <summary>
		/// Only button 0 can ever be down here; Unity also reports other buttons.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.mouseDown; }
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch[] touches { get { return Engine.touches.ToArray (); } }
		public static bool GetKey (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel (string name)
		{
			if (Engine.Known (name)) Engine.pendingLevel = name;
		}
	}

	/// <summary>In memory, each value kept with the type it was stored as.</summary>
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object> ();
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			Engine.resources.TryGetValue (path, out Object o);
			return o;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active box collider that the ray meets.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
		{
			hit = new RaycastHit ();
			foreach (GameObject g in Engine.scene) {
				if (!g.activeInHierarchy || g.GetComponent<BoxCollider> () == null) continue;
				// Each box is treated as axis-aligned, centred on the position and sized by
				// localScale alone. Unity instead honours rotation and the collider's own centre
				// and size. A ray that starts inside a box hits it at distance 0, whereas Unity
				// does not report colliders the ray starts inside.
				Vector3 c = g.transform.position, s = g.transform.localScale;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++) {
					float half = Math.Abs (s [i]) / 2, o = ray.origin [i] - c [i], d = ray.direction [i];
					if (half == 0) far = -1;
					else if (Math.Abs (d) < 1e-9) { if (Math.Abs (o) > half) far = -1; }
					else {
						float t1 = (-half - o) / d, t2 = (half - o) / d;
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
				}
				if (near <= far && (hit.transform == null || near < hit.distance)) {
					hit.transform = g.transform;
					hit.distance = near;
				}
			}
			return hit.transform != null;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.log.Add (message == null ? "Null" : message.ToString ()); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	/// <summary>Records what each frame draws; rects count y from the top of the screen.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button (Rect r, string text)
		{
			Engine.drawn.Add (string.Format ("button \"{0}\" {1} {2} {3} {4}", text, r.x, r.y, r.width, r.height));
			// Returns true while the mouse is down inside the rect, whereas Unity's button reports
			// a click when the mouse is released over it.
			return Engine.mouseDown && r.Contains (new Vector2 (Engine.mouse.x, Screen.height - Engine.mouse.y));
		}

		public static void Label (Rect r, string text) { Engine.drawn.Add ("label \"" + text + "\""); }
		/// <summary>
		/// The style is ignored here, unlike Unity, which draws with it.
		/// </summary>
		public static void Label (Rect r, string text, GUIStyle style) { Label (r, text); }

		public static void DrawTexture (Rect r, Texture image)
		{
			double angle = Math.Atan2 (matrix [1, 0], matrix [0, 0]) * Mathf.Rad2Deg;
			Engine.drawn.Add (string.Format ("drawtexture {0} angle {1:0.#}", image == null ? "none" : image.name, angle));
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivot)
		{
			GUI.matrix = Matrix4x4.TRS (pivot, Quaternion.Euler (0, 0, angle), Vector3.one)
				* Matrix4x4.TRS (-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
