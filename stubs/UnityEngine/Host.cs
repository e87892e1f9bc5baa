// Not Unity API: the host's part of the Unity stand-in. It runs frames and delivers what Unity's
// player would (input, touches between objects, application pause and quit, level loads), and
// keeps what the scripts threw, what the plug-in stand-ins were asked and which levels were loaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		/// <summary>The length of one frame in seconds, before Time.timeScale.</summary>
		public const float Frame = 1f / 60;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<KeyValuePair<Collider, Collider>> triggersInside = new List<KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static double gameTime, levelTime;
		internal static string pendingLevel;
		static int frameCount;

		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		internal static bool mouseDown, mouseHeld, mouseUp;
		static bool nextDown, nextUp;
		internal static Vector3 mousePosition;
		internal static List<Touch> touches = new List<Touch>();
		static List<Touch> nextTouches = new List<Touch>();

		/// <summary>Where Debug.Log, sounds, plug-in calls and exceptions are printed.</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>Told the name of each level loaded, so it can build that scene.</summary>
		public static Action<string> LevelLoaded;
		/// <summary>Each exception a script threw, as "Class.Method: Type: message".</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>What the plug-in stand-ins were asked, in order.</summary>
		public static readonly List<string> Records = new List<string>();
		/// <summary>The levels loaded, in order.</summary>
		public static readonly List<string> Loads = new List<string>();

		/// <summary>Clears the scene, time, PlayerPrefs, input and records for a new run.</summary>
		public static void Reset() {
			Unload();
			pendingLevel = null;
			PlayerPrefs.values.Clear();
			gameTime = levelTime = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			keysDown.Clear();
			nextKeys.Clear();
			mouseDown = mouseHeld = mouseUp = nextDown = nextUp = false;
			mousePosition = Vector3.zero;
			touches.Clear();
			nextTouches.Clear();
			Errors.Clear();
			Records.Clear();
			Loads.Clear();
			GUI.drawn.Clear();
			Application.loadedLevelName = null;
			Application.platform = RuntimePlatform.LinuxPlayer;
			SetScreen(960, 640);
			Random.source = new System.Random(0);
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

		/// <summary>Keeps the object and its children out of the scene, as a prefab to copy.</summary>
		public static void MarkPrefab(GameObject prefab) { prefab.markedPrefab = true; }

		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void MouseDown(Vector3 position) { mousePosition = position; nextDown = mouseHeld = true; }
		public static void MoveMouse(Vector3 position) { mousePosition = position; }
		public static void MouseUp() { nextUp = true; mouseHeld = false; }
		/// <summary>The touches of the next frame.</summary>
		public static void SetTouches(params Touch[] frameTouches) { nextTouches = frameTouches.ToList(); }

		/// <summary>The two objects touch: trigger or collision messages to the scripts of both.</summary>
		public static void Hit(GameObject a, GameObject b) { Contact(a, b, "Enter"); }
		/// <summary>The two objects part.</summary>
		public static void Leave(GameObject a, GameObject b) { Contact(a, b, "Exit"); }

		public static void ApplicationPause(bool paused) { foreach (Behaviour b in Running()) Send(b, "OnApplicationPause", paused); }
		public static void ApplicationQuit() { foreach (Behaviour b in Running()) Send(b, "OnApplicationQuit"); }

		/// <summary>For the plug-in stand-ins: keeps and prints what they were asked.</summary>
		public static void Record(string call) {
			Records.Add(call);
			Print(call);
		}

		/// <summary>The scene's objects, active or not, in the order they were made; no prefabs.</summary>
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(g => !g.prefab).ToList(); } }

		/// <summary>The names of the clips the animation is playing.</summary>
		public static string PlayingClips(Animation animation) { return animation.Playing; }

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / Frame); i++) Step();
		}

		/// <summary>
		/// One frame: Awake, Start, OnMouseDown, Update, coroutines, OnGUI, animation time, rigidbody
		/// motion, trigger stays, due destroys, then a pending level load.
		/// </summary>
		public static void Step() {
			frameCount++;
			Time.deltaTime = Frame * Time.timeScale;
			gameTime += Time.deltaTime;
			levelTime += Time.deltaTime;
			keysDown = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			mouseDown = nextDown;
			mouseUp = nextUp;
			nextDown = nextUp = false;
			touches = nextTouches;
			nextTouches = new List<Touch>();

			foreach (MonoBehaviour b in Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
			foreach (Behaviour b in Running())
				if (!b.started && b.Running) {
					b.started = true;
					if (b is Animation) ((Animation)b).Play();
					else Send(b, "Start");
				}
			if (mouseDown) SendMouseDown();
			foreach (Behaviour b in Running()) if (b.started && b.Running) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToList()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (!c.done && c.frame != frameCount && gameTime >= c.wakeAt - 1e-5) Resume(c);
			}
			coroutines.RemoveAll(c => c.done);
			GUI.drawn.Clear();
			foreach (Behaviour b in Running()) if (b.started && b.Running) Send(b, "OnGUI");
			foreach (Animation a in Running().OfType<Animation>()) a.Advance(Time.deltaTime);
			foreach (Rigidbody r in Scene().SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) r.transform.position += r.velocity * Time.deltaTime;
			triggersInside.RemoveAll(p => !p.Key || !p.Value);
			foreach (KeyValuePair<Collider, Collider> p in triggersInside.ToList()) Exchange(p.Key, p.Value, "OnTriggerStay");
			foreach (KeyValuePair<Object, double> d in destroys.Where(d => gameTime >= d.Value - 1e-5).ToList()) {
				destroys.Remove(d);
				Kill(d.Key);
			}
			if (pendingLevel != null) Load(pendingLevel);
		}

		internal static IEnumerable<GameObject> Scene() { return objects.Where(g => !g.prefab && g.activeInHierarchy).ToList(); }

		static List<Behaviour> Running() { return Scene().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList(); }

		static IEnumerable<GameObject> Tree(GameObject root) {
			yield return root;
			for (int i = 0; i < root.transform.childCount; i++)
				foreach (GameObject g in Tree(root.transform.GetChild(i).gameObject)) yield return g;
		}

		/// <summary>The running behaviours in the object and its children.</summary>
		internal static List<Behaviour> Live(GameObject root) { return Tree(root).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.Running).ToList(); }

		/// <summary>OnDisable to those of the given behaviours that stopped running; ends the coroutines of inactive objects.</summary>
		internal static void Disabled(List<Behaviour> wereRunning) {
			foreach (Behaviour b in wereRunning) if (!b.Running) Send(b, "OnDisable");
			foreach (Coroutine c in coroutines) if (!c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void Resume(Coroutine c) {
			c.frame = frameCount;
			try {
				if (!c.routine.MoveNext()) { c.done = true; return; }
				var wait = c.routine.Current as WaitForSeconds;
				c.wakeAt = gameTime + (wait == null ? 0 : wait.seconds);
			} catch (Exception e) {
				c.done = true;
				Fail(c.owner.GetType().Name + " coroutine", e);
			}
		}

		internal static void Send(Component target, string message, params object[] args) {
			string key = target.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try {
				m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Fail(target.GetType().Name + "." + message, e.InnerException);
			}
		}

		static void Fail(string where, Exception e) {
			string text = where + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(text);
			Print("EXCEPTION " + text + (e.StackTrace == null ? "" : "\n" + e.StackTrace.Split('\n')[0]));
		}

		static void SendMouseDown() {
			foreach (Camera cam in Running().OfType<Camera>().OrderByDescending(c => c.depth)) {
				RaycastHit hit;
				if (!Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit)) continue;
				foreach (MonoBehaviour b in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnMouseDown");
				return;
			}
		}

		static void Contact(GameObject a, GameObject b, string phase) {
			Collider ca = a.collider, cb = b.collider;
			bool trigger = ca.isTrigger || cb.isTrigger;
			if (trigger && phase == "Enter") triggersInside.Add(new KeyValuePair<Collider, Collider>(ca, cb));
			if (trigger && phase == "Exit") triggersInside.RemoveAll(p => p.Key == ca && p.Value == cb || p.Key == cb && p.Value == ca);
			Exchange(ca, cb, (trigger ? "OnTrigger" : "OnCollision") + phase);
		}

		static void Exchange(Collider ca, Collider cb, string message) {
			bool collision = message.StartsWith("OnCollision");
			Deliver(ca.gameObject, message, collision ? (object)Collide(ca, cb) : cb);
			Deliver(cb.gameObject, message, collision ? (object)Collide(cb, ca) : ca);
		}

		static Collision Collide(Collider self, Collider other) {
			Vector3 a = self.transform.position, b = other.transform.position;
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = (a + b) / 2, normal = (a - b).normalized } } };
		}

		/// <summary>To every script of the object, enabled or not, as Unity does for touches.</summary>
		static void Deliver(GameObject g, string message, object argument) {
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Send(m, message, argument);
		}

		static void Kill(Object target) {
			if (!target) return;
			var component = target as Component;
			if (component != null) {
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			var root = (GameObject)target;
			List<Behaviour> live = Live(root);
			foreach (GameObject g in Tree(root).ToList()) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				objects.Remove(g);
			}
			Disabled(live);
			root.transform.SetParent(null, false);
		}

		static void Unload() {
			List<Behaviour> live = Running();
			foreach (GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			Disabled(live);
			coroutines.Clear();
			destroys.Clear();
			triggersInside.Clear();
		}

		static void Load(string level) {
			pendingLevel = null;
			Unload();
			levelTime = 0;
			Application.loadedLevelName = level;
			Loads.Add(level);
			Print("level loaded: " + level);
			if (LevelLoaded != null) LevelLoaded(level);
		}
	}
}
