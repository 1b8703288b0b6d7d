// A stand-in for the Unity engine: frames, scenes, time, input, storage and the host's reports.
namespace UnityEngine {
	/// The host's side: registers scenes, steps frames of 1/30 s, and gives one click and one key a frame.
	public static class Engine {
		internal class Timer { public Object owner; public float left, rate; public Action run; }

		public const float frame = 1 / 30f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> drawn = new List<string>();
		public static float? clickX, clickY;
		public static KeyCode key;
		public static bool quit;
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly HashSet<Object> doomed = new HashSet<Object>();
		internal static string nextLevel;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		/// A template that a spawner is given: it runs nothing and is not found.
		public static GameObject Prefab(string name) {
			var prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Load(string scene) {
			objects.Clear();
			timers.Clear();
			doomed.Clear();
			touching.Clear();
			Console.WriteLine("scene " + scene);
			scenes[scene]();
		}

		public static void Step() {
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (var b in behaviours.Where(b => !b.started)) {
				b.started = true;
				b.Send("Start");
			}
			foreach (var b in behaviours) b.Send("Update");
			foreach (var t in timers.ToArray()) {
				for (t.left -= Time.deltaTime; t.left <= 0 && timers.Contains(t); t.left += t.rate) {
					if (t.rate <= 0) timers.Remove(t);
					t.run();
				}
			}
			Touch();
			drawn.Clear();
			foreach (var b in behaviours) b.Send("OnGUI");
			clickX = clickY = null;
			key = KeyCode.None;
			foreach (var o in doomed) {
				objects.Remove(o as GameObject);
				(o as Component)?.gameObject.components.Remove((Component)o);
			}
			timers.RemoveAll(t => doomed.Contains(t.owner) || t.owner is Component c && doomed.Contains(c.gameObject));
			doomed.Clear();
			if (nextLevel != null) Load(nextLevel);
			nextLevel = null;
		}

		static void Touch() {
			var bodies = objects.Where(o => o.collider != null).ToArray();
			var now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < bodies.Length; i++)
				for (int j = i + 1; j < bodies.Length; j++) {
					GameObject a = bodies[i], b = bodies[j];
					// Bodies meet when their positions lie less than one unit apart, whatever
					// their collider shape or Rigidbody. Unity instead tests collider geometry and
					// sends these messages only when the pair has a Rigidbody.
					if (doomed.Contains(a.collider) || doomed.Contains(b.collider)
						|| (a.transform.position - b.transform.position).magnitude >= 1 || !now.Add((a, b)) || touching.Contains((a, b)))
						continue;
					bool trigger = a.collider.isTrigger || b.collider.isTrigger;
					Tell(a, trigger ? b.collider : new Collision { gameObject = b }, trigger);
					Tell(b, trigger ? a.collider : new Collision { gameObject = a }, trigger);
				}
			touching = now;
		}

		static void Tell(GameObject to, object other, bool trigger) {
			foreach (var b in to.components.OfType<MonoBehaviour>().ToArray())
				b.Send(trigger ? "OnTriggerEnter" : "OnCollisionEnter", other);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed 1/30 s times timeScale, unlike Unity, where deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		/// <summary>
		/// A fixed, writable 800×480, where Unity reports the real screen size through read-only
		/// properties.
		/// </summary>
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.nextLevel = name; }
		public static float GetStreamProgressForLevel(string levelName) { return Engine.scenes.ContainsKey(levelName) ? 1 : 0; }
		/// <summary>
		/// Only prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }

		public static void Quit() {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// The small text file that keeps the ints, one "key=value" a line; the host names it.
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key) { return Read().GetValueOrDefault(key); }

		public static void SetInt(string key, int value) {
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}
}
