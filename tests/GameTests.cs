using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's Host, as the start command does, from a clean PlayerPrefs.
/// </summary>
public class GameTests {

	public GameTests () {
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Starts the game, runs the commands after the splash and returns what was printed.
	/// </summary>
	static string Play (params string[] commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Host host = new Host ();
		host.Run ("wait 3");
		foreach (string command in commands) {
			host.Run (command);
		}
		return output.ToString ();
	}

	[Fact]
	public void StartCommandPlaysMapOneToTheWin () {
		string output = Play ("tap Menu Map1", "tap Introduce Play", "wait 5", "tilt 0 0.5", "wait 2");
		Assert.Contains ("scene 1\n", output);
		Assert.Contains ("text_Introduce: Pyramid of Giza\n", output);
		Assert.Contains ("scene 2\n", output);
		Assert.Contains ("text_lookTime: 5\n", output);
		Assert.Contains ("Win shown\ntext_map: Pyramid of Giza\ntext_difficult: Difficult: Easy\ntext_playTime: Time: 0.7 s\n", output);
		Assert.Contains ("ad: Unity Ads default\n", output);
	}
}
