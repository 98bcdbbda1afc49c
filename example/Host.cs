// The host: does Unity's part for this game and no more. It builds each scene's objects with their
// scripts as the scenes would, loads "MainMenu" and takes typed lines as button presses and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public static List<GameObject> objects = new List<GameObject> ();

	static Host () {
		Engine.scenes = new[] { "MainMenu", "levelSelection", "RailCrossing OK" }.Concat (Enumerable.Range (1, 10).Select (i => "level" + i)).ToArray ();
		Engine.build = Build;
	}

	static MonoBehaviour[] Build (string scene) {
		objects.Clear ();
		if (scene == "MainMenu")
			return new MonoBehaviour[] { Wire (new menuManager (), "closeDialog") };
		if (scene == "levelSelection")
			return new MonoBehaviour[0];
		return new MonoBehaviour[] { Wire (new GamePlayManager (), "pauseDialog", "levelCompletePanel", "levelFailedPanel"), new GameScore () };
	}

	// Gives each public GameObject and Text field of the script an object; the named ones start hidden.
	static MonoBehaviour Wire (MonoBehaviour script, params string[] hidden) {
		foreach (var field in script.GetType ().GetFields ()) {
			if (field.FieldType == typeof (GameObject)) {
				var gameObject = new GameObject (field.Name);
				gameObject.SetActive (!hidden.Contains (field.Name));
				objects.Add (gameObject);
				field.SetValue (script, gameObject);
			} else if (field.FieldType == typeof (Text))
				field.SetValue (script, new Text ());
		}
		return script;
	}

	// Carries out one typed line, runs its frames and prints what the player sees.
	public static void Run (string line) {
		var words = line.Split (' ', 2);
		var frames = 1;
		var button = Engine.scripts.Select (s => (script: s, method: s.GetType ().GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))).FirstOrDefault (b => b.method != null);
		if (line == "esc")
			Input.down = KeyCode.Escape;
		else if (line == "crash")
			PlayerPrefs.SetInt ("crash", 1);
		else if (line == "cross")
			GameScore.R_T--;
		else if (words[0] == "wait" && float.TryParse (words[^1], out var seconds))
			frames = (int) (seconds / Engine.deltaTime);
		else if (words[0] == "load" && words.Length > 1)
			Application.LoadLevel (words[1]);
		else if (button.method != null)
			button.method.Invoke (button.script, null);
		else
			MonoBehaviour.print ("unknown command: " + line);
		for (var i = 0; i < frames; i++)
			Engine.Frame ();

		var status = Application.loadedLevelName + " | time " + Time.timeScale + " | volume " + AudioListener.volume + " | shown:" + string.Concat (objects.Where (o => o.activeInHierarchy).Select (o => " " + o.name));
		var level = Engine.scripts.OfType<GamePlayManager> ().FirstOrDefault ();
		if (level != null)
			status += " | level " + level.leveltext.text + " | target " + level.TargetText.text + " | R_T " + GameScore.R_T;
		MonoBehaviour.print (status);
	}

	public static void Main () {
		Run ("load MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Run (line.Trim ());
	}
}
