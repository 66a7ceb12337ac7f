// Stand-in for the Unity engine (UnityEngine, Unity 4 API): only the members that the game's scripts
// call, each doing the work that the scripts rely on. There is no renderer, no physics and no sound
// device: drawing does nothing, triggers come from the host and a playing source is only a state.
// The host side that Unity's player would be (scenes, frames, input) is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	string objectName;
	internal bool destroyed;

	public virtual string name { get { return objectName; } set { objectName = value; } }

	internal virtual bool alive { get { return !destroyed; } }

	static bool Alive (Object o) {
		return !ReferenceEquals (o, null) && o.alive;
	}

	// A destroyed or missing object tests false and equals null.
	public static implicit operator bool (Object o) { return Alive (o); }
	public static bool operator == (Object a, Object b) {
		if (!Alive (a) || !Alive (b)) {
			return !Alive (a) && !Alive (b);
		}
		return ReferenceEquals (a, b);
	}
	public static bool operator != (Object a, Object b) { return !(a == b); }
	public override bool Equals (object o) { return ReferenceEquals (this, o); }
	public override int GetHashCode () { return base.GetHashCode (); }
	public override string ToString () { return name; }

	public static void Destroy (Object obj) { Engine.Destroy (obj, 0); }
	public static void Destroy (Object obj, float t) { Engine.Destroy (obj, t); }

	public static Object Instantiate (Object original) {
		// Casts to GameObject, so passing a component throws here, unlike Unity, whose Instantiate
		// copies any Object.
		return Engine.Instantiate ((GameObject)original);
	}

	public static T[] FindObjectsOfType<T> () where T : Object {
		return Engine.Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
	}
}

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component> ();
	bool active = true;
	public string tag = "Untagged";
	public readonly Transform transform;

	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform> ();
		Engine.Objects.Add (this);
	}

	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy {
		get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}
	/// <summary>
	/// Only sets the flag; unlike Unity, it calls no OnEnable or OnDisable.
	/// </summary>
	public void SetActive (bool value) { active = value; }

	public T AddComponent<T> () where T : Component, new () {
		T component = new T ();
		component.gameObject = this;
		components.Add (component);
		return component;
	}

	public T GetComponent<T> () where T : Component {
		return components.OfType<T> ().FirstOrDefault ();
	}
	public T GetComponentInChildren<T> () where T : Component {
		return GetComponentsInChildren<T> ().FirstOrDefault ();
	}
	// Like Unity's, these see active objects only.
	public T[] GetComponentsInChildren<T> () where T : Component {
		if (!activeInHierarchy) {
			return new T[0];
		}
		return components.OfType<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
	}

	public static GameObject FindGameObjectWithTag (string tag) {
		return FindGameObjectsWithTag (tag).FirstOrDefault ();
	}
	public static GameObject[] FindGameObjectsWithTag (string tag) {
		return Engine.Objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
	}

	public void SendMessage (string methodName) { Engine.Send (this, methodName, new object[0], true); }
	public void SendMessage (string methodName, object value) { Engine.Send (this, methodName, new object[] { value }, true); }

	public Animation animation { get { return GetComponent<Animation> (); } }
	public Renderer renderer { get { return GetComponent<Renderer> (); } }
	public GUIText guiText { get { return GetComponent<GUIText> (); } }
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	internal override bool alive { get { return !destroyed && gameObject.alive; } }

	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	public AudioSource audio { get { return GetComponent<AudioSource> (); } }
	public Collider collider { get { return GetComponent<Collider> (); } }

	internal Component Copy () { return (Component)MemberwiseClone (); }
}

public class Behaviour : Component {
	public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;

	public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }
}

public class Transform : Component {
	public Vector3 position;
	internal Vector3 forward = Vector3.forward;
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform> ();

	public Transform parent {
		get { return parentTransform; }
		set {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add (this);
			}
		}
	}

	public Vector3 TransformDirection (Vector3 direction) {
		Vector3 right = Vector3.Cross (new Vector3 (0, 1, 0), forward).normalized;
		Vector3 up = Vector3.Cross (forward, right);
		return right * direction.x + up * direction.y + forward * direction.z;
	}

	public void LookAt (Vector3 worldPosition) {
		Vector3 toward = worldPosition - position;
		if (toward.magnitude > 0) {
			forward = toward.normalized;
		}
	}
}

