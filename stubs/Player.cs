// Stands in for the Unity player: its frame loop, level loading, input, time, screen, PlayerPrefs and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// The host-facing side: the host builds each level's scene in the loader it hands to Start, then runs frames and feeds input.
	public static class Player {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static Action<int> loader;
		static Vector3? click;
		static KeyCode? release;

		// A new run: an empty scene, no saved PlayerPrefs, time from zero, then the first level.
		public static void Start(Action<int> sceneLoader) {
			scene.Clear();
			coroutines.Clear();
			touching.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			loader = sceneLoader;
			Application.LoadLevel(0);
			LoadRequestedLevel();
		}

		public static void Click(float x, float y) {
			click = new Vector3(x, y, 0);
		}

		public static void Release(KeyCode key) {
			release = key;
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(o => o.name == name);
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.mouseDown = click != null;
			if (click != null) Input.mousePosition = click.Value;
			Input.keyUp = release;
			click = null;
			release = null;
			EnterTriggers();
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList()) {
				script.started = true;
				Call(script, "Start", null);
			}
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Update", null);
			foreach (var c in coroutines.ToList()) {
				WaitForSeconds wait = c.Value.Current as WaitForSeconds;
				if (wait != null && (wait.seconds -= Time.deltaTime) > 0.0001f) continue;
				coroutines.Remove(c);
				if (!c.Key.gameObject.destroyed) Step(c.Key, c.Value);
			}
			foreach (EventType type in Input.mouseDown ? new[] { EventType.Layout, EventType.MouseDown, EventType.Repaint } : new[] { EventType.Layout, EventType.Repaint }) {
				Event.current.type = type;
				GUI.drawn.Clear();
				GUI.enabled = true;
				foreach (MonoBehaviour script in Scripts())
					Call(script, "OnGUI", null);
			}
			foreach (Object o in destroying) {
				GameObject gameObject = o as GameObject;
				if (gameObject != null) {
					scene.Remove(gameObject);
					gameObject.destroyed = true;
				}
			}
			destroying.Clear();
			LoadRequestedLevel();
		}

		static void LoadRequestedLevel() {
			while (Application.requested != null) {
				foreach (GameObject o in scene) o.destroyed = true;
				scene.Clear();
				coroutines.Clear();
				Application.loadedLevel = Application.requested.Value;
				Application.requested = null;
				Time.timeSinceLevelLoad = 0;
				loader(Application.loadedLevel);
			}
		}

		static List<MonoBehaviour> Scripts() {
			return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(s => s.enabled && !s.gameObject.destroyed).ToList();
		}

		static void EnterTriggers() {
			BoxCollider[] boxes = Physics.Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			foreach (BoxCollider a in boxes)
				foreach (BoxCollider b in boxes)
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b)) {
						Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
						now.Add(pair);
						if (!touching.Contains(pair)) a.SendMessage("OnTriggerEnter", b);
					}
			touching = now;
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (Run(() => routine.MoveNext()))
				coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
		}

		// Calls a script's method, private ones too, and logs what it throws, as the engine does.
		internal static object Call(MonoBehaviour script, string method, object value) {
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			return Run(() => m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value }));
		}

		static T Run<T>(Func<T> call) {
			try {
				return call();
			} catch (Exception e) {
				Exception error = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine(error.GetType().Name + ": " + error.Message + error.StackTrace.Split('\n')[0]);
				return default(T);
			}
		}
	}

	public static class Time {
		public static float time, timeSinceLevelLoad;
		/// <summary>
		/// Every frame is exactly 1/30 s here, whereas in Unity deltaTime follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime = 1f / 30;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool mouseDown;
		internal static KeyCode? keyUp;
		/// <summary>
		/// Always 0 here, as on a screen that is never touched.
		/// </summary>
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButtonDown(int button) {
			return mouseDown && button == 0;
		}

		public static bool GetKeyUp(KeyCode key) {
			return keyUp == key;
		}

		public static Touch GetTouch(int index) {
			throw new ArgumentOutOfRangeException("index", "the stand-in's screen has no touch");
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800×480 until SetResolution is called, whereas Unity reports the real display
		/// size.
		/// </summary>
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		internal static int? requested;
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always Android and never the editor here, whatever runs the program.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		public static void LoadLevel(int index) {
			requested = index;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) {
			return prefs.ContainsKey(key) && prefs[key] is int ? (int)prefs[key] : defaultValue;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static string GetString(string key) {
			return prefs.ContainsKey(key) && prefs[key] is string ? (string)prefs[key] : "";
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		/// <summary>
		/// Saves nothing: prefs live only in memory and Start clears them, whereas Unity writes
		/// them to disk.
		/// </summary>
		public static void Save() {
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		/// <summary>
		/// Draws nothing, whereas Unity draws the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {
		}

		public static void DrawRay(Vector3 start, Vector3 direction, Color color) {
		}
	}
}
