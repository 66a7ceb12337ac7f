// Stand-in for the host side of the Unity engine, what Unity's player does around the scripts: it
// holds the scene, builds the scene that a level load names (through Builder, which the example
// gives), runs frames (Awake, then Start before the first Update, Update, coroutines, OnGUI, then
// the frame's destroys and level load), and takes the player's keys, clicks and the physics
// triggers and animation events that a real engine would raise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

public static class Engine {
	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public float resumeAt;
		public int frame;
	}

	const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	// The build settings' scene list, which Application.LoadLevel(index) and loadedLevel use.
	public static string[] Levels = new string[0];
	public static Action<string> Builder;
	public static string Level { get; private set; }
	public static readonly List<string> Log = new List<string> ();
	public static bool QuitCalled;
	public static string OpenedURL;

	internal static readonly List<GameObject> Objects = new List<GameObject> ();
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
	internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
	internal static Vector2? click;
	internal static string pendingLevel;
	static readonly List<Routine> routines = new List<Routine> ();
	static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>> ();
	static int frame;

	// A fresh start of the game: nothing saved, no scene, time at 0.
	public static void Reset () {
		Clear ();
		PlayerPrefs.values.Clear ();
		Log.Clear ();
		keys.Clear ();
		keysDown.Clear ();
		click = null;
		pendingLevel = null;
		Time.time = 0;
		Time.timeScale = 1;
		RenderSettings.skybox = null;
		QuitCalled = false;
		OpenedURL = null;
	}

	// Ends the scene and builds the named one; its scripts wake in the next frame.
	public static void Load (string level) {
		Clear ();
		Level = level;
		Application.loadedLevel = Array.IndexOf (Levels, level);
		Builder (level);
	}

	static void Clear () {
		foreach (GameObject o in Objects) {
			o.destroyed = true;
		}
		Objects.Clear ();
		routines.Clear ();
		doomed.Clear ();
	}

	// Takes an object out of the scene, as a prefab: only its copies run.
	public static GameObject Prefab (GameObject original) {
		Objects.Remove (original);
		foreach (Transform child in original.transform.children) {
			Prefab (child.gameObject);
		}
		return original;
	}

	public static void Hold (KeyCode key, bool held) {
		if (held) {
			if (keys.Add (key)) {
				keysDown.Add (key);
			}
		} else {
			keys.Remove (key);
		}
	}

	// A click at a screen point, seen by the GUI in the next frame.
	public static void Click (float x, float y) { click = new Vector2 (x, y); }

	// Two colliders meet (enter) or part: each side's scripts get the trigger message.
	public static void Touch (Collider a, Collider b, bool enter) {
		string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
		Send (a.gameObject, message, new object[] { b }, false);
		Send (b.gameObject, message, new object[] { a }, false);
	}

	public static void Run (float seconds, float step = 0.02f) {
		for (float t = 0; t < seconds - step / 2; t += step) {
			Frame (step);
		}
	}

	public static void Frame (float seconds = 0.02f) {
		frame++;
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		Behaviours ("Awake");
		Behaviours ("Start");
		Behaviours ("Update");
		foreach (Routine r in routines.ToArray ()) {
			if (!r.owner) {
				routines.Remove (r);
			} else if (r.frame < frame && Time.time >= r.resumeAt) {
				Step (r);
			}
		}
		Behaviours ("OnGUI");
		click = null;
		keysDown.Clear ();
		foreach (KeyValuePair<Object, float> d in doomed.ToArray ()) {
			if (Time.time >= d.Value) {
				doomed.Remove (d);
				Kill (d.Key);
			}
		}
		if (pendingLevel != null) {
			string level = pendingLevel;
			pendingLevel = null;
			Load (level);
		}
	}

	static void Behaviours (string message) {
		foreach (GameObject o in Objects.ToArray ()) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!o.activeInHierarchy || o.destroyed) {
					break;
				}
				if (message == "Awake") {
					if (b.awoken) {
						continue;
					}
					b.awoken = true;
				} else if (!b.awoken || !b.enabled) {
					continue;
				} else if (message == "Start") {
					if (b.started) {
						continue;
					}
					b.started = true;
				} else if (!b.started) {
					continue;
				}
				Call (b, message, new object[0]);
			}
		}
	}

	// Calls the method of that name, any access, with the value where it takes one.
	static bool Call (MonoBehaviour b, string method, object[] args) {
		MethodInfo m = b.GetType ().GetMethods (AnyMethod).FirstOrDefault (x => x.Name == method && x.GetParameters ().Length <= args.Length);
		if (m == null) {
			return false;
		}
		try {
			m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		}
		return true;
	}

	internal static void Send (GameObject o, string method, object[] args, bool requireReceiver) {
		bool received = false;
		foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToArray ()) {
			received |= Call (b, method, args);
		}
		if (!received && requireReceiver) {
			Debug.Log ("SendMessage " + method + " has no receiver!");
		}
	}

	// Runs to the first yield at once; WaitForSeconds resumes in scaled time, anything else in the
	// next frame.
	internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
		Routine r = new Routine { owner = owner, body = body };
		routines.Add (r);
		Step (r);
	}

	static void Step (Routine r) {
		r.frame = frame;
		if (!r.body.MoveNext ()) {
			routines.Remove (r);
			return;
		}
		WaitForSeconds wait = r.body.Current as WaitForSeconds;
		r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
	}

	internal static void Destroy (Object obj, float delay) {
		if (obj) {
			doomed.Add (new KeyValuePair<Object, float> (obj, Time.time + delay));
		}
	}

	static void Kill (Object obj) {
		Component component = obj as Component;
		if (!ReferenceEquals (component, null)) {
			component.gameObject.components.Remove (component);
			component.destroyed = true;
			return;
		}
		GameObject o = (GameObject)obj;
		if (o.destroyed) {
			return;
		}
		foreach (Transform child in o.transform.children.ToArray ()) {
			Kill (child.gameObject);
		}
		o.transform.parent = null;
		o.destroyed = true;
		Objects.Remove (o);
	}

	// Copies the object with its children, components and fields; references into the original
	// point into the copy. Its scripts wake at once.
	internal static GameObject Instantiate (GameObject original) {
		Dictionary<Object, Object> map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
		GameObject copy = Copy (original, null, map);
		copy.name = original.name + "(Clone)";
		foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour> ()) {
			for (Type t = b.GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (AnyMethod | BindingFlags.DeclaredOnly)) {
					Object value = f.GetValue (b) as Object;
					if (!ReferenceEquals (value, null) && map.ContainsKey (value)) {
						f.SetValue (b, map [value]);
					}
				}
			}
		}
		foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour> ()) {
			b.awoken = true;
			Call (b, "Awake", new object[0]);
		}
		return copy;
	}

	static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map) {
		GameObject copy = new GameObject (original.name);
		copy.tag = original.tag;
		copy.SetActive (original.activeSelf);
		copy.transform.position = original.transform.position;
		copy.transform.forward = original.transform.forward;
		copy.transform.parent = parent;
		map [original] = copy;
		map [original.transform] = copy.transform;
		foreach (Component c in original.components.Where (c => !(c is Transform))) {
			Component d = c.Copy ();
			d.gameObject = copy;
			MonoBehaviour b = d as MonoBehaviour;
			if (b != null) {
				b.awoken = b.started = false;
			}
			copy.components.Add (d);
			map [c] = d;
		}
		foreach (Transform child in original.transform.children) {
			Copy (child.gameObject, copy.transform, map);
		}
		return copy;
	}
}

}
