// A plain stand-in for the Unity engine: only the members that the game's scripts call, and the
// engine's loop that they rely on (scene loads, Awake, Start, Update, Invoke on scaled time, key
// presses). The host in example/ names the scenes and builds their objects.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour {

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		// Unity calls Awake, Start, Update and Invoke's methods by name, private ones too.
		internal void Call (string methodName) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class GameObject {

		public string name;
		public bool activeInHierarchy = true;

		public GameObject (string name) {
			this.name = name;
		}

		public void SetActive (bool value) {
			activeInHierarchy = value;
		}
	}

	public static class PlayerPrefs {

		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Time {
		public static float timeScale = 1f;
		// Scaled time: it stands still while timeScale is 0.
		public static float time;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input {

		// The key pressed in this frame, if any.
		public static KeyCode? down;

		public static bool GetKeyDown (KeyCode key) {
			return down == key;
		}
	}

	public static class Application {

		public static string loadedLevelName;

		public static int loadedLevel {
			get { return Array.IndexOf (Engine.scenes, loadedLevelName); }
		}

		// As in Unity, the scene loads at the end of the frame.
		public static void LoadLevel (string name) {
			if (Array.IndexOf (Engine.scenes, name) < 0)
				MonoBehaviour.print ("Scene '" + name + "' couldn't be loaded");
			else
				Engine.next = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.scenes[index]);
		}

		public static void OpenURL (string url) {
			MonoBehaviour.print ("OpenURL " + url);
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	// The engine's loop, which the host drives.
	public static class Engine {

		public const float deltaTime = 0.25f;
		public static string[] scenes;
		public static Func<string, MonoBehaviour[]> build;
		public static MonoBehaviour[] scripts = new MonoBehaviour[0];
		public static string next;
		public static bool quit;
		internal static List<(MonoBehaviour script, string methodName, float time)> invokes = new List<(MonoBehaviour, string, float)> ();

		public static void Frame () {
			foreach (var script in scripts)
				script.Call ("Update");
			foreach (var due in invokes.FindAll (i => i.time <= Time.time)) {
				invokes.Remove (due);
				due.script.Call (due.methodName);
			}
			Time.time += deltaTime * Time.timeScale;
			Input.down = null;
			if (next != null)
				Load ();
		}

		// Drops the old scene's scripts and their Invokes, then wakes and starts the new scene's.
		static void Load () {
			Application.loadedLevelName = next;
			next = null;
			invokes.Clear ();
			scripts = build (Application.loadedLevelName);
			foreach (var script in scripts)
				script.Call ("Awake");
			foreach (var script in scripts)
				script.Call ("Start");
		}
	}
}

namespace UnityEngine.UI {

	public class Text {
		public string text;
	}
}
