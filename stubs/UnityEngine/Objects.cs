// A stand-in for the Unity engine: objects, components and the messages Unity sends them.
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var c in source.components) {
				// A memberwise copy shares every reference field with the template, unlike Unity,
				// which points references to the original's own objects at the clone instead.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.components.Find(c => c.GetType() == original.GetType());
		}

		public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

		public static void Destroy(Object obj, float t) {
			Engine.timers.Add(new Engine.Timer { owner = obj, left = t, run = () => Destroy(obj) });
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// For the host: adds a component, each public GUIStyle field holding an empty GUIStyle as Unity's serializer gives.
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
				f.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { owner = gameObject, left = time, rate = repeatRate, run = () => Send(methodName) });
		}

		public static void print(object message) { Debug.Log(message); }

		internal void Send(string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class Collider : Component { public bool isTrigger; }
	public class Collision { public GameObject gameObject; }
	public class Rigidbody : Component { public bool useGravity, isKinematic; }
	public class GUIText : Component { public string text; }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public static class AudioListener { public static bool pause; }

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			// Prints a line naming the clip instead of playing sound.
			if (!AudioListener.pause) Console.WriteLine("sound " + clip);
		}
	}

	public enum PlayMode { StopAll }
	public class AnimationState { public float speed = 1; }

	public class Animation : Component {
		/// <summary>
		/// Each lookup returns a new state, so setting its speed has no effect, whereas Unity
		/// returns the clip's stored state.
		/// </summary>
		public AnimationState this[string name] { get { return new AnimationState(); } }
		public void Play(string animation, PlayMode mode) { Console.WriteLine("animation " + animation); }
	}
}
