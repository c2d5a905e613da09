// Stand-in for the Unity 4 engine, written for this project (not Unity's code): objects, components,
// messages, coroutines, time and scenes by build index, as the game's scripts call them. Engine is the
// part the example host drives: it builds scenes and runs frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		internal Object Copy () { return (Object)MemberwiseClone(); }

		public static void Destroy (Object o) { Engine.doomed.Add(o); }
		/// <summary>
		/// A component passed here throws InvalidCastException, unlike Unity, which keeps that
		/// component's object across loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }

		public static Object[] FindObjectsOfType (Type type) {
			Component[] found = Engine.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var typed = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return typed;
		}
		public static T[] FindObjectsOfType<T> () where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

		/// <summary>
		/// Only a GameObject can be copied here, and the copy is always made active. Unity also
		/// accepts a component and keeps the original's active state.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject g = ((GameObject)original).Clone(null);
			g.active = true;
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Wake(g);
			return g;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.building) Engine.Wake(this);
			return c;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find (string name) { return Engine.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }

		internal GameObject Clone (Transform parent) {
			var g = new GameObject(parent ? name : name + "(Clone)") { tag = tag, active = active };
			g.transform.parent = parent;
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			foreach (Component c in components.Skip(1)) {
				// A shallow copy: arrays and references stay shared with the original. Unity
				// instead copies serialized fields and points references within the copied object
				// at the copy.
				var copy = (Component)c.Copy();
				copy.gameObject = g;
				g.components.Add(copy);
			}
			foreach (Transform child in transform.children) child.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		// Like Unity, a new parent keeps the world position and rotation.
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (up) up.children.Remove(this);
				up = value;
				if (up) up.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			get { return up ? up.position + up.rotation * localPosition : localPosition; }
			set { localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value; }
		}
		public Quaternion rotation {
			get { return up ? up.rotation * localRotation : localRotation; }
			set { localRotation = up ? Quaternion.Inverse(up.rotation) * value : value; }
		}
		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			rotation = Quaternion.Euler(-(float)Math.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Step(this, routine); }
	}

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}

	public class AsyncOperation {
		internal int level;
		public bool isDone, allowSceneActivation = true;
		public float progress = 0.9f;
	}

	public static class Time {
		public static float time, realtimeSinceStartup, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public static class Application {
		public static int loadedLevel;
		// Set by Quit: the host stops.
		public static bool isQuitting;

		public static void LoadLevel (int level) { Engine.pending = level; }
		public static AsyncOperation LoadLevelAsync (int level) {
			var load = new AsyncOperation { level = level };
			Engine.loads.Add(load);
			return load;
		}
		public static void Quit () { isQuitting = true; }
		/// <summary>
		/// Only prints the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogException (Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static bool building;
		internal static int pending = -1;
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static Action<int> buildScene;

		// Clears the engine and loads scene 0; build makes the objects of the scene with the given build index.
		public static void Start (Action<int> build) {
			objects.ForEach(Kill);
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			pending = -1;
			Time.timeScale = 1;
			Input.acceleration = new Vector3();
			Application.isQuitting = false;
			buildScene = build;
			Load(0);
		}

		internal static IEnumerable<GameObject> Live () { return objects.Where(g => g && g.activeInHierarchy); }

		static void Load (int level) {
			objects.Where(g => !g.kept).ToList().ForEach(Kill);
			objects.RemoveAll(g => g.destroyed);
			loads.Clear();
			Application.loadedLevel = level;
			building = true;
			buildScene(level);
			building = false;
			foreach (GameObject g in objects.ToArray()) Wake(g);
			Begin();
		}

		static void Kill (Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				g.components.ForEach(c => c.destroyed = true);
				g.transform.children.ForEach(t => Kill(t.gameObject));
			}
		}

		internal static void Wake (GameObject g) {
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray()) {
				if (c.awoken) continue;
				c.awoken = true;
				var sound = c as AudioSource;
				if (sound && sound.playOnAwake && sound.clip) sound.Play();
				if (c is MonoBehaviour b) Send(b, "Awake");
			}
			foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
		}

		// Calls the behaviour's method of that name, public or private, if it has one; an exception is logged.
		internal static void Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), message), out m))
				methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null) m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		internal static void Step (MonoBehaviour b, IEnumerator routine) {
			try {
				if (routine.MoveNext()) routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(b, routine));
			} catch (Exception e) {
				Debug.LogException(e);
			}
		}

		static bool Ready (object wait) {
			var seconds = wait as WaitForSeconds;
			var load = wait as AsyncOperation;
			return seconds != null ? Time.time >= seconds.until : load == null || load.isDone;
		}

		// Starts what has not started yet: at the end of a load, so that commands find a started scene, and in each frame.
		static MonoBehaviour[] Begin () {
			MonoBehaviour[] live = Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.awoken).ToArray();
			foreach (MonoBehaviour b in live) {
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			return live;
		}

		public static void Frame () {
			Time.realtimeSinceStartup += 0.02f;
			Time.time += 0.02f * Time.timeScale;
			MonoBehaviour[] live = Begin();
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour b in live) Send(b, "FixedUpdate");
				foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>()) body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
			foreach (MonoBehaviour b in live) Send(b, "Update");
			var waiting = routines;
			routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
			foreach (var r in waiting) {
				if (!r.Key) continue;
				if (Ready(r.Value.Current)) Step(r.Key, r.Value);
				else routines.Add(r);
			}
			foreach (MonoBehaviour b in live) Send(b, "LateUpdate");
			foreach (MonoBehaviour b in live) Send(b, "OnGUI");
			Input.pointerWasDown = Input.pointerDown;
			Input.keysWereDown = new HashSet<KeyCode>(Input.keys);
			foreach (AsyncOperation load in loads.Where(l => l.allowSceneActivation)) {
				load.isDone = true;
				load.progress = 1;
				pending = load.level;
			}
			if (pending >= 0) {
				int level = pending;
				pending = -1;
				Load(level);
			}
			doomed.ForEach(Kill);
			doomed.Clear();
			objects.RemoveAll(g => g.destroyed);
		}
	}
}
