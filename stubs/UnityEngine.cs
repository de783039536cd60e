// Stand-in for the Unity engine (Unity 4 API), not Unity: only the members that the scripts in src/
// call, plus Engine, the host's side (example/, tests/) that builds scenes, runs frames and sends
// messages. Nothing is rendered, nothing collides by itself, and physics is velocity and drag only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public override string ToString() { return name; }
	}
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }
	public class Collision { }

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		/// <summary>Like Unity's, a new object stands in the scene at once.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>Awake waits for the scene load, so that the host sets the fields first.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SetActive(bool value) { activeSelf = value; }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag); }
		/// <summary>Calls the method on every script of an active object, with value where it takes one.</summary>
		public void SendMessage(string methodName, object value) {
			if (activeSelf) foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		/// <summary>Calls the method once that much game time has passed.</summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(Tuple.Create(this, methodName, Engine.time + time)); }
	}

	/// <summary>Turns only about the world's vertical, the one axis that src/ turns about: y degrees
	/// clockwise seen from above, forward being +z.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}
		static float Wrap(float degrees) { return (degrees % 360 + 360) % 360; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			position = point + Quaternion.Euler(0, angle, 0) * (position - point);
			eulerAngles = new Vector3(angles.x, angles.y + angle, angles.z);
		}
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float toDegrees = 180 / MathF.PI;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public float drag;
		/// <summary>The force acts for one fixed step.</summary>
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * (Time.fixedDeltaTime / mass); }
	}

	public class AudioSource : Component {
		public bool loop;
		public AudioClip clip;
		public void Play() { Console.WriteLine("audio: play " + clip + (loop ? " (loop)" : "")); }
		public void Stop() { Console.WriteLine("audio: stop " + clip); }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("audio: sound " + clip); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	/// <summary>Holds a turn about the vertical only: src/ makes identity and Euler(0, y, 0).</summary>
	public struct Quaternion {
		float yaw;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { yaw = y }; }
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			float r = q.yaw * MathF.PI / 180, c = MathF.Cos(r), s = MathF.Sin(r);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	/// <summary>A move and a scale, all that the GUI matrices of src/ hold.</summary>
	public struct Matrix4x4 {
		public Vector3 translation, scale;
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { translation = pos, scale = s }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return "(" + x + "," + y + "," + width + "," + height + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color grey { get { return new Color(.5f, .5f, .5f); } }
	}

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle {
		public string name;
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			name = other.name;
			fontSize = other.fontSize;
			font = other.font;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	/// <summary>Keeps what the last OnGUI pass drew; a button takes the host's tap when the tap, in
	/// top-left screen pixels, falls in its rect mapped through matrix, and the first one uses it.</summary>
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static GUISkin skin = new GUISkin();
		public static readonly List<string> drawn = new List<string>();
		public static Vector3? tap;
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture " + image); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("label \"" + text + "\""); }
		public static bool Button(Rect position, string text, GUIStyle style) {
			drawn.Add("button " + style.name + (text.Length == 0 ? "" : " \"" + text + "\"") + " " + position);
			Vector3 t = matrix.translation, s = matrix.scale;
			Rect onScreen = new Rect(t.x + position.x * s.x, t.y + position.y * s.y, position.width * s.x, position.height * s.y);
			if (tap == null || !onScreen.Contains(tap.Value)) return false;
			tap = null;
			return true;
		}
	}

	/// <summary>Keeps its values for the run; missing keys, or keys of another type, read 0, 0 and "".</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T missing) { object v; return values.TryGetValue(key, out v) && v is T ? (T)v : missing; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	/// <summary>The build order is mainMenu = 0, level1 … level20 = 1 … 20. A load takes effect at the
	/// end of the frame.</summary>
	public static class Application {
		internal static int? next;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return loadedLevel == 0 ? "mainMenu" : "level" + loadedLevel; } }
		public static void LoadLevel(int index) { next = index; }
		public static void LoadLevel(string name) { LoadLevel(name == "mainMenu" ? 0 : int.Parse(name.Substring("level".Length))); }
		public static void Quit() { Engine.quit = true; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved }
	public struct Touch { public TouchPhase phase; }

	/// <summary>The host sets the input of one frame; Engine.Frame clears it at the end. The mouse
	/// position has its origin at the bottom left of the screen.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static float mouseX;
		public static KeyCode? keyDown;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : 0; }
	}

	/// <summary>A frame lasts fixedDeltaTime, and FixedUpdate runs once in each.</summary>
	public static class Time {
		public static float fixedDeltaTime = .02f;
		public static float timeScale = 1;
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
	}

	public static class Mathf {
		public static float Floor(float f) { return MathF.Floor(f); }
		public static float Round(float f) { return MathF.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine("log: " + message); }
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	/// <summary>The host's side: the scene's objects, scene loads, frames and messages, sent by name
	/// to public and private methods alike, and never to an inactive object.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Builds scene N's objects and sets their fields.</summary>
		public static Action<int> build;
		public static bool quit;
		internal static float time;
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		public static void Load(int level) {
			objects.Clear();
			invokes.Clear();
			GUI.drawn.Clear();
			Application.loadedLevel = level;
			Console.WriteLine("load: " + Application.loadedLevelName);
			build(level);
			Send("Awake");
		}

		/// <summary>One frame; the host's messages arrive where physics reports, after the fixed step.
		/// A tap gets an event pass of OnGUI before the pass that draws.</summary>
		public static void Frame(Action messages = null) {
			foreach (MonoBehaviour b in Scripts().Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start", null);
			}
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				foreach (Rigidbody r in objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null)) {
					r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
					r.velocity = r.velocity * Math.Max(0, 1 - r.drag * Time.deltaTime);
				}
			}
			if (messages != null) messages();
			time += Time.deltaTime;
			foreach (var due in invokes.Where(i => i.Item3 <= time).ToList()) {
				invokes.Remove(due);
				Call(due.Item1, due.Item2, null);
			}
			Send("Update");
			if (GUI.tap != null) Send("OnGUI");
			GUI.tap = null;
			GUI.drawn.Clear();
			Send("OnGUI");
			Input.mouseButton = false;
			Input.mouseX = 0;
			Input.keyDown = null;
			Input.touches = new Touch[0];
			if (Application.next != null) {
				int level = Application.next.Value;
				Application.next = null;
				Load(level);
			}
		}

		static List<MonoBehaviour> Scripts() { return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
		static void Send(string message) { foreach (MonoBehaviour b in Scripts()) Call(b, message, null); }
		internal static void Call(MonoBehaviour b, string message, object value) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
