using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test drives the game through the start's scenes and commands, from a fresh scene and fresh
/// PlayerPrefs and GameData; engine state is static, so tests run one at a time.
/// </summary>
public abstract class Play {
	static readonly RuntimePlatform platform = Application.platform;
	static readonly FieldInfo[] data = typeof(GameData).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] initial = data.Select(f => f.GetValue(null)).ToArray();
	readonly StringWriter log = new StringWriter();

	protected Play() {
		Console.SetOut(log);
		// Lets go of what an earlier test held; the frame of Open clears it.
		foreach (KeyCode key in Enum.GetValues<KeyCode>()) Input.SetKey(key, false);
		Input.SetTouch(0, TouchPhase.Ended, new Vector2(0, 0));
		Program.Open();
		for (int i = 0; i < data.Length; i++) data[i].SetValue(null, initial[i]);
		PlayerPrefs.saved.Clear();
		Application.platform = platform;
		Engine.quit = false;
	}

	protected static void Run(params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}

	protected static void Load(string scene) {
		Run("load " + scene, "wait 0.02");
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static Transform T(string path) {
		return GameObject.Find(path).transform;
	}

	protected static C Get<C>(string path) where C : Component {
		return GameObject.Find(path).GetComponent<C>();
	}

	/// <summary>
	/// Whether the command makes the game log the line.
	/// </summary>
	protected bool Logs(string command, string line) {
		log.GetStringBuilder().Clear();
		Run(command);
		return log.ToString().Contains(line + Environment.NewLine);
	}

	/// <summary>
	/// Parks the car in the slot and runs frames until the round is won.
	/// </summary>
	protected static void Win() {
		Run("move Car 0 0.6 8");
		for (int i = 0; i < 100 && !GameData.isWin; i++) Run("wait 0.02");
		Assert.True(GameData.isWin);
	}
}
