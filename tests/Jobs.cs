using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game through the host, as typed lines, from a clean engine state.
public abstract class Jobs {

	StringWriter output = new StringWriter ();

	protected Jobs () {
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

	protected static bool Shown (string name) {
		return Host.objects.Find (o => o.name == name).activeInHierarchy;
	}
}
