// Stand-in for the Unity 4 engine (UnityEngine and UnityEngine.UI): only the members that the
// game's scripts and the example call. Nothing is drawn and there is no physics engine: the
// example (example/Host.cs) runs the frames, moves the rigidbodies and loads the scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					copy.Add ((Component)component.MemberwiseClone ());
				}
			}
			return copy;
		}
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// The components of the loaded scene in the order they were added; the example clears it on
		/// each load.
		/// </summary>
		public static List<Component> loaded = new List<Component> ();

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get; private set; }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Add (new T ());
		}

		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			loaded.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (Component component in loaded) {
				if (component.gameObject.activeSelf && component.gameObject.tag == tag) {
					return component.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>
		/// A mass of 1: the force changes the velocity over one frame.
		/// </summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;

		public void Play () {
			Console.WriteLine ("sound: " + gameObject.name);
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class GUIText : Component {
		public string text;
	}

	/// <summary>
	/// Art is not here: a sprite is a blank with a name.
	/// </summary>
	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	/// <summary>
	/// Nothing turns here, so a rotation carries no value.
	/// </summary>
	public struct Quaternion {
		public static Quaternion Euler (Vector3 euler) {
			return new Quaternion ();
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Min (1f, Math.Max (0f, value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public enum KeyCode { None, Escape = 27 }

	/// <summary>
	/// The example sets the tilt and the key that comes up, as the device would.
	/// </summary>
	public static class Input {
		public static Vector3 acceleration;
		public static KeyCode keyUp;

		public static bool GetKeyUp (KeyCode key) {
			return keyUp == key;
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// A level asked for is loaded by the example at the end of the frame.
	/// </summary>
	public static class Application {
		public static int loadedLevel;
		public static int levelRequested = -1;
		public static bool quitRequested;

		public static void LoadLevel (int index) {
			levelRequested = index;
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			quitRequested = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("url: " + url);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, read back at first use.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] pair = line.Split ('=');
							values[pair[0]] = pair[1];
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key) {
			string value;
			return Values.TryGetValue (key, out value) ? int.Parse (value) : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key) {
			string value;
			return Values.TryGetValue (key, out value) ? float.Parse (value, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetFloat (string key, float value) {
			Values[key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in Values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}

		public static void DeleteAll () {
			values = new Dictionary<string, string> ();
		}
	}

	/// <summary>
	/// The log is not the screen: it goes to standard error.
	/// </summary>
	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		public Sprite sprite;
	}
}
