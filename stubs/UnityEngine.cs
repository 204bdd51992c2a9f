// Stand-in for the Unity engine (UnityEngine): plain objects, components and transforms, nothing
// drawn. Engine is the host's side of the loop: it runs the frames and holds what a scene holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		public static Object Instantiate (Object original) { return ((GameObject)original).Clone (null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = ((GameObject)original).Clone (null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.components.OfType<T> ().FirstOrDefault (c => !c.destroyed && c.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Destroys at once: the object leaves the scene lists and its parent within this call,
		/// whereas Unity waits until the end of the current frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				Engine.components.Remove (c);
				return;
			}
			GameObject g = (GameObject)o;
			g.transform.parent = null;
			foreach (GameObject d in g.Tree ().ToList ()) {
				d.destroyed = true;
				Engine.objects.Remove (d);
				foreach (Component k in d.components.ToList ())
					Destroy (k);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		/// <summary>
		/// No Awake runs here; the component wakes in the next Engine.Frame. Unity runs Awake
		/// inside AddComponent when the object is active.
		/// </summary>
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			return c;
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			Engine.components.Add (c);
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>Active objects only, as in the engine.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>Calls the method on every component that has it, private ones too; none is no error.</summary>
		public void SendMessage (string method)
		{
			foreach (Component c in components.ToList ())
				Engine.Call (c, method);
		}

		internal IEnumerable<GameObject> Tree ()
		{
			return new[] { this }.Concat (transform.children.SelectMany (t => t.gameObject.Tree ()));
		}

		/// <summary>A copy of the whole tree: children, components and their field values.</summary>
		internal GameObject Clone (Transform parent)
		{
			GameObject g = new GameObject (parent == null ? name + "(Clone)" : name) { active = active };
			g.transform.parent = parent;
			g.transform.localPosition = parent == null ? transform.position : transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.rotation = transform.rotation;
			foreach (Component c in components) {
				Component k = (Component)c.Copy ();
				k.awoken = k.started = false;
				if (k is Renderer r)
					r.material = new Material { color = r.material.color, mainTexture = r.material.mainTexture };
				g.Attach (k);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone (g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.Later (this, methodName, null, time); }

		/// <summary>Runs to the first yield now; the rest when its wait is over.</summary>
		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		/// <summary>
		/// Only adds the parent's position. Unity also applies the parent's rotation and scale, so
		/// the two differ under a scaled or rotated parent.
		/// </summary>
		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = p;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault (t => t.name == name); }
		public void Translate (float x, float y, float z) { localPosition += new Vector3 (x, y, z); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = new Color (1, 1, 1, 1);
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		/// <summary>
		/// Stays true from Play until Stop. In Unity, a clip that does not loop stops when it ends,
		/// and isPlaying turns false.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>A text file under Resources/ beside the program, named without its extension.</summary>
		public static T Load<T> (string path) where T : Object
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, path + ".*").FirstOrDefault () : null;
			// Only text files load, from a Resources folder beside the program. Unity loads assets
			// of any type from Resources folders built into the game.
			if (file == null || typeof (T) != typeof (TextAsset))
				return null;
			return new TextAsset { name = path, text = File.ReadAllText (file) } as T;
		}

		/// <summary>
		/// Does nothing here; Unity frees unreferenced assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets () { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>What the host sets for the next frame; presses and releases last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		static bool pressed, released;

		public static void Press (Vector3 at) { mousePosition = at; pressed = true; }
		public static void Release () { released = true; }
		public static void SetAxis (string name, float value) { axes [name] = value; }

		/// <summary>
		/// The button number is ignored, so every button reads as pressed; Unity tracks each button
		/// separately.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return pressed; }
		public static bool GetMouseButtonUp (int button) { return released; }
		/// <summary>
		/// An axis never set gives 0 here. Unity throws for an axis not defined in its input
		/// settings and smooths keyboard axes toward the target.
		/// </summary>
		public static float GetAxis (string name) { return axes.TryGetValue (name, out float v) ? v : 0; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		internal static void EndFrame () { pressed = released = false; }
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 s here; Unity's deltaTime is the time the last frame actually took.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) ? (int)v : defaultValue; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue (key, out object v) ? (string)v : defaultValue; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// The host's side: a frame runs Awake on each new component of an active object in the order
	/// added (all before any Start), then Start, then Update on active, enabled behaviours, then the
	/// Invokes and coroutines that are due, then advances the time by a fixed step.
	/// </summary>
	public static class Engine
	{
		public const float step = 0.02f;
		internal static double now;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Component> components = new List<Component> ();
		static List<Pending> pending = new List<Pending> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		class Pending
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		/// <summary>Every object of the scene, for the host to look at.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Frame ()
		{
			for (int i = 0; i < components.Count; i++) {
				Component c = components [i];
				if (!c.awoken && c.gameObject.activeInHierarchy) {
					c.awoken = true;
					Call (c, "Awake");
				}
			}
			foreach (Component c in components.ToList ())
				if (c.awoken && !c.started && Runs (c)) {
					c.started = true;
					Call (c, "Start");
				}
			foreach (Component c in components.ToList ())
				if (c.started && Runs (c))
					Call (c, "Update");
			foreach (Pending p in pending.Where (p => p.due <= now + step / 2).ToList ()) {
				pending.Remove (p);
				if (!p.target)
					continue;
				if (p.routine != null)
					Resume (p.target, p.routine);
				else
					Call (p.target, p.method);
			}
			Input.EndFrame ();
			now += step;
		}

		public static void Run (float seconds)
		{
			for (int n = (int)Math.Round (seconds / step); n > 0; n--)
				Frame ();
		}

		/// <summary>Forgets every object, pending call, saved pref and input, and signs out.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in objects.ToList ())
				if (g.transform.parent == null)
					Object.Destroy (g);
			pending.Clear ();
			now = 0;
			PlayerPrefs.DeleteAll ();
			Input.EndFrame ();
			Input.axes.Clear ();
			Input.touches = new Touch[0];
			AudioListener.volume = 1;
			FB.IsLoggedIn = false;
			Parse.ParseUser.Reset ();
		}

		static bool Runs (Component c)
		{
			return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		internal static void Later (MonoBehaviour target, string method, IEnumerator routine, double delay)
		{
			pending.Add (new Pending { target = target, method = method, routine = routine, due = now + delay });
		}

		internal static void Resume (MonoBehaviour target, IEnumerator routine)
		{
			if (routine.MoveNext ())
				Later (target, null, routine, routine.Current is WaitForSeconds w ? w.seconds : step);
		}

		internal static void Call (Component c, string method)
		{
			MethodInfo m = Find (c.GetType (), method);
			try {
				m?.Invoke (c, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		static MethodInfo Find (Type type, string method)
		{
			if (methods.TryGetValue ((type, method), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != typeof (MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			return methods [(type, method)] = found;
		}
	}
}
