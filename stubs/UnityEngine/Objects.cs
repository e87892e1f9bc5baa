// Stand-in for UnityEngine's object model (Unity 4): Object, GameObject, Component, Behaviour,
// MonoBehaviour with its coroutines, and Transform. Plain: only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object is false, as in Unity.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// An active copy named "name(Clone)" in the scene, with each component's fields and the
		/// children copied; references inside the copied tree point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var copies = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(copies);
			copy.name = source.name + "(Clone)";
			// The copy is always made active, and its scripts get Awake only in the next
			// Host.Step; Unity keeps the original's active state and awakes the scripts of an
			// active clone inside Instantiate.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in copies.Values.OfType<Component>().ToList())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object value = f.GetValue(c) as Object;
						if (value != null && copies.ContainsKey(value)) f.SetValue(c, copies[value]);
					}
			return copies[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }

		/// <summary>Removes the object after t seconds of game time, at the end of that frame.</summary>
		public static void Destroy(Object obj, float t) { Host.destroys.Add(new KeyValuePair<Object, double>(obj, Host.gameTime + t)); }

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool markedPrefab;
		/// <summary>Marked by the host, or a child of one that is: out of the scene.</summary>
		internal bool prefab { get { return markedPrefab || transform.parent != null && transform.parent.gameObject.prefab; } }
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only OnDisable is sent, through Host.Disabled; this method sends no OnEnable, which
		/// Unity sends to behaviours that start running again on activation.
		/// </summary>
		public void SetActive(bool value) {
			List<Behaviour> live = Host.Live(this);
			active = value;
			Host.Disabled(live);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Searches inactive children as well; Unity 4 returns only components on active objects.
		/// </summary>
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public T GetComponentInParent<T>() {
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Active scene objects only.</summary>
		public static GameObject Find(string name) { return Host.Scene().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag nobody uses gives null here, whereas Unity throws for a tag that is not defined in
		/// its tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Host.Scene().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene().Where(g => g.tag == tag).ToArray(); }

		internal GameObject CopyTree(Dictionary<Object, Object> copies) {
			var copy = new GameObject(name) { tag = tag, layer = layer, active = active };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				copies[c] = clone;
			}
			for (int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).gameObject.CopyTree(copies).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }

		/// <summary>A copy for Instantiate; a component with lists of its own gives the copy new ones.</summary>
		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool started, awoken;

		public bool enabled {
			get { return isEnabled; }
			// Sends OnDisable when a running behaviour is turned off, but no OnEnable when it is
			// turned back on, as Unity would.
			set {
				var live = new List<Behaviour>();
				if (Running) live.Add(this);
				isEnabled = value;
				Host.Disabled(live);
			}
		}

		internal bool Running { get { return isEnabled && !destroyed && !gameObject.prefab && gameObject.activeInHierarchy; } }

		internal override Component Clone() {
			var copy = (Behaviour)base.Clone();
			copy.started = copy.awoken = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Runs the routine to its first yield now, then on in each frame's coroutine pass.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

		/// <summary>Starts this behaviour's coroutine method of that name, so StopCoroutine(name) can stop it.</summary>
		public Coroutine StartCoroutine(string methodName) {
			// A name with no such method leaves m null and the next line throws; Unity logs that
			// the coroutine couldn't be started instead.
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null), methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string methodName) {
			var c = new Coroutine { routine = routine, owner = this, methodName = methodName };
			Host.coroutines.Add(c);
			Host.Resume(c);
			return c;
		}

		/// <summary>Stops this behaviour's coroutines that were started by that name.</summary>
		public void StopCoroutine(string methodName) {
			foreach (Coroutine c in Host.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
		}

		public void StopCoroutine(IEnumerator routine) {
			foreach (Coroutine c in Host.coroutines) if (c.routine == routine) c.done = true;
		}
	}

	public sealed class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal double wakeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Transform : Component {
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation, as in Unity.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public void SetParent(Transform newParent, bool worldPositionStays) {
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (!worldPositionStays) return;
			position = p;
			rotation = r;
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>True for the parent itself and for any transform below it.</summary>
		public bool IsChildOf(Transform parent) { return this == parent || this.parent != null && this.parent.IsChildOf(parent); }

		public void LookAt(Transform target) {
			Vector3 to = target.position - position;
			if (to.magnitude > 1e-6f) rotation = Quaternion.LookRotation(to);
		}

		/// <summary>Degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
