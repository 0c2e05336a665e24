// Stand-in for the Unity engine's player loop: the small surface a host uses to register scenes
// and resources, run frames, set the pointer, fingers and keys, and read the log and the drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static bool building, detached;
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object> ();
		internal static string pendingLevel;
		internal static Vector3 mouse;
		internal static bool mouseDown, mouseUp;
		internal static List<Touch> touches = new List<Touch> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static GameObject pressed;
		static List<Routine> routines = new List<Routine> ();

		/// <summary>Every line that print and Debug.Log wrote.</summary>
		public static List<string> log = new List<string> ();
		/// <summary>What the last frame's OnGUI drew.</summary>
		public static List<string> drawn = new List<string> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float at;
		}

		public static void Scene (string name, Action build) { scenes [name] = build; }

		/// <summary>Registers a resource; objects it makes stay out of every scene.</summary>
		public static void Resource (string path, Func<Object> make)
		{
			detached = true;
			resources [path] = make ();
			detached = false;
		}

		/// <summary>The loaded scene's objects, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return scene.ToArray (); } }
		/// <summary>The saved prefs, sorted by key.</summary>
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		internal static bool Known (string name)
		{
			if (scenes.ContainsKey (name)) return true;
			Debug.Log ("Level '" + name + "' couldn't be loaded");
			return false;
		}

		/// <summary>Destroys the scene's objects and builds the named scene.</summary>
		public static void Load (string name)
		{
			if (!Known (name)) return;
			foreach (GameObject g in scene) {
				g.destroyed = true;
				foreach (Component c in g.components) {
					c.destroyed = true;
					if (c is MonoBehaviour b && b.awoken) Send (b, "OnDestroy");
				}
			}
			scene.Clear ();
			routines.Clear ();
			pressed = null;
			Application.loadedLevelName = name;
			building = true;
			try { scenes [name] (); } finally { building = false; }
			Wake ();
		}

		/// <summary>Awake for each behaviour that has come alive in an active object.</summary>
		internal static void Wake ()
		{
			if (building) return;
			foreach (GameObject g in scene.ToArray ())
				foreach (Component c in g.components.ToArray ())
					if (c is MonoBehaviour b && !b.awoken && g.activeInHierarchy && !g.destroyed) {
						b.awoken = true;
						foreach (FieldInfo f in b.GetType ().GetFields ())
							if (f.FieldType == typeof(GUIStyle) && f.GetValue (b) == null) f.SetValue (b, new GUIStyle ());
						Send (b, "Awake");
					}
		}

		static void Send (Component c, string message)
		{
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try { m.Invoke (c, null); }
			catch (TargetInvocationException e) { Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + c.GetType ().Name + "." + message); }
		}

		static bool Live (MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
			return new Coroutine ();
		}

		internal static void Invoke (MonoBehaviour owner, string method, float seconds)
		{
			routines.Add (new Routine { owner = owner, method = method, at = Time.time + seconds });
		}

		static void Step (Routine r)
		{
			try {
				if (!r.body.MoveNext ()) routines.Remove (r);
				else r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			} catch (Exception e) {
				routines.Remove (r);
				Debug.Log (e.GetType ().Name + ": " + e.Message + " in a coroutine of " + r.owner.GetType ().Name);
			}
		}

		/// <summary>One frame of 1/60 s: Start, mouse messages, Update, FixedUpdate, coroutines and
		/// Invoke, OnGUI; then a level asked for is loaded.</summary>
		public static void Frame ()
		{
			// Every frame advances time by a fixed 1/60 s scaled by timeScale, unlike Unity, where
			// deltaTime follows the real frame time; at timeScale 0, time stands still here, so
			// coroutines and Invoke calls wait.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			drawn = new List<string> ();
			GUI.matrix = Matrix4x4.identity;
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject g in scene)
				foreach (Component c in g.components)
					if (c is MonoBehaviour b && b.awoken) list.Add (b);
			foreach (MonoBehaviour b in list)
				if (!b.started && Live (b)) {
					b.started = true;
					Send (b, "Start");
				}
			if (mouseDown) {
				pressed = Pick ();
				if (pressed) SendAll (pressed, "OnMouseDown");
			}
			if (mouseUp && pressed) {
				SendAll (pressed, "OnMouseUp");
				pressed = null;
			}
			Each (list, "Update");
			// FixedUpdate runs exactly once a frame, after Update and with the same deltaTime,
			// unlike Unity, which runs it on its own fixed step, before Update, zero or more times
			// a frame.
			Each (list, "FixedUpdate");
			// A coroutine here is dropped only when its owner is destroyed and keeps stepping
			// while the owner's GameObject is inactive, unlike Unity, which stops coroutines when
			// that GameObject is deactivated.
			foreach (Routine r in routines.ToArray ()) {
				if (r.owner.destroyed) routines.Remove (r);
				else if (Time.time >= r.at) {
					if (r.method == null) Step (r);
					else {
						routines.Remove (r);
						Send (r.owner, r.method);
					}
				}
			}
			Each (list, "OnGUI");
			mouseDown = mouseUp = false;
			touches.RemoveAll (t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches [i] = new Touch { fingerId = touches [i].fingerId, position = touches [i].position, phase = TouchPhase.Stationary };
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				Load (name);
			}
		}

		static void Each (List<MonoBehaviour> list, string message)
		{
			foreach (MonoBehaviour b in list)
				if (b.started && Live (b)) Send (b, message);
		}

		static void SendAll (GameObject g, string message)
		{
			foreach (Component c in g.components.ToArray ())
				if (c is MonoBehaviour b && b.started && Live (b)) Send (b, message);
		}

		/// <summary>The GUITexture under the pointer, nearest first; else the collider the main camera's ray meets.</summary>
		static GameObject Pick ()
		{
			GameObject best = null;
			foreach (GameObject g in scene)
				if (g.activeInHierarchy && g.guiTexture != null && g.guiTexture.GetScreenRect ().Contains (mouse)
					&& (best == null || g.transform.position.z >= best.transform.position.z)) best = g;
			if (best != null) return best;
			Camera cam = Camera.main;
			RaycastHit hit;
			return cam != null && Physics.Raycast (cam.ScreenPointToRay (mouse), out hit) ? hit.transform.gameObject : null;
		}

		public static void Pointer (float x, float y) { mouse = new Vector3 (x, y, 0); }
		public static void MouseButton (bool down) { if (down) mouseDown = true; else mouseUp = true; }
		public static void Key (KeyCode key, bool down) { if (down) keys.Add (key); else keys.Remove (key); }

		/// <summary>Finger id goes down at (x, y), or moves there; it stays down until Lift.</summary>
		public static void Finger (int id, float x, float y)
		{
			int i = touches.FindIndex (t => t.fingerId == id);
			Touch touch = new Touch { fingerId = id, position = new Vector2 (x, y), phase = i < 0 ? TouchPhase.Began : TouchPhase.Moved };
			if (i < 0) touches.Add (touch);
			else touches [i] = touch;
		}

		public static void Lift (int id)
		{
			int i = touches.FindIndex (t => t.fingerId == id);
			if (i >= 0) touches [i] = new Touch { fingerId = id, position = touches [i].position, phase = TouchPhase.Ended };
		}
	}
}
