using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: builds each scene in code, runs the frames and carries the
/// commands read from standard input (taps, tilts, the back key) to the game's scripts. What the
/// screen would show is printed after each command.
/// </summary>
public partial class Host {

	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

	public static void Main () {
		Host host = new Host ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			host.Run (line);
		}
		// Unity writes the PlayerPrefs when the player closes.
		PlayerPrefs.Save ();
	}

	public Host () {
		Application.quitRequested = false;
		Input.acceleration = Vector3.zero;
		Load (0);
	}

	public void Run (string line) {
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		Dictionary<object, string> before = Shown ();
		string error = Do (words);
		if (error != null) {
			Console.WriteLine (line + ": " + error);
			return;
		}
		foreach (KeyValuePair<object, string> item in Shown ()) {
			string old;
			// A text that comes into view is shown; an object is shown or hidden only once it exists.
			if (before.TryGetValue (item.Key, out old) ? old != item.Value : !(item.Key is GameObject)) {
				Console.WriteLine (item.Value);
			}
		}
	}

	string Do (string[] words) {
		float x, y;
		switch (words[0]) {
		case "wait":
			if (words.Length != 2 || !TryParse (words[1], out x)) {
				return "wait takes seconds";
			}
			// Time adds up in floats, as the scripts' own timers do.
			for (float time = 0; time < x && !Application.quitRequested; time += Time.deltaTime) {
				Frame ();
			}
			return null;
		case "tilt":
			if (words.Length != 3 || !TryParse (words[1], out x) || !TryParse (words[2], out y)) {
				return "tilt takes X and Y";
			}
			Input.acceleration = new Vector3 (x, y, 0);
			return null;
		case "back":
			Input.keyUp = KeyCode.Escape;
			Frame ();
			Input.keyUp = KeyCode.None;
			return null;
		case "show":
			GameObject panel = words.Length == 2 ? Find (words[1], false) : null;
			if (panel == null) {
				return "no such object";
			}
			panel.SetActive (true);
			Frame ();
			return null;
		case "tap":
		case "slide":
			GameObject target = words.Length == 3 ? Find (words[1], true) : null;
			if (target == null) {
				return "no such active object";
			}
			foreach (Component component in GameObject.loaded.ToArray ()) {
				if (component.gameObject == target && component.GetType ().GetMethod ("Button" + words[2]) != null) {
					Frame (() => {
						Call (component, "Enter" + words[2]);
						if (words[0] == "slide") {
							Call (component, "Exit" + words[2]);
						}
						Call (component, "Button" + words[2]);
						Call (component, "Exit" + words[2]);
					});
					return null;
				}
			}
			return "no such button";
		}
		return "unknown command";
	}

	static bool TryParse (string word, out float value) {
		return float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static GameObject Find (string name, bool active) {
		foreach (Component component in GameObject.loaded) {
			if (component.gameObject.name == name && (component.gameObject.activeSelf || !active)) {
				return component.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// What the screen shows: each object shown or hidden, and each text and sprite in view.
	/// </summary>
	Dictionary<object, string> Shown () {
		Dictionary<object, string> shown = new Dictionary<object, string> ();
		foreach (Component component in GameObject.loaded) {
			string name = component.gameObject.name;
			GameObject panel;
			shown[component.gameObject] = name + (component.gameObject.activeSelf ? " shown" : " hidden");
			if (!component.gameObject.activeSelf || panels.TryGetValue (component, out panel) && !panel.activeSelf) {
				continue;
			}
			if (component is GUIText) {
				shown[component] = name + ": " + ((GUIText)component).text;
			} else if (component is SpriteRenderer || component is Image) {
				Sprite sprite = component is Image ? ((Image)component).sprite : ((SpriteRenderer)component).sprite;
				if (sprite != null) {
					shown[component] = name + ": " + sprite.name;
				}
			}
		}
		return shown;
	}

	static void Call (Component component, string method, params object[] arguments) {
		MethodInfo info = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (info != null) {
			info.Invoke (component, arguments);
		}
	}

	/// <summary>
	/// Awake and Start once, when a script is first active, before its first Update.
	/// </summary>
	void Begin () {
		foreach (Component component in GameObject.loaded.ToArray ()) {
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && behaviour.gameObject.activeSelf) {
				if (started.Add (behaviour)) {
					Call (behaviour, "Awake");
					Call (behaviour, "Start");
				}
			}
		}
	}

	/// <summary>
	/// One frame of 0.02 s: Awake and Start where they are due, the touch input, Update and
	/// FixedUpdate, the physics step, then a level that a script asked for.
	/// </summary>
	void Frame (Action input = null) {
		Begin ();
		if (input != null) {
			input ();
		}
		foreach (Component component in GameObject.loaded.ToArray ()) {
			if (component is MonoBehaviour && started.Contains ((MonoBehaviour)component) && component.gameObject.activeSelf) {
				Call (component, "Update");
				Call (component, "FixedUpdate");
			}
		}
		GameObject finish = GameObject.FindGameObjectWithTag ("Finish");
		foreach (Component component in GameObject.loaded.ToArray ()) {
			Rigidbody body = component as Rigidbody;
			if (body != null && body.gameObject.activeSelf) {
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				if (finish != null && Math.Abs (finish.transform.position.x - body.transform.position.x) <= 1.5f
				    && Math.Abs (finish.transform.position.z - body.transform.position.z) <= 1.5f) {
					foreach (Component script in GameObject.loaded.ToArray ()) {
						if (script.gameObject == body.gameObject) {
							Call (script, "OnTriggerEnter", finish.GetComponent<Collider> ());
						}
					}
				}
			}
		}
		if (Application.levelRequested >= 0) {
			Load (Application.levelRequested);
		}
	}
}
