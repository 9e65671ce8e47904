// A plain stand-in for the Unity engine, which can't be had here: only the members that src/
// calls, plus what the engine's own side needs to drive them (creating objects, sending
// messages, handing in input). No rendering, no physics, no sound device.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static T Instantiate<T>(T original) where T : Object {
			Transform t = Owner(original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		// A copy of the original's GameObject with copies of its components, at the root.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			// Only the object's own components are cloned, not its children, and the copy is
			// always active because the GameObject constructor makes it so, whereas Unity copies
			// the whole hierarchy and keeps the clone of an inactive original inactive.
			GameObject g = Owner(original), c = new GameObject(g.name + "(Clone)");
			c.tag = g.tag;
			foreach (Component k in g.components)
				if (!(k is Transform))
					c.Attach((Component)k.MemberwiseClone());
			c.transform.position = position;
			c.transform.rotation = rotation;
			if (original is GameObject)
				return (T)(Object)c;
			return (T)(Object)c.components.Find(k => k.GetType() == original.GetType());
		}

		static GameObject Owner(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		/// <summary>
		/// Destruction here is immediate, while Unity defers it to the end of the current frame.
		/// </summary>
		public static void Destroy(Object o) {
			GameObject g = o as GameObject;
			o.destroyed = true;
			if (g == null) {
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			GameObject.live.Remove(g);
			foreach (Component k in g.components)
				k.destroyed = true;
			foreach (Transform t in g.transform.children.ToArray())
				Destroy(t.gameObject);
		}

		// The live objects of active GameObjects and their components.
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> l = new List<T>();
			// Only activeSelf is checked, so a child of an inactive parent is still returned here,
			// unlike Unity, which skips objects inactive in the hierarchy.
			foreach (GameObject g in GameObject.live.FindAll(g => g.activeSelf)) {
				if (g is T) l.Add(g as T);
				foreach (Component k in g.components)
					if (k is T) l.Add(k as T);
			}
			return l.ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			live.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Unity runs Awake as soon as a component is added to an active object; this stub calls
		/// nothing, which is why Program sends Awake itself each frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component k) {
			k.gameObject = this;
			components.Add(k);
			return k;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(k => k is T); }

		public static GameObject Find(string name) { return live.Find(g => g.name == name && g.activeSelf); }

		// Calls the method of that name, of any visibility, on each MonoBehaviour of an active object.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component k in components.ToArray()) {
				if (!(k is MonoBehaviour) || !this || !activeSelf || !k)
					continue;
				// A name with no matching method is skipped silently, whereas Unity's default
				// SendMessage reports an error when nothing receives it.
				MethodInfo m = k.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null)
					m.Invoke(k, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// This object's and its children's, depth first in child order.
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> l = new List<T>(gameObject.components.FindAll(k => k is T).ConvertAll(k => (T)k));
			foreach (Transform c in transform.children)
				l.AddRange(c.GetComponentsInChildren<T>());
			return l.ToArray();
		}
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }
	public class Collider : Component { }
	public class Texture : Object { }
	public class Material : Object { public Color color; }
	public class Renderer : Component { public Material material = new Material(); }
	public class GUIText : Behaviour { public string text = ""; public int fontSize; }
	public class GUITexture : Behaviour { public Rect pixelInset; }
	public class Camera : Behaviour { public float depth; }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class Animation : Behaviour {
		string playing;
		public void Play(string name) { playing = name; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Transform : Component {
		Transform par;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return par; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (par != null) par.children.Remove(this);
				par = value;
				if (par != null) par.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return par == null ? localPosition : par.position + par.rotation * localPosition; }
			set { localPosition = par == null ? value : Quaternion.Inverse(par.rotation) * (value - par.position); }
		}

		public Quaternion rotation {
			get { return par == null ? localRotation : par.rotation * localRotation; }
			set { localRotation = par == null ? value : Quaternion.Inverse(par.rotation) * value; }
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public void Translate(Vector3 translation) { position += rotation * translation; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static float Distance(Vector2 a, Vector2 b) { return Vector3.Distance(a, b); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// In degrees, 0 to 180.
		public static float Angle(Vector3 from, Vector3 to) {
			double c = Dot(from, to) / (from.magnitude * to.magnitude);
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, c))) * 180 / Math.PI);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static Quaternion Turn(double radians, float ax, float ay) {
			float s = (float)Math.Sin(radians / 2);
			return new Quaternion(ax * s, ay * s, 0, (float)Math.Cos(radians / 2));
		}

		// Turns about y, then tilts about x, so that +z points along forward and +y stays up.
		public static Quaternion LookRotation(Vector3 forward) {
			double yaw = Math.Atan2(forward.x, forward.z), pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
			return Turn(yaw, 0, 1) * Turn(pitch, 1, 0);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen {
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	public struct Touch {
		public Vector2 position;
		public int fingerId;
	}

	public enum KeyCode { None, Escape }

	// The engine's side sets this frame's input; GUI coordinates run down from the top.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;
		public static int mouseButtonDown = -1;
		public static Vector3 mousePosition;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetMouseButtonDown(int button) { return button == mouseButtonDown; }
	}

	public static class GUI {
		public static Color backgroundColor;
		public static bool Button(Rect position, Texture image) {
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Time {
		public static float timeScale = 1, unscaledDeltaTime = 0.02f;
		/// <summary>
		/// The frame length is a fixed, settable value here rather than measured as in Unity.
		/// </summary>
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	public static class Debug {
		public static void Log(object message) { System.Diagnostics.Debug.WriteLine(message); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process and are never written to disk, unlike Unity.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// Loading a level destroys the scene's objects, as the engine does; the engine's side then
	// builds the level asked for.
	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		/// <summary>
		/// Unity loads the new scene later and sets both index and name; here the current objects
		/// are destroyed at once, nothing is built, and each overload sets only its own field.
		/// </summary>
		public static void LoadLevel(int index) { loadedLevel = index; loadedLevelName = null; Clear(); }
		public static void LoadLevel(string name) { loadedLevelName = name; Clear(); }
		static void Clear() { foreach (GameObject g in GameObject.live.ToArray()) Object.Destroy(g); }
	}
}
