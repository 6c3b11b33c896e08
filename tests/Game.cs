using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is the engine's, one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the start's scene with its commands, and reads what it shows.
/// </summary>
static class Game {
	public static GoldenNumbers Stats { get { return Get<GoldenNumbers> ("CurrentStats"); } }
	public static UpgradeBtn Button { get { return Get<UpgradeBtn> ("UpgradeButton"); } }

	public static string NewPrefs () { return Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".txt"); }

	/// <summary>A first run: no save.</summary>
	public static void Fresh () {
		PlayerPrefs.Load (NewPrefs ());
		Play.Build (false);
	}

	/// <summary>A later run from a save at this stage and gold; levels are pairs of upgrade and
	/// stored level.</summary>
	public static void Resume (int stage, float gold, params int[] levels) {
		PlayerPrefs.Load (NewPrefs ());
		PlayerPrefs.SetInt ("FirstRun", 1);
		PlayerPrefs.SetInt ("StagePrograess", stage);
		PlayerPrefs.SetFloat ("tempGoldFloat", gold);
		for (int i = 0; i < levels.Length; i += 2)
			PlayerPrefs.SetInt ("Upgrade" + levels [i], levels [i + 1]);
		Play.Build (false);
	}

	/// <summary>The whole start, with the prefs file and the typed input.</summary>
	public static void Start (string prefs, string input, params string[] mode) {
		Console.SetIn (new StringReader (input));
		string[] args = new string[mode.Length + 1];
		args [0] = prefs;
		mode.CopyTo (args, 1);
		Play.Main (args);
	}

	public static string Run (params string[] commands) {
		StringWriter output = new StringWriter ();
		foreach (string command in commands)
			Play.Command (command, output);
		return output.ToString ();
	}

	public static GameObject Find (string name) { return Play.FindAny (name); }
	public static T Get<T> (string name) where T : class { return Find (name).GetComponent<T> (); }
	public static Color Colour (string name) { return Get<SpriteRenderer> (name).material.color; }
	public static string SpriteOf (string name) { return Get<SpriteRenderer> (name).sprite.name; }
	public static float X (string name) { return Find (name).transform.position.x; }
	public static float ListY { get { return Find ("DragContainer").transform.localPosition.y; } }

	/// <summary>The digits PREFIX6 to PREFIX0 as drawn: a digit for each digit sprite, a space for
	/// a blank.</summary>
	public static string Number (string prefix) {
		string text = "";
		for (int i = 6; i >= 0; i--) {
			char last = SpriteOf (prefix + i) [SpriteOf (prefix + i).Length - 1];
			text += char.IsDigit (last) ? last : ' ';
		}
		return text;
	}
}
