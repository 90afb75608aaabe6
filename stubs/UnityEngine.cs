// Stand-in for the Unity engine, which is not rebuilt: the members that src/ calls, and Engine,
// which plays the scene's objects frame by frame in the engine's plain order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine {

		public static List<GameObject> scene = new List<GameObject> ();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static float time;

		// Plays one frame of that many real seconds: Awake and OnEnable for objects not yet played,
		// Start before a behaviour's first Update, Update, then the Invokes that fall due.
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (var o in scene.ToArray ())
				if (o.activeSelf) o.Wake (false);
			foreach (var b in Playing ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in Playing ())
				if (b.started) Call (b, "Update");
			while (invokes.Count > 0) {
				var due = invokes.OrderBy (i => i.time).First ();
				if (due.time > time) break;
				invokes.Remove (due);
				Call (due.target, due.method);
			}
		}

		// Empties the scene so that a new level can be built.
		public static void Clear () {
			scene.Clear ();
			invokes.Clear ();
			time = 0;
			Time.timeScale = 1f;
		}

		static MonoBehaviour[] Playing () {
			// Only activeSelf is checked, so a child of an inactive parent still plays in this
			// stub, unlike Unity, which needs the object active in the hierarchy.
			return scene.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToArray ();
		}

		internal static void Call (object target, string method, params object[] args) {
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Object {

		public string name;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// This stub copies only the name, tag and position, and ignores rotation; Unity's
			// Instantiate clones every component and child and applies the rotation.
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInParent<T> () {
			for (var t = transform; t != null; t = t.parent)
				foreach (var c in t.gameObject.GetComponents<T> ()) return c;
			return default;
		}

		public void SetActive (bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			if (value) Wake (true);
		}

		// Awake once per behaviour, then OnEnable; again only when SetActive(true) activates it.
		internal void Wake (bool activated) {
			foreach (var b in GetComponents<MonoBehaviour> ())
				if (activated || !b.awake) {
					if (!b.awake) Engine.Call (b, "Awake");
					b.awake = true;
					if (b.enabled) Engine.Call (b, "OnEnable");
				}
		}

		public void SendMessage (string methodName, object value) {
			// A method no component has is skipped silently in this stub; Unity's SendMessage logs
			// an error when nothing receives it.
			foreach (var b in GetComponents<MonoBehaviour> ()) Engine.Call (b, methodName, value);
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {

		public Vector3 position;
		public Transform parent;
		// Every rotation added up, not wrapped to 360.
		public Vector3 eulerAngles;

		public void Rotate (Vector3 eulers) {
			eulerAngles += eulers;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool awake, started;

		// Calls the named method after that many game seconds (scaled time).
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((Engine.time + time, this, methodName));
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Rigidbody : Component {
		public bool isKinematic, useGravity;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour {

		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public record struct Color (float r, float g, float b, float a) {
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
	}

	public record struct Vector3 (float x, float y, float z) {
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public static class Time {
		public static float timeScale = 1f, deltaTime;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem {
		/// <summary>
		/// This stub always supplies an EventSystem; in Unity, current is null until the scene has
		/// one.
		/// </summary>
		public static EventSystem current = new EventSystem ();
		public GameObject currentSelectedGameObject;
	}
}
