// Test helper: every test starts from a clean engine and clean PlayerPrefs, on a scene from the
// start's builder.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scenes
{
	/// <summary>
	/// Level 1 after its first frame (every Start has run).
	/// </summary>
	public static void Game()
	{
		Load(1);
		Scene.RunFrames(1);
	}

	public static void Load(int level)
	{
		PlayerPrefs.DeleteAll();
		foreach (Type t in typeof(GameEngine).Assembly.GetTypes())
		{
			FieldInfo f = t.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
			if (f != null)
				f.SetValue(null, null);
		}
		Scene.builder = Levels.Build;
		Scene.Load(level);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	public static GameObject Find(string path)
	{
		return Scene.Find(path);
	}

	public static T Get<T>(string path) where T : Component
	{
		return Scene.Find(path).GetComponent<T>();
	}
}
