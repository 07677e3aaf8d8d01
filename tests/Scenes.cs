// Test helper: every test starts from a clean engine and clean PlayerPrefs, on a scene from the
// start's builder, and drives it with the start's own commands.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scenes
{
	public const string GamePath = "UIRoot/Game-View/";
	public const string WindowPath = "UIRoot/MessageWindow/Window(Clone)/";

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

	/// <summary>
	/// From the main menu: new game, OK, the map's city, and the frames until the game plays.
	/// </summary>
	public static void Play()
	{
		Game();
		Run("click UIRoot/MainMenu-View/NewGame-Button", "click " + WindowPath + "OKButton", "click UIRoot/Map-View", "frames 60");
		Assert.True(GameEngine.GetInstance().GameTimePlaying());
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

	public static string Text(string path)
	{
		return Get<UILabel>(path).text;
	}

	public static int Gem(int x, int y)
	{
		return int.Parse(Get<UISprite>(GamePath + "Board/Gem" + x + "-" + y).spriteName.Substring(4));
	}

	/// <summary>
	/// Whether swapping the two jewels, as the sprites show them, lines up three.
	/// </summary>
	public static bool Matches(int x1, int y1, int x2, int y2)
	{
		int[,] t = new int[8, 8];
		for (int x = 0; x < 8; x++)
			for (int y = 0; y < 8; y++)
				t[x, y] = Gem(x, y);
		int s = t[x1, y1];
		t[x1, y1] = t[x2, y2];
		t[x2, y2] = s;
		for (int a = 0; a < 8; a++)
			for (int b = 0; b < 6; b++)
				if ((t[b, a] == t[b + 1, a] && t[b, a] == t[b + 2, a]) || (t[a, b] == t[a, b + 1] && t[a, b] == t[a, b + 2]))
					return true;
		return false;
	}

	/// <summary>
	/// A pair of neighbours {x1, y1, x2, y2} whose swap lines up three, or does not when match is false.
	/// </summary>
	public static int[] Pair(bool match)
	{
		for (int x = 0; x < 8; x++)
			for (int y = 0; y < 8; y++)
				for (int d = 0; d < 2; d++)
					if (x + 1 - d < 8 && y + d < 8 && Matches(x, y, x + 1 - d, y + d) == match)
						return new int[] { x, y, x + 1 - d, y + d };
		return null;
	}

	public static void Swap(int[] p)
	{
		Run("click " + GamePath + "Board/Gem" + p[0] + "-" + p[1], "click " + GamePath + "Board/Gem" + p[2] + "-" + p[3]);
	}
}
