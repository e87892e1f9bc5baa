// Stand-in for the rest of UnityEngine that the scripts call (Unity 4): Camera, Input, Application,
// PlayerPrefs, Time, Screen, Debug, audio, animation, renderers, TextMesh, textures, Resources and
// GUI.DrawTexture. Nothing is drawn or heard: each keeps what it was asked, for the host to read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum KeyCode { Space, Escape, UpArrow, DownArrow, A }
	public enum TouchPhase { Began, Moved, Ended, Canceled }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum WrapMode { Default, Once, Loop }

	public class Camera : Behaviour {
		public float depth;
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main { get { return Host.Scene().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); } }

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float HalfHeight { get { return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ScreenPointToRay(Vector3 position) {
			float sx = (position.x / Screen.width * 2 - 1) * HalfHeight * Aspect, sy = (position.y / Screen.height * 2 - 1) * HalfHeight;
			Quaternion r = transform.rotation;
			if (orthographic) return new Ray(transform.position + r * new Vector3(sx, sy, 0), r * Vector3.forward);
			return new Ray(transform.position, r * new Vector3(sx, sy, 1));
		}

		/// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float depthScale = orthographic ? 1 : local.z;
			return new Vector3((local.x / depthScale / (HalfHeight * Aspect) + 1) / 2 * Screen.width, (local.y / depthScale / HalfHeight + 1) / 2 * Screen.height, local.z);
		}
	}

	public struct Touch {
		public Touch(int fingerId, Vector2 position, TouchPhase phase) : this() { this.fingerId = fingerId; this.position = position; this.phase = phase; }
		public int fingerId { get; private set; }
		public Vector2 position { get; private set; }
		public TouchPhase phase { get; private set; }
	}

	/// <summary>A key or button down or up lasts one frame; the host presses and releases.</summary>
	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Jump" && GetKeyDown(KeyCode.Space); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get; internal set; }
		/// <summary>
		/// This stub always gives NotReachable, where Unity reports the device's actual connection.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	/// <summary>In memory, for the life of the process.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Save does nothing in this stub, while Unity's Save writes the prefs to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get { return (float)Host.levelTime; } }
	}

	public static class Screen {
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}

	public static class Debug {
		public static void Log(object message) { Host.Print(Convert.ToString(message)); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>The names of the clips played, in order.</summary>
		public List<string> played = new List<string>();

		public void Play() { Heard(clip); }
		public void PlayOneShot(AudioClip clip) { Heard(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Heard(clip); }

		void Heard(AudioClip sound) {
			if (sound == null) return;
			played.Add(sound.name);
			Host.Print("sound: " + sound.name + " (" + name + ")");
		}

		internal override Component Clone() {
			var copy = (AudioSource)base.Clone();
			copy.played = new List<string>();
			return copy;
		}
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public string name;
		public float speed = 1;
		/// <summary>
		/// Every state lasts 1 s here unless set, where Unity takes the length from the clip.
		/// </summary>
		public float length = 1;
		public WrapMode wrapMode;
		internal float time;
		internal bool playing;
		internal bool fading;
		internal float fadeLeft;
	}

	/// <summary>
	/// Clips play one at a time; a clip that does not loop stops once it has run its length at its
	/// speed. The clip set on it plays when the object starts.
	/// </summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queued = new List<string>();

		public AnimationState this[string name] {
			get {
				AnimationState s;
				// Any unknown name makes a new state in this stub, where Unity's indexer gives
				// null.
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		internal string Playing { get { return string.Join(",", states.Values.Where(s => s.playing).Select(s => s.name)); } }
		public bool IsPlaying(string name) { return states.ContainsKey(name) && states[name].playing; }

		/// <summary>A clip already playing goes on without rewinding, as in Unity.</summary>
		public bool Play(string name) {
			foreach (AnimationState other in states.Values) if (other.name != name) other.playing = false;
			Start(this[name]);
			// This stub always returns true, where Unity returns false when no animation of that
			// name exists.
			return true;
		}

		void Start(AnimationState s) {
			if (!s.playing) s.time = 0;
			s.playing = true;
			s.fading = false;
		}

		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>Starts the clip; the others go on for the 0.3 s of the fade, then stop.</summary>
		public void CrossFade(string name) {
			foreach (AnimationState other in states.Values.Where(s => s.name != name && s.playing && !s.fading)) {
				other.fading = true;
				other.fadeLeft = 0.3f;
			}
			Start(this[name]);
		}

		public AnimationState PlayQueued(string name, QueueMode mode) {
			if (mode == QueueMode.PlayNow) {
				Stop();
				Play(name);
			} else
				queued.Add(name);
			return this[name];
		}

		public void Stop() {
			foreach (AnimationState s in states.Values) s.playing = false;
			queued.Clear();
		}

		internal void Advance(float deltaTime) {
			foreach (AnimationState s in states.Values.Where(s => s.playing)) {
				s.time += deltaTime * Math.Abs(s.speed);
				if (s.fading && (s.fadeLeft -= deltaTime) <= 0) s.playing = false;
				if (s.wrapMode != WrapMode.Loop && s.time >= s.length) s.playing = false;
			}
			if (!isPlaying && queued.Count > 0) {
				Play(queued[0]);
				queued.RemoveAt(0);
			}
		}

		internal override Component Clone() {
			var copy = (Animation)base.Clone();
			copy.states = new Dictionary<string, AnimationState>();
			copy.queued = new List<string>();
			return copy;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
		public int sortingOrder;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture { }

	public static class Resources {
		/// <summary>Reads Resources/path.png beside the build output: its size from the PNG header.</summary>
		public static Object Load(string path, Type systemTypeInstance) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header, 0, 24);
			Func<int, int> bigEndian = i => header[i] << 24 | header[i + 1] << 16 | header[i + 2] << 8 | header[i + 3];
			// This stub ignores the type asked for and reads only a PNG's width and height. Unity
			// loads an asset of that type from the project's Resources folders.
			return new Texture2D { name = Path.GetFileName(path), width = bigEndian(16), height = bigEndian(20) };
		}
	}

	public static class GUI {
		public static int depth;
		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();
		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}
}
