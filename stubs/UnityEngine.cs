// Stand-in for the Unity engine (UnityEngine), not the real library: just the members that the
// game's scripts and the other stand-ins call, with a fixed-step frame loop that runs them as the
// Unity player would and prints what a player would see and hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	/// <summary>Keeps only the Euler angles, which is all the scripts set and iTween turns.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds {
		public Vector3 min, max;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second here, so every frame is the same length and a "wait"
		/// of N seconds is round(N × 60) frames; Unity measures each frame's real duration.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Input {
		/// <summary>
		/// A settable field in this stub, written by the player before each touch; in Unity it is a
		/// read-only property that the device fills in.
		/// </summary>
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public class Camera {
		public static readonly Camera main = new Camera ();
		/// <summary>
		/// Returns the point unchanged, so screen and world coordinates are the same here; Unity's
		/// camera converts between them through its projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// Only prints the address here; Unity opens it outside the game.
		/// </summary>
		public static void OpenURL (string url) { Engine.Print ("open " + url); }
	}

	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy (Object obj) {
			if (obj != null) Engine.doomed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string tag;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public void SetActive (bool value) {
			active = value;
			Engine.Print (name + (value ? " active" : " inactive"));
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (!components.Any (required.type.IsInstanceOfType)) AddComponent (required.type);
			}
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) Engine.fresh.Add ((MonoBehaviour)component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		/// <summary>
		/// Calls the method on every script of this object, private ones too; one that returns
		/// IEnumerator starts as a coroutine.
		/// </summary>
		public void SendMessage (string methodName) {
			// A method that no script has is skipped silently here; Unity's SendMessage by default
			// logs an error when it finds no receiver.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ()) behaviour.Send (methodName);
		}

		/// <summary>
		/// The active object of that name in the loaded level. The scenes are not here, so a name
		/// the level lacks gets a blank placeholder that stays in the level.
		/// </summary>
		public static GameObject Find (string name) {
			GameObject found = Engine.objects.FirstOrDefault (o => o.name == name);
			if (found == null) {
				found = new GameObject (name);
				found.AddComponent<Renderer> ();
				found.AddComponent<tk2dSprite> ();
				found.AddComponent<tk2dSpriteAnimator> ();
				found.AddComponent<AudioSource> ();
				found.AddComponent<ParticleSystem> ();
			}
			return found.active ? found : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.active && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	}

	/// <summary>Translation only: a child keeps its offset from its parent's position.</summary>
	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion localRotation;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.Schedule (this, time, () => Send (methodName));
		}

		public void StartCoroutine (string methodName) { Send (methodName); }

		internal void StartCoroutine (IEnumerator routine) {
			try {
				if (!routine.MoveNext ()) return;
			} catch (Exception e) {
				Engine.Report (e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.Schedule (this, wait == null ? Time.deltaTime : wait.seconds, () => StartCoroutine (routine));
		}

		internal void Send (string methodName) {
			MethodInfo method = Engine.Method (GetType (), methodName);
			if (method == null) return;
			try {
				IEnumerator routine = method.Invoke (this, null) as IEnumerator;
				if (routine != null) StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Engine.Report (e.InnerException);
			}
		}
	}

	public class Renderer : Component {
		public int sortingOrder;

		/// <summary>A 1 x 1 box around the object's position, times its scale.</summary>
		public Bounds bounds {
			get {
				Vector3 half = transform.localScale * 0.5f;
				return new Bounds { min = transform.position - half, max = transform.position + half };
			}
		}
	}

	public class BoxCollider : Component { }

	public class BoxCollider2D : Component { }

	public class AudioSource : Component {
		public void Play () { Engine.Print ("sound " + name + " plays"); }
		public void Stop () { Engine.Print ("sound " + name + " stops"); }
	}

	public class ParticleSystem : Component {
		public void Play () { Engine.Print ("particles " + name + " play"); }
	}

	/// <summary>
	/// The frame loop that the stand-in player runs: a fixed frame time, so that a run repeats
	/// exactly.
	/// </summary>
	internal static class Engine {
		internal static TextWriter output = Console.Out;
		internal static Action<int> buildLevel;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static int pendingLevel = -1;
		internal static GameObject pressed, held, released;
		static GameObject mouseTarget;
		static double now;
		static readonly List<Tuple<double, MonoBehaviour, Action>> scheduled = new List<Tuple<double, MonoBehaviour, Action>> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		internal static void Print (string line) { output.WriteLine (line); }

		internal static void Report (Exception e) { Print (e.GetType ().Name + ": " + e.Message); }

		internal static MethodInfo Method (Type type, string name) {
			Tuple<Type, string> key = Tuple.Create (type, name);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			return method;
		}

		internal static void Schedule (MonoBehaviour owner, float delay, Action action) {
			scheduled.Add (Tuple.Create (now + delay, owner, action));
		}

		static void Gone (GameObject o) {
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
		}

		/// <summary>Unloads everything, then builds the level from the player's build list.</summary>
		internal static void Load (int level) {
			foreach (GameObject o in objects) Gone (o);
			objects.Clear ();
			fresh.Clear ();
			doomed.Clear ();
			scheduled.Clear ();
			mouseTarget = null;
			pendingLevel = -1;
			Application.loadedLevel = level;
			Print ("level " + level + " loaded");
			buildLevel (level);
		}

		static void SendMouse (GameObject target, string message) {
			foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour> ()) {
				if (!behaviour.destroyed) behaviour.Send (message);
			}
		}

		internal static void Frame () {
			while (fresh.Count > 0) {
				MonoBehaviour[] starting = fresh.ToArray ();
				fresh.Clear ();
				foreach (MonoBehaviour behaviour in starting) {
					behaviour.started = true;
					if (!behaviour.destroyed) behaviour.Send ("Start");
				}
			}

			// Mouse messages go only to an object with a collider, as in Unity.
			if (pressed != null && pressed.active && pressed.components.Any (c => c is BoxCollider || c is BoxCollider2D)) {
				mouseTarget = pressed;
				SendMouse (mouseTarget, "OnMouseDown");
			} else if (held != null && mouseTarget != null) {
				SendMouse (mouseTarget, "OnMouseDrag");
			} else if (released != null && mouseTarget != null) {
				SendMouse (mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
			pressed = held = released = null;

			foreach (GameObject o in objects.ToArray ()) {
				foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour> ()) {
					if (o.active && behaviour.started && behaviour.enabled && !behaviour.destroyed) behaviour.Send ("Update");
				}
			}

			while (true) {
				Tuple<double, MonoBehaviour, Action> due = scheduled.Where (s => s.Item1 <= now + 1e-6).OrderBy (s => s.Item1).FirstOrDefault ();
				if (due == null) break;
				scheduled.Remove (due);
				if (!due.Item2.destroyed) due.Item3 ();
			}

			foreach (Object obj in doomed.ToArray ()) {
				GameObject o = obj as GameObject;
				if (o != null) {
					objects.Remove (o);
					Gone (o);
				} else {
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove ((Component)obj);
				}
			}
			doomed.Clear ();
			if (pendingLevel >= 0) Load (pendingLevel);
			now += Time.deltaTime;
		}
	}
}
