// A stand-in for the Unity engine: the player loop, messages, coroutines, scenes and prefabs,
// Application, PlayerPrefs (in memory), Resources, Time and Debug. The start drives it through Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The player's part: the start registers scenes and prefabs here and runs frames.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static bool building;
		internal static double time;
		static int frame;
		static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static string pending;
		internal static AsyncOperation pendingOperation;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
			public AsyncOperation operation;
		}

		public static void Scene(string name, System.Action build) {
			scenes[name] = build;
		}

		internal static bool HasScene(string name) {
			return scenes.ContainsKey(name);
		}

		/// <summary>
		/// Builds an object tree kept out of the scene, for Resources.Load and for scenes' fields.
		/// </summary>
		public static GameObject Prefab(string path, System.Func<GameObject> build) {
			GameObject root = build();
			foreach (GameObject g in Tree(root)) {
				g.inScene = false;
				objects.Remove(g);
			}
			prefabs[path] = root;
			return root;
		}

		/// <summary>
		/// One frame: Starts due, physics, Update, coroutines, LateUpdate, then a pending scene switch.
		/// </summary>
		public static void Frame() {
			foreach (MonoBehaviour b in LiveBehaviours()) {
				if (!b.started && Live(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
			// Physics steps once per frame here, whereas Unity may run several fixed steps or none
			// in a frame, depending on how long the frame took.
			Physics.Step();
			Call("Update");
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.inScene || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				} else if (r.frame < frame && time + 1e-6 >= r.until && (r.operation == null || r.operation.isDone) && !Step(r)) {
					routines.Remove(r);
				}
			}
			Call("LateUpdate");
			Input.EndFrame();
			time += Time.deltaTime;
			frame++;
			if (pending != null) Switch();
		}

		static void Call(string message) {
			foreach (MonoBehaviour b in LiveBehaviours()) {
				if (b.started && Live(b)) Send(b, message);
			}
		}

		static void Switch() {
			List<GameObject> old = objects.ToList();
			Change(old, () => {
				old.ForEach(g => g.inScene = false);
				objects.Clear();
			});
			routines.Clear();
			Physics.contacts.Clear();
			building = true;
			scenes[pending]();
			building = false;
			Application.loadedLevelName = pending;
			pending = null;
			if (pendingOperation != null) {
				// Progress jumps from 0 straight to 1 at the switch in this stub, while Unity
				// reports it rising as the scene loads.
				pendingOperation.progress = 1;
				pendingOperation.isDone = true;
				pendingOperation = null;
			}
			foreach (MonoBehaviour b in LiveBehaviours()) Send(b, "OnEnable");
		}

		internal static List<GameObject> Tree(GameObject root) {
			List<GameObject> tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children) tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		static bool Live(MonoBehaviour b) {
			return b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> LiveBehaviours() {
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Live).ToList();
		}

		internal static void Change(List<GameObject> tree, System.Action change) {
			Change(tree.SelectMany(g => g.components.OfType<MonoBehaviour>()), change);
		}

		/// <summary>
		/// Applies a change and sends OnEnable or OnDisable to each behaviour whose liveness it turned.
		/// </summary>
		internal static void Change(IEnumerable<MonoBehaviour> behaviours, System.Action change) {
			List<MonoBehaviour> list = behaviours.ToList();
			List<bool> was = list.Select(Live).ToList();
			change();
			if (building) return;
			for (int i = 0; i < list.Count; i++) {
				if (was[i] != Live(list[i])) Send(list[i], was[i] ? "OnDisable" : "OnEnable");
			}
		}

		/// <summary>
		/// Sends a message to every script on the object; returns how many had the method.
		/// </summary>
		internal static int Send(GameObject g, string message, params object[] args) {
			int count = 0;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				if (Send(b, message, args)) count++;
			}
			return count;
		}

		/// <summary>
		/// Calls a method by name, private ones included, with missing optional parameters at their
		/// defaults. An exception in the script is logged and the game goes on, as in Unity.
		/// </summary>
		static bool Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = Method(b.GetType(), message);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++) values[i] = i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
			try {
				m.Invoke(b, values);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		static MethodInfo Method(System.Type type, string name) {
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (System.Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
				m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			}
			return methods[key] = m;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (System.Exception e) {
				Debug.LogError(e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : time + wait.seconds;
			r.operation = r.body.Current as AsyncOperation;
			return true;
		}
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

	public enum SystemLanguage { English, Unknown }

	public static class Application {
		/// <summary>
		/// This is a settable field taken from the host system, while Unity's platform is read-only
		/// and reports the running player.
		/// </summary>
		public static RuntimePlatform platform = System.OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: System.OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }

		public static SystemLanguage systemLanguage {
			// Any language but English reads as Unknown in this stub, while Unity names many
			// languages.
			get { return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown; }
		}

		/// <summary>
		/// The switch happens at the end of the frame; an unknown scene is logged and the scene kept.
		/// </summary>
		public static void LoadLevel(string name) {
			if (Engine.HasScene(name)) {
				Engine.pending = name;
			} else {
				Debug.LogError("Level '" + name + "' is not in the build");
			}
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return Engine.pendingOperation = new AsyncOperation();
		}

		public static void Quit() {
			// Quit only sets Engine.quit here, while Unity closes the player.
			Engine.quit = true;
		}
	}

	public class AsyncOperation {
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			GameObject prefab;
			return Engine.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}
	}

	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue) {
			object v;
			return saved.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) {
			saved[key] = value;
		}

		public static float GetFloat(string key, float defaultValue) {
			object v;
			return saved.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			saved[key] = value;
		}
	}

	public static class Time {
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds in this stub, while Unity's deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}

		public static void LogError(object message) {
			System.Console.WriteLine("Error: " + message);
		}
	}
}
