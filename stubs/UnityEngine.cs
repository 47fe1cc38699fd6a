// Stand-in for the Unity engine, which cannot be had here: only the members the game's scripts
// call, and Engine.Frame, a frame loop that runs Awake, Start, Update and coroutines as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		private static int nextID;
		private readonly int instanceID = ++nextID;
		public int GetInstanceID() { return instanceID; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public string name;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// Only attaches the component; Awake waits for the next Engine.Frame, unlike Unity, which
		/// calls Awake from AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Only sets the flag, unlike Unity, where SetActive(true) calls Awake and OnEnable at
		/// once.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		/// <summary>
		/// A plain field that does not follow the parent, so moving a group leaves its children in
		/// place, unlike Unity, where position is in world space and children move with their
		/// parent.
		/// </summary>
		public Vector3 position;

		public Transform parent {
			get { return parentTransform; }
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = Mathf.Sqrt(sqrMagnitude); return m > 1e-5f ? this * (1f / m) : new Vector3(0f, 0f, 0f); } }
		public void Normalize() { this = normalized; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return Mathf.Sqrt((a - b).sqrMagnitude); }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toTarget = target - current;
			float distance = Mathf.Sqrt(toTarget.sqrMagnitude);
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		private float w, x, y, z;

		/// <summary>Rotates about z, then x, then y, by the given degrees.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
		}

		private static Quaternion Axis(float ax, float ay, float az, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion { w = (float)Math.Cos(half), x = ax * s, y = ay * s, z = az * s };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion {
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
			};
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion { x = v.x, y = v.y, z = v.z } * new Quaternion { w = q.w, x = -q.x, y = -q.y, z = -q.z };
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf {
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
	}

	public static class Random {
		private static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	/// <summary>deltaTime is set by the host; Engine.Frame advances timeSinceLevelLoad.</summary>
	public static class Time {
		public static float deltaTime = 0.02f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	/// <summary>Set by the host in place of a real display.</summary>
	public static class Screen {
		public static int width, height;
	}

	public class Camera : Component {
		public float orthographicSize;

		public static Camera main { get { return GameObject.all.Find(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>(); } }

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(
				transform.position.x + (position.x / Screen.width * 2f - 1f) * halfWidth,
				transform.position.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
				transform.position.z + position.z);
		}
	}

	/// <summary>Set by the host or a test in place of a real mouse or touch screen.</summary>
	public static class Input {
		public static readonly bool[] mouseButtons = new bool[3];
		public static Vector3 mousePosition;
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>No sound device: counts what it was asked to play.</summary>
	public class AudioSource : Component {
		public int timesPlayed;
		public void Play() { timesPlayed++; }
	}

	/// <summary>No renderer: only whether it would draw.</summary>
	public class MeshRenderer : Component {
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's part: the frame loop that runs the behaviours of active objects.</summary>
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeTime; public int frame; }
		private static readonly List<Routine> routines = new List<Routine>();
		private static int frameCount;

		/// <summary>Drops every object and coroutine and sets the time back to 0, as a new scene.</summary>
		public static void Reset() {
			GameObject.all.Clear();
			routines.Clear();
			Time.timeSinceLevelLoad = 0f;
		}

		public static void Frame() {
			List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach(MonoBehaviour b in live.Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
			foreach(MonoBehaviour b in live.Where(b => !b.started && b.gameObject.activeInHierarchy)) { b.started = true; Send(b, "Start"); }
			foreach(MonoBehaviour b in live.Where(b => b.gameObject.activeInHierarchy)) { Send(b, "Update"); }
			foreach(Routine r in routines.ToList()) {
				// Coroutines on an inactive object wait here and resume once it is active again,
				// unlike Unity, where deactivating a GameObject stops its coroutines.
				if(r.frame < frameCount && Time.timeSinceLevelLoad >= r.wakeTime && r.owner.gameObject.activeInHierarchy) {
					Step(r);
				}
			}
			frameCount++;
			Time.timeSinceLevelLoad += Time.deltaTime;
		}

		/// <summary>Runs frames for the given number of seconds of game time.</summary>
		public static void Run(float seconds) {
			for(float end = Time.timeSinceLevelLoad + seconds - Time.deltaTime / 2f; Time.timeSinceLevelLoad < end; ) {
				Frame();
			}
		}

		internal static void Step(Routine r) {
			routines.Remove(r);
			try {
				if(!r.body.MoveNext()) {
					return;
				}
			} catch(Exception e) {
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeTime = Time.timeSinceLevelLoad + (wait == null ? 0f : wait.seconds);
			r.frame = frameCount;
			routines.Add(r);
		}

		private static void Send(MonoBehaviour b, string message) {
			for(Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if(method != null) {
					try {
						method.Invoke(b, null);
					} catch(TargetInvocationException e) {
						Debug.Log(e.InnerException);
					}
					return;
				}
			}
		}
	}
}
