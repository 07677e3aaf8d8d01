// The start: builds the levels through Levels, loads level 0 and runs one command a line from
// standard input (see README.md). PlayerPrefs live in PlayerPrefs.txt in the working directory.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.UseFile("PlayerPrefs.txt");
		Scene.builder = Levels.Build;
		Scene.Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// frames N | click PATH | send PATH METHOD [ARG] | type PATH TEXT | touch | pause | resume |
	/// screen [PATH]
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		GameObject target = words.Length > 1 ? Scene.Find(words[1]) : null;
		if (words.Length > 1 && target == null && words[0] != "frames")
		{
			Console.WriteLine("No object " + words[1]);
			return;
		}
		switch (words[0])
		{
			case "frames":
				Scene.RunFrames(int.Parse(words[1]));
				break;
			case "click":
				target.SendMessage("OnClick");
				break;
			case "send":
				target.SendMessage(words[2].Split(' ')[0], words[2].Contains(' ') ? Parse(words[2].Substring(words[2].IndexOf(' ') + 1)) : null);
				break;
			case "type":
				(target.GetComponent(typeof(UIInput)) as UIInput).text = words.Length > 2 ? words[2] : string.Empty;
				break;
			case "touch":
				Scene.Touch();
				break;
			case "pause":
			case "resume":
				Scene.Broadcast("OnApplicationPause", words[0] == "pause");
				break;
			case "screen":
				if (target != null)
					Print(target.transform, words[1]);
				else
					foreach (GameObject root in Scene.Roots())
						Print(root.transform, root.name);
				break;
			default:
				Console.WriteLine("Unknown command " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Several arguments are separated by "|".
	/// </summary>
	static object Parse(string arg)
	{
		if (arg.Contains('|'))
			return Array.ConvertAll(arg.Split('|'), Parse);
		int i;
		float f;
		bool b;
		if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			return i;
		if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse(arg, out b))
			return b;
		return arg;
	}

	/// <summary>
	/// The active objects under t: path, position, scale, label text, sprite name and alpha.
	/// </summary>
	static void Print(Transform t, string path)
	{
		if (!t.gameObject.active)
			return;
		StringBuilder s = new StringBuilder(path);
		s.Append(" pos=" + t.localPosition + " scale=" + t.localScale);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null)
			s.Append(" text=\"" + label.text + "\"");
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null)
			s.Append(" sprite=" + sprite.spriteName);
		UIWidget widget = t.GetComponent<UIWidget>();
		if (widget != null)
			s.Append(" alpha=" + widget.alpha.ToString(CultureInfo.InvariantCulture));
		Console.WriteLine(s);
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), path + "/" + t.GetChild(i).name);
	}
}
