using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The engine host's part: loads the "Menu" scene, then reads the player's commands until QUIT or
/// the end of input, runs a second of frames after each and prints what the last frame drew.
/// Commands: click TEXT [N], slider N VALUE, touch X Y DX DY, wait SECONDS, hit NAME.
/// The argument, when given, names the menu that the splash leads to.
/// </summary>
public static class Program
{
	private static int errorsShown;

	public static void Main(string[] args)
	{
		EngineHost.Reset();
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "naval-shooter");
		Directory.CreateDirectory(folder);
		EngineHost.PrefsFile = Path.Combine(folder, "player.prefs");
		if (args.Length > 0)
			Scenes.SplashNext = args[0];
		Scenes.Register();
		EngineHost.LoadLevel("Menu");
		EngineHost.Run(1f);
		Print();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			string rest = string.Join(" ", words, 1, words.Length - 1);
			float seconds = 1f;
			switch (words[0])
			{
				case "click":
					Click(rest);
					break;
				case "slider":
					EngineHost.SetSlider(int.Parse(words[1]), float.Parse(words[2]));
					break;
				case "touch":
					EngineHost.Touch(new Vector2(float.Parse(words[1]), float.Parse(words[2])), new Vector2(float.Parse(words[3]), float.Parse(words[4])));
					break;
				case "wait":
					seconds = float.Parse(words[1]);
					break;
				case "hit":
					Hit(rest);
					break;
				default:
					Console.WriteLine("commands: click TEXT [N], slider N VALUE, touch X Y DX DY, wait SECONDS, hit NAME");
					continue;
			}
			EngineHost.Run(seconds);
			Print();
		}
	}

	/// <summary>
	/// TEXT as drawn, or TEXT and then N for the Nth control with that text; a lone N clicks the
	/// Nth control without text, such as a picture button.
	/// </summary>
	private static void Click(string rest)
	{
		int number = 1;
		int last = rest.LastIndexOf(' ');
		string text = rest;
		int given;
		if (!EngineHost.Click(rest) && int.TryParse(rest.Substring(last + 1), out given))
		{
			number = given;
			text = last < 0 ? string.Empty : rest.Substring(0, last);
		}
		if (!EngineHost.Click(text, number))
			Console.WriteLine("no control \"" + text + "\" " + number + " on screen");
	}

	/// <summary>
	/// The warship's trigger contact with the active object NAME, or with a fresh copy of the
	/// mission's inactive template NAME placed at the ship.
	/// </summary>
	private static void Hit(string name)
	{
		GameObject warship = GameObject.Find("Warship");
		GameObject other = GameObject.Find(name);
		if (other == null && warship != null && Scenes.Templates.ContainsKey(name))
			other = (GameObject)UnityEngine.Object.Instantiate(Scenes.Templates[name], warship.transform.position, Quaternion.identity);
		if (warship == null || other == null)
		{
			Console.WriteLine("nothing named " + name + " can hit the warship here");
			return;
		}
		EngineHost.TriggerEnter(warship, other.GetComponent<Collider>());
	}

	private static void Print()
	{
		Console.WriteLine("== " + Application.loadedLevelName);
		foreach (GuiEntry entry in EngineHost.LastPass)
		{
			// The backdrops' empty panels carry nothing to read.
			if (entry.Style == "Box" && string.IsNullOrEmpty(entry.Text))
				continue;
			Console.WriteLine("  " + entry);
		}
		for (; errorsShown < EngineHost.Errors.Count; errorsShown++)
			Console.WriteLine("error: " + EngineHost.Errors[errorsShown].Message);
	}
}
