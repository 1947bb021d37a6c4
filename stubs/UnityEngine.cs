//stand-in for the Unity engine: only the members that the scripts call, and the frame loop that calls their messages.
//it draws nothing: Engine.Show prints the screen as text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		//a destroyed object equals null and is false
		static bool Alive (Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return Alive (a) ? (object)a == b : !Alive (b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive (o); }

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Live ().OfType<T> ().FirstOrDefault (c => c);
		}

		/// <summary>
		/// This destroys at once, unlike Unity, which destroys at the end of the current frame.
		/// </summary>
		public static void Destroy (Object obj) {
			//a destroyed object takes its components with it and leaves the scene
			obj.destroyed = true;
			if (obj is GameObject g) {
				g.components.ForEach (c => c.destroyed = true);
				Engine.scene.Remove (g);
			}
		}

		public static void DestroyImmediate (Object obj) { Destroy (obj); }

		/// <summary>
		/// Only a GameObject can be passed here, and a component throws; Unity also accepts a
		/// component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) { ((GameObject)obj).kept = true; }

		//an active copy in the scene, with each component's fields copied
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (from.name) { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in from.components.Skip (1)) {
				copy.Add ((Component)c.MemberwiseClone ());
			}
			return original is GameObject ? copy : copy.components[from.components.IndexOf ((Component)original)];
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			Engine.scene.Add (this);
			AddComponent<Transform> ();
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public T AddComponent<T> () where T : Component, new() { return (T)Add (new T ()); }

		//awake and enable a component of an active object in the scene
		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (Engine.scene.Contains (this) && Engine.Send (c, "Awake") && c) {
				Engine.Send (c, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>
		/// OnDisable is never sent here, unlike Unity, which sends it on deactivation.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was && Engine.scene.Contains (this)) {
				components.ToList ().ForEach (c => Engine.Send (c, "OnEnable"));
			}
		}

		/// <summary>
		/// This sends only to this object's components; Unity also sends to each parent.
		/// </summary>
		public void SendMessageUpwards (string methodName, object value) {
			components.ToList ().ForEach (c => Engine.Send (c, methodName, value));
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public void Translate (Vector3 translation) { position = position + translation; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public override string ToString () { return "(" + x.ToString ("0") + ", " + y.ToString ("0") + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion { }

	//gui rects count y from the top, the screen's from the bottom
	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString () { return new Vector2 (x, y) + " size " + new Vector2 (width, height); }
	}

	public static class Mathf {
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }
	}

	public static class Random {
		internal static System.Random rng = new System.Random ();
		public static int Range (int min, int max) { return rng.Next (min, max); }
	}

	//a frame is 1/60 s of game time, and of real time whatever the time scale
	public static class Time {
		public static float deltaTime, timeScale = 1, realtimeSinceStartup;
	}

	//ints kept in a plain file, so they outlast the run
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () {
			if (!File.Exists (file)) {
				return new Dictionary<string, int> ();
			}
			return File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]));
		}

		public static int GetInt (string key, int defaultValue) {
			return Read ().TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> all = Read ();
			all[key] = value;
			File.WriteAllLines (file, all.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) { System.Console.WriteLine (message); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Play only sets the flag, and isPlaying never turns false by itself, unlike Unity's
		/// read-only property.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	//placed at its transform's viewport position
	public class GUIText : Component {
		public string text;
		public int fontSize;
	}

	public class GUIStyle {
		public string name;
	}

	public class GUIContent {
		public static GUIContent none = new GUIContent ();
	}

	public static class GUI {
		//true when this frame's click is in the rect and no button before took it
		public static bool Button (Rect position, GUIContent content, GUIStyle style) {
			Engine.buttons.Add ("button " + style.name + " at " + new Rect (position.x, Screen.height - position.y - position.height, position.width, position.height));
			if (Engine.tap == null || Engine.clickUsed || !position.Contains (new Vector2 (Engine.tap.Value.x, Screen.height - Engine.tap.Value.y))) {
				return false;
			}
			Engine.clickUsed = true;
			return true;
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Application {
		//the level loads at the end of the frame
		public static void LoadLevel (int index) { Engine.pending = index; }
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount { get { return Engine.tap == null ? 0 : 1; } }
		public static Touch GetTouch (int index) { return new Touch { position = Engine.tap.Value, phase = TouchPhase.Began }; }
	}

	//a box of the size that the scene sets, around its transform's position
	public class Collider2D : Component {
		public Vector2 size = new Vector2 (1, 1);

		internal bool Overlaps (Vector3 p, Vector2 s) {
			Vector3 c = transform.position;
			return System.Math.Abs (p.x - c.x) <= (size.x + s.x) / 2 && System.Math.Abs (p.y - c.y) <= (size.y + s.y) / 2;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		//the newest collider that holds the point
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			return new RaycastHit2D { collider = Engine.Live ().OfType<Collider2D> ().LastOrDefault (c => c.Overlaps (origin, Vector2.zero)) };
		}
	}

	//orthographic, at its transform's position
	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>
		/// This is the first live camera, where Unity takes the one tagged MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera> (); } }

		public Vector3 ViewportToWorldPoint (Vector3 v) {
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3 (transform.position.x + (v.x * 2 - 1) * w, transform.position.y + (v.y * 2 - 1) * h, v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return ViewportToWorldPoint (new Vector3 (p.x / Screen.width, p.y / Screen.height, p.z));
		}

		internal Vector2 WorldToScreenPoint (Vector3 p) {
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector2 (((p.x - transform.position.x) / w + 1) / 2 * Screen.width, ((p.y - transform.position.y) / h + 1) / 2 * Screen.height);
		}
	}

	//the player's part: the scene, the frame loop and the screen
	public static class Engine {
		//the levels, filled in by the start
		public static System.Action[] levels;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<string> buttons = new List<string> ();
		internal static Vector2? tap;
		internal static bool clickUsed;
		internal static int pending = -1;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();

		//the components of the active objects in the scene
		internal static List<Component> Live () {
			return scene.Where (o => o.activeSelf).SelectMany (o => o.components).ToList ();
		}

		//call a message by name on a live component of an active object
		internal static bool Send (Component c, string message, params object[] args) {
			if (!c || !c.gameObject.activeSelf) {
				return false;
			}
			MethodInfo m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (c, m.GetParameters ().Length == 0 ? null : args);
			return true;
		}

		//a prefab is an object in no scene: it runs nothing and outlives loads
		public static GameObject Prefab (GameObject obj) {
			scene.Remove (obj);
			return obj;
		}

		//clear everything, load a level, as a new run does, and start it
		public static void Start (int level) {
			scene.ToList ().ForEach (Object.Destroy);
			touching.Clear ();
			Time.timeScale = 1;
			AudioListener.pause = false;
			Random.rng = new System.Random (0);
			pending = level;
			Frame (null);
			Frame (null);
		}

		public static void Tap (float x, float y) { Frame (new Vector2 (x, y)); }

		public static void Wait (float seconds) {
			for (int i = 0; i < seconds * 60; i++) {
				Frame (null);
			}
		}

		//one frame, with a tap at a screen point or none
		public static void Frame (Vector2? point) {
			Time.deltaTime = Time.timeScale / 60;
			Time.realtimeSinceStartup += 1 / 60f;
			tap = point;
			clickUsed = false;
			//start what has not started, then physics, the click on the collider under a tap and the updates
			Live ().ForEach (c => c.started = c.started || Send (c, "Start"));
			Triggers ();
			if (point != null && Camera.main) {
				Collider2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (point.Value), Vector2.zero).collider;
				hit?.gameObject.components.ToList ().ForEach (c => Send (c, "OnMouseDown"));
			}
			Live ().ForEach (c => Send (c, "Update"));
			buttons.Clear ();
			Live ().ForEach (c => Send (c, "OnGUI"));
			//load a level at the end of the frame, keeping only what asked to be kept
			if (pending >= 0) {
				System.Console.WriteLine ("level " + pending);
				scene.Where (o => !o.kept).ToList ().ForEach (Object.Destroy);
				int level = pending;
				pending = -1;
				buttons.Clear ();
				levels[level] ();
			}
		}

		//both colliders of each pair that starts to overlap are told of the other
		static void Triggers () {
			List<Collider2D> colliders = Live ().OfType<Collider2D> ().ToList ();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)> ();
			List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)> ();
			foreach (Collider2D a in colliders) {
				foreach (Collider2D b in colliders) {
					// Any two overlapping colliders trigger here; Unity needs a trigger flag and a
					// Rigidbody2D, and also sends exits.
					if (a != b && a.Overlaps (b.transform.position, b.size) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						entered.Add ((a, b));
					}
				}
			}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in entered) {
				if (b && b.gameObject.activeSelf) {
					a.gameObject.components.ToList ().ForEach (c => Send (c, "OnTriggerEnter2D", b));
				}
			}
		}

		//print each active object's sprite or text with its screen position, the buttons of the last frame and the clips that play
		public static void Show () {
			Camera camera = Camera.main;
			foreach (GameObject o in scene.Where (o => o.activeSelf)) {
				SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
				GUIText text = o.GetComponent<GUIText> ();
				AudioSource source = o.GetComponent<AudioSource> ();
				Vector3 p = o.transform.position;
				if (sprite != null && sprite.sprite != null) {
					System.Console.WriteLine (sprite.sprite.name + " at " + camera.WorldToScreenPoint (p));
				}
				if (text != null && !string.IsNullOrEmpty (text.text)) {
					System.Console.WriteLine ("\"" + string.Join (" / ", text.text.Split ('\n').Where (l => l != "")) + "\" at " + new Vector2 (p.x * Screen.width, p.y * Screen.height));
				}
				if (source != null && source.isPlaying) {
					System.Console.WriteLine ("sound " + source.clip.name + (AudioListener.pause ? " (muted)" : ""));
				}
			}
			buttons.ForEach (System.Console.WriteLine);
		}
	}
}
