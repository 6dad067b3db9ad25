// Stand-in for the Unity engine (UnityEngine), not rebuilt: only the engine calls the game's scripts
// make, kept in memory, plus the host's part (Engine) that plays frames for the example and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy (Object obj)
		{
			if ((object)obj == null || obj.destroyed)
				return;
			// Destruction happens at once here, children first, and the object leaves the engine's
			// list; Unity delays it until after the current Update loop.
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if ((object)gameObject != null) {
				foreach (Transform child in gameObject.transform)
					Destroy (child.gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
				if (gameObject.transform.parent != null)
					gameObject.transform.parent.children.Remove (gameObject.transform);
				Engine.objects.Remove (gameObject);
			} else {
				((Component)obj).gameObject.components.Remove ((Component)obj);
			}
		}

		public static void Destroy (Object obj, float seconds)
		{
			Engine.destroys.Add (new KeyValuePair<Object, float> (obj, Time.time + seconds));
		}

		// Copies a GameObject with its children and its components' field values; references inside
		// the copied hierarchy point at the copies.
		public static Object Instantiate (Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object> ();
			GameObject copy = CopyTree (source, copies, null);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields (pair.Key, pair.Value, copies);
			foreach (object component in copies.Values)
				if (component is MonoBehaviour)
					Engine.Call ((MonoBehaviour)component, "Awake");
			return (Object)copies [original];
		}

		static GameObject CopyTree (GameObject source, Dictionary<object, object> copies, Transform parent)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.SetActive (source.activeSelf);
			copies [source] = copy;
			copies [source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.parentTransform = parent;
			if (parent != null)
				parent.children.Add (copy.transform);
			foreach (Component component in source.components) {
				if (component is Transform)
					continue;
				Component added = copy.Add (component.GetType ());
				copies [component] = added;
			}
			foreach (Transform child in source.transform)
				CopyTree (child.gameObject, copies, copy.transform);
			return copy;
		}

		static void CopyFields (object from, object to, Dictionary<object, object> copies)
		{
			for (Type type = from.GetType (); type != typeof(Component); type = type.BaseType) {
				if (type == typeof(MonoBehaviour))
					continue;
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					field.SetValue (to, CopyOf (field.GetValue (from), copies));
			}
		}

		static object CopyOf (object value, Dictionary<object, object> copies)
		{
			object copy;
			if (value != null && copies.TryGetValue (value, out copy))
				return copy;
			Array array = value as Array;
			if (array != null && !array.GetType ().GetElementType ().IsValueType) {
				Array arrayCopy = (Array)array.Clone ();
				for (int i = 0; i < array.Length; i++)
					arrayCopy.SetValue (CopyOf (array.GetValue (i), copies), i);
				return arrayCopy;
			}
			return value;
		}

		public override bool Equals (object other)
		{
			return base.Equals (other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) : this (name, true)
		{
		}

		internal GameObject (string name, bool inScene)
		{
			this.name = name;
			Add (typeof(Transform));
			if (inScene)
				Engine.objects.Add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Collider collider {
			get { return GetComponent<Collider> (); }
		}

		public void SetActive (bool value)
		{
			// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts,
			// which this stub never does.
			active = value;
		}

		public T GetComponent<T> ()
		{
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		internal Component Add (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type, true);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component
		{
			T component = (T)Add (typeof(T));
			// Awake runs at once even on an inactive object, and OnEnable is never called; Unity
			// delays Awake on an inactive object until it is activated and calls OnEnable after
			// Awake.
			if (component is MonoBehaviour)
				Engine.Call ((MonoBehaviour)(object)component, "Awake");
			return component;
		}

		public void SendMessage (string methodName)
		{
			SendMessage (methodName, new object[0]);
		}

		public void SendMessage (string methodName, object value)
		{
			SendMessage (methodName, new object[] { value });
		}

		void SendMessage (string methodName, object[] args)
		{
			// A message with no matching method is silently ignored, while Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (Component component in components.ToArray ())
				if (component is MonoBehaviour)
					Engine.Call ((MonoBehaviour)component, methodName, args);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Collider collider {
			get { return GetComponent<Collider> (); }
		}

		public Collider2D collider2D {
			get { return GetComponent<Collider2D> (); }
		}

		public Rigidbody2D rigidbody2D {
			get { return GetComponent<Rigidbody2D> (); }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			List<T> found = new List<T> ();
			foreach (Component component in gameObject.components)
				if (component is T)
					found.Add ((T)(object)component);
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (GetComponents<T> ());
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf)
					found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (this, routine);
		}

		public void StopAllCoroutines ()
		{
			Engine.StopRoutines (this);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.repeats.Add (new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			// Adds the parent's position only and ignores its rotation and scale, which Unity
			// applies when turning local positions into world ones.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToArray ().GetEnumerator ();
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down {
			get { return new Vector3 (0f, -1f, 0f); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = (float)Math.Sqrt (toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
			if (distance <= maxDistanceDelta || distance == 0f)
				return target;
			return current + toTarget * (maxDistanceDelta / distance);
		}

		public override string ToString ()
		{
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static int seed {
			set { generator = new System.Random (value); }
		}

		public static int Range (int min, int max)
		{
			return min >= max ? min : generator.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Time
	{
		public static float deltaTime {
			// Each frame counts as a fixed 0.02 seconds, so Time.time is the frame count times
			// 0.02 (50 frames make 1 second); in Unity both follow real elapsed time.
			get { return Engine.FrameTime; }
		}

		public static float time {
			get { return (float)(Engine.frame * (double)Engine.FrameTime); }
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// The host loads the named scene once the frame is over.
		public static void LoadLevel (string name)
		{
			// Nothing is loaded or destroyed here, unlike in Unity; only the name is kept.
			loadedLevelName = name;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The host's part, not Unity API: the tag that the prefab at a path carries, as the editor set it.
		/// </summary>
		public static Dictionary<string, string> prefabTags = new Dictionary<string, string> ();

		// The game's art is missing: every prefab is a blank placeholder named after its path, with
		// the tag that the host gives for that path, if any.
		public static Object Load (string path)
		{
			GameObject prefab = new GameObject (path, false);
			string tag;
			if (prefabTags.TryGetValue (path, out tag))
				prefab.tag = tag;
			return prefab;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends, and only ints are kept;
		/// Unity saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForFixedUpdate
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1f;
	}

	public class DistanceJoint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D (GameObject other)
		{
			gameObject = other;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// The host's part, not Unity API: plays frames of the scene built by the example or a test.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static long frame;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		internal static List<Repeat> repeats = new List<Repeat> ();
		static List<Routine> routines = new List<Routine> ();

		internal class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public float next, rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public long yieldedIn;
		}

		public static void Reset ()
		{
			objects.Clear ();
			destroys.Clear ();
			repeats.Clear ();
			routines.Clear ();
			frame = 0;
		}

		public static void Run (float seconds)
		{
			for (long frames = (long)Math.Round (seconds / FrameTime); frames > 0; frames--) {
				frame++;
				foreach (GameObject gameObject in objects.ToArray ())
					foreach (Component component in gameObject.components.ToArray ())
						Update (component as MonoBehaviour);
				foreach (Routine routine in routines.ToArray ()) {
					if (routine.owner.destroyed)
						routines.Remove (routine);
					else if (routines.Contains (routine) && frame > routine.yieldedIn && Time.time >= routine.resumeAt - 0.0001f)
						Step (routine);
				}
				foreach (Repeat repeat in repeats.ToArray ()) {
					for (; !repeat.owner.destroyed && Time.time >= repeat.next - 0.0001f; repeat.next += repeat.rate)
						Call (repeat.owner, repeat.method);
				}
				foreach (KeyValuePair<Object, float> destroy in destroys.ToArray ()) {
					if (Time.time >= destroy.Value - 0.0001f) {
						destroys.Remove (destroy);
						Object.Destroy (destroy.Key);
					}
				}
			}
		}

		static void Update (MonoBehaviour behaviour)
		{
			if (behaviour == null || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
				return;
			if (!behaviour.started) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			if (behaviour != null && behaviour.gameObject.activeInHierarchy)
				Call (behaviour, "Update");
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add (routine);
			Step (routine);
		}

		internal static void StopRoutines (MonoBehaviour owner)
		{
			routines.RemoveAll (routine => routine.owner == owner);
		}

		static void Step (Routine routine)
		{
			bool more;
			try {
				more = routine.body.MoveNext ();
			} catch {
				routines.Remove (routine);
				throw;
			}
			if (!more) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			routine.yieldedIn = frame;
		}

		// Calls a message method by name, public or not, as the engine does; nothing when it has none.
		internal static void Call (MonoBehaviour behaviour, string methodName, params object[] args)
		{
			for (Type type = behaviour.GetType (); type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name != methodName || method.GetParameters ().Length != args.Length)
						continue;
					try {
						object result = method.Invoke (behaviour, args);
						if (result is IEnumerator)
							StartRoutine (behaviour, (IEnumerator)result);
					} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
					}
					return;
				}
			}
		}
	}
}
