using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game through the host, as typed lines, from a clean engine state, with no scene loaded.
public abstract class Jobs {

	StringWriter output = new StringWriter ();

	protected Jobs () {
		Engine.scripts = new MonoBehaviour[0];
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Console.SetOut (output);
	}

	// Returns what the lines printed.
	protected string Run (params string[] lines) {
		output.GetStringBuilder ().Clear ();
		foreach (var line in lines)
			Host.Run (line);
		return output.ToString ();
	}

	// The four ads of a rotation, each with the index that it stores for the next.
	protected static (string ad, int next)[] rotation = { ("ad: interstitial", 1), ("ad: Heyzap", 2), ("ad: AppLovin", 3), ("ad: Unity, AppLovin or AdMob", 0) };

	// Loads a level as on a first run: level 1, target 5.
	protected string Level (string scene = "level1") {
		PlayerPrefs.SetInt ("levelNo", 1);
		return Run ("load " + scene);
	}

	// Counts the ads shown, the banner included.
	protected static int Ads (string shown) {
		return shown.Split ("ad: ").Length - 1;
	}

	// The loading screen: an ad at 1.5 s, the next scene at 5 s and not before.
	protected void AdThenLoad (string from, string to) {
		Assert.Equal (0, Ads (Run ("wait 1.25")));
		Assert.Contains ("ad: interstitial", Run ("wait 0.25"));
		Run ("wait 3.25");
		Assert.Equal (from, Application.loadedLevelName);
		Run ("wait 0.25");
		Assert.Equal (to, Application.loadedLevelName);
	}

	protected static bool Shown (string name) {
		return Host.objects.Find (o => o.name == name).activeInHierarchy;
	}
}
