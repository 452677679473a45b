using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes through the host, from empty PlayerPrefs and fresh script statics.</summary>
public abstract class Play
{
	/// <summary>The scripts' static fields as a new process has them.</summary>
	static readonly (FieldInfo field, object value)[] statics = typeof(Global).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	protected Play()
	{
		Scenes.Register();
		// All tests share this one file and the static Host, which is why parallel test runs are
		// turned off for the assembly.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "jaltador-test-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Host.Reset();
		// The statics were captured when Play was first touched, before any scene ran, so
		// restoring them undoes what earlier tests left behind.
		foreach (var (field, value) in statics)
			field.SetValue(null, value);
	}

	/// <summary>
	/// Scene 0 is the main menu and scene 1 the level menu, so level n is scene n + 1: Level(2)
	/// loads scene 3.
	/// </summary>
	protected static void Level(int level)
	{
		PlayerPrefs.SetInt("selectedLevel", level);
		Load(level + 1);
	}

	protected static void Load(int scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	protected static void Wait(float seconds)
	{
		// Assumes 30 frames a second and drops any part of a frame: Wait(2) runs 60 frames,
		// Wait(0.1f) runs 3.
		for (var frames = (int)(seconds * 30); frames > 0; frames--)
			Host.Frame();
	}

	protected static void Press(KeyCode key)
	{
		Host.Key(key);
		Host.Frame();
	}

	/// <summary>Clicks the button, then runs a frame more to show what it did.</summary>
	protected static void Click(string button)
	{
		// Only the first button with that name is clicked, at its centre.
		var rect = Host.screen.First(d => d.kind == "button" && d.name == button).rect;
		Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
		Host.Frame();
		Host.Frame();
	}

	protected static bool Shows(string name) => Host.screen.Any(d => d.name == name);
	protected static bool Logged(string line) => Host.log.Contains(line);
	protected static GameObject[] All(string name) => Host.Active().Where(o => o.name == name).ToArray();
	protected static T Script<T>(string obj) where T : Component => GameObject.Find(obj).GetComponent<T>();

	/// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
	protected static void Until(Func<bool> condition, float seconds = 30)
	{
		// The condition is checked before each frame, so no frame runs if it already holds; a
		// timeout fails the test.
		for (var frames = (int)(seconds * 30); !condition() && frames > 0; frames--)
			Host.Frame();
		Assert.True(condition());
	}

	/// <summary>Kills every enemy in the scene, then lets the game see it.</summary>
	protected static void DestroyEnemies()
	{
		// Enemies are found by the "stag" tag, not by name.
		foreach (var enemy in Host.Active().Where(o => o.tag == "stag"))
			GameObject.Destroy(enemy);
		Wait(0.1f);
	}

	/// <summary>Until the first enemy has reached the player.</summary>
	protected static void WaitForAttack() => Until(() => Global.attackOnPlayer);
}