public class Collider : Component {
}

// Moves without collision.
public class CharacterController : Collider {
	public void Move (Vector3 motion) { transform.position = transform.position + motion; }
}

public class AudioClip : Object {
	/// <summary>
	/// Fixed at 1 s for every clip, unlike Unity, where the length comes from the audio data.
	/// </summary>
	public float length = 1;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public float volume = 1;
	bool playing;

	public bool isPlaying { get { return playing && enabled; } }
	public void Play () { playing = enabled; }
	public void Stop () { playing = false; }

	// Plays on a short-lived object of its own, gone when the clip ends.
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
		GameObject oneShot = new GameObject ("One shot audio");
		oneShot.transform.position = position;
		AudioSource source = oneShot.AddComponent<AudioSource> ();
		source.clip = clip;
		source.Play ();
		Object.Destroy (oneShot, clip.length);
	}
}

public class Animation : Behaviour {
	string playing;

	public void CrossFade (string animation) { playing = animation; }
	/// <summary>
	/// A crossfaded name stays playing until another name is crossfaded, so nothing ends on its own
	/// as a Unity clip does.
	/// </summary>
	public bool IsPlaying (string animation) { return playing == animation; }
}

public class Renderer : Component {
	public Material material;
}

public class GUIText : Behaviour {
	public string text = "";
}

public class Material : Object {
}

public class Texture : Object {
	public int width, height;
}

public class Texture2D : Texture {
	public Texture2D (int width, int height) {
		this.width = width;
		this.height = height;
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
	public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
	public Vector3 normalized { get { return this * (1 / magnitude); } }

	public static Vector3 Cross (Vector3 a, Vector3 b) {
		return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public struct Color {
	public float r, g, b, a;

	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color clear { get { return new Color (0, 0, 0, 0); } }
	public static Color red { get { return new Color (1, 0, 0, 1); } }

	// The factor is clamped to 0..1.
	public static Color Lerp (Color from, Color to, float t) {
		t = Math.Clamp (t, 0, 1);
		return new Color (from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
	}

	public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
}

public struct Rect {
	public float x, y, width, height;

	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	internal bool Contains (Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public override string ToString () {
		return string.Format ("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
	}
}

// Scaled time: while timeScale is 0 it stands still.
public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1;
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

// Kept in memory; a missing key reads 0 or "".
public static class PlayerPrefs {
	internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

	public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int ? (int)v : 0; }
	public static void SetInt (string key, int value) { values [key] = value; }
	public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string ? (string)v : ""; }
	public static void SetString (string key, string value) { values [key] = value; }
}

public enum KeyCode {
	Escape = 27
}

public static class Input {
	public static bool GetKey (KeyCode key) { return Engine.keys.Contains (key); }
	public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
}

public static class Debug {
	public static void Log (object message) { Engine.Log.Add (Convert.ToString (message)); }
}

public static class Application {
	public static int loadedLevel { get; internal set; }

	public static void LoadLevel (string name) { Engine.pendingLevel = name; }
	public static void LoadLevel (int index) { LoadLevel (Engine.Levels [index]); }
	/// <summary>
	/// Returns nothing and loads like LoadLevel, unlike Unity, which returns an AsyncOperation.
	/// </summary>
	public static void LoadLevelAsync (string name) { LoadLevel (name); }
	public static void Quit () { Engine.QuitCalled = true; }
	public static void OpenURL (string url) { Engine.OpenedURL = url; }
}

public static class RenderSettings {
	public static Material skybox;
}

// No renderer: DrawTexture draws nothing. A button is true in the frame that the player clicks
// inside its rect.
public static class GUI {
	public static int depth;
	public static Color color;
	public static Color backgroundColor;

	public static void DrawTexture (Rect position, Texture image) {
	}

	/// <summary>
	/// The text is ignored because nothing is drawn; Unity draws it as the button's label.
	/// </summary>
	public static bool Button (Rect position, string text) {
		return Engine.click.HasValue && position.Contains (Engine.click.Value);
	}
}

}
