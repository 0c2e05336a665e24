// Stand-in for the Unity engine's objects: GameObject, its components and the behaviours that the
// scripts derive from. Only the members that the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		/// <summary>Clones a GameObject with its children and components, alive at once.</summary>
		public static Object Instantiate (Object original)
		{
			GameObject clone = Clone ((GameObject)original, null);
			clone.name = original.name + "(Clone)";
			Engine.Wake ();
			return clone;
		}

		static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject clone = new GameObject (original.name);
			clone.activeSelf = original.activeSelf;
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				clone.components.Add (copy);
			}
			foreach (Transform child in original.transform.children)
				Clone (child.gameObject, clone.transform);
			return clone;
		}

		/// <summary>Removes a component from its object at once.</summary>
		public static void Destroy (Object o)
		{
			// Only components can be destroyed here, since a GameObject fails the cast. The
			// component also leaves its object at once, whereas Unity accepts any Object and
			// destroys it after the current update.
			Component c = (Component)o;
			c.destroyed = true;
			c.gameObject.components.Remove (c);
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			if (!Engine.detached) Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Wake ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			Engine.Wake ();
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return null;
		}

		/// <summary>Active objects of the loaded scene only.</summary>
		public static GameObject Find (string name)
		{
			return Engine.scene.Find (g => g.name == name && !g.destroyed && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Camera camera { get { return gameObject.GetComponent<Camera> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove (this);
				_parent = value;
				if (value != null) value.children.Add (this);
			}
		}

		public Vector3 position {
			// A parent's scale plays no part in a child's world position here, unlike Unity, where
			// a scaled parent scales its children's offsets.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position, Vector3.up); }
		/// <summary>
		/// Matches direct children by exact name only, whereas Unity also accepts a slash-separated
		/// path.
		/// </summary>
		public Transform Find (string name) { return children.Find (c => c.name == name); }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public static void print (object message) { Debug.Log (message); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void Invoke (string methodName, float time) { Engine.Invoke (this, methodName, time); }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 1);

		/// <summary>The object's position is in viewport units and its scale a share of the screen.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect (p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
				pixelInset.width + s.x * w, pixelInset.height + s.y * h);
		}
	}

	/// <summary>A perspective camera looking along its transform's forward.</summary>
	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main {
			get {
				// The first active object with any Camera counts as main here, whereas Unity
				// requires an enabled camera tagged MainCamera.
				foreach (GameObject g in Engine.scene)
					if (g.activeInHierarchy && g.GetComponent<Camera> () != null) return g.GetComponent<Camera> ();
				return null;
			}
		}

		float Tan { get { return (float)System.Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 local = new Vector3 ((p.x / Screen.width * 2 - 1) * Tan * Aspect, (p.y / Screen.height * 2 - 1) * Tan, 1);
			return new Ray (transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint (Vector3 world)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (world - transform.position);
			return new Vector3 ((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
		}
	}

	/// <summary>A unit box scaled by its object's scale, axis-aligned.</summary>
	public class BoxCollider : Component { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }
}
