// Stands in for the Unity engine, which can't run here: only the members that src/ calls, plain.
// No physics, rendering, audio or scene files: what Unity would show is written to standard output.
// The stand-in's own members, not Unity's: the class Engine (Frame plays a frame, Press presses a key
// or button for the next frame, Reset forgets every object, scene and quit record LoadScene and
// Application.Quit), GameObject.SendMessage's params form, a settable activeSelf and Time.time,
// AudioSource.isPlaying set by Play, and Matrix4x4, which holds only a translation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static string scene;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<string> pressed = new HashSet<string>();
		private static List<Pending> pending = new List<Pending>();
		private static int frame;

		private class Pending {
			public System.Action run;
			public float due;
			public int frame;
		}

		public static void Reset() {
			objects.Clear();
			pressed.Clear();
			pending.Clear();
			Time.time = 0;
			frame = 0;
			scene = null;
			quit = false;
		}

		public static void Press(string keyOrButton) {
			pressed.Add(keyOrButton);
		}

		/// <summary>
		/// Start once and Update on each enabled MonoBehaviour of each active object, then the Invoke
		/// calls and coroutine steps that have come due. Keys pressed count for this frame only.
		/// </summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frame++;
			foreach (GameObject go in objects.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (!go.activeSelf || (object)behaviour == null || !behaviour.enabled)
						continue;
					if (!behaviour.started) {
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(behaviour, "Update");
				}
			}
			foreach (Pending p in pending.ToArray()) {
				if (p.frame < frame && p.due <= Time.time) {
					pending.Remove(p);
					p.run();
				}
			}
			pressed.Clear();
		}

		internal static void Later(System.Action run, float delay) {
			pending.Add(new Pending { run = run, due = Time.time + delay, frame = frame });
		}

		/// <summary>
		/// Runs the coroutine to its next yield. null waits a frame, WaitForSeconds its seconds.
		/// </summary>
		internal static void Step(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Later(() => Step(routine), wait == null ? 0 : wait.seconds);
			}
		}

		/// <summary>
		/// Calls the named method, private ones too, if the target has it.
		/// </summary>
		internal static void Call(object target, string methodName, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

#pragma warning disable 660, 661
	public class Object {
		public string name;
		private bool destroyed;

		public static void DestroyImmediate(Object obj) {
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.activeSelf && go.name == name);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// Creates the component on this object and calls its Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName, params object[] value) {
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public new string name {
			get { return gameObject.name; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if ((object)found == null)
					found = child.GetComponentInChildren<T>();
			}
			return found;
		}

		public bool CompareTag(string tag) {
			return gameObject.tag == tag;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Step(routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.Later(() => Engine.Call(this, methodName), time);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add(this);
			}
		}

		// Stand-in transforms have no rotation or scale.
		public Matrix4x4 localToWorldMatrix {
			get { return new Matrix4x4 { translation = position }; }
		}
	}

	public struct Matrix4x4 {
		internal Vector3 translation;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public struct Vector3 {
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(float d, Vector3 a) {
			return new Vector3(d * a.x, d * a.y, d * a.z);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Color {
		public static readonly Color cyan = new Color(0, 1, 1, 1);
		public static readonly Color magenta = new Color(1, 0, 1, 1);
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public static class Gizmos {
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) {
			Console.WriteLine("cube at " + (matrix.translation + center) + " size " + size + " " + color);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Input {
		public static bool GetKeyDown(string name) {
			return Engine.pressed.Contains(name);
		}

		public static bool GetButtonDown(string buttonName) {
			return Engine.pressed.Contains(buttonName);
		}
	}

	public static class Cursor {
		public static bool visible;
	}

	public static class Application {
		public static void Quit() {
			Engine.quit = true;
		}
	}

	public class HideInInspector : Attribute {
	}

	public class ExecuteInEditMode : Attribute {
	}

	public class ContextMenu : Attribute {
		public ContextMenu(string itemName) {
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.scene = sceneName;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}
