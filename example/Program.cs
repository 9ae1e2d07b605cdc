// The start: plays the game engine's part for the scripts in src/. It creates the scene's two scripts,
// GameController and IABController, runs their frames and reads one command a line:
//   tap X Y       one frame with a touch at X,Y (screen pixels from the top left)
//   key escape    one frame with the back key held
//   wait SECONDS  frames with no input
// Each command is followed by 0.4 s of frames with no input, as a person's touches are that far apart;
// then the last frame's screen is printed, with what the stand-ins showed meanwhile, and a blank line.
// It ends when the game quits or the input ends.
// Arguments: [WIDTH HEIGHT [PREFS_FILE]], by default 1080 1920 game.prefs (the saved preferences).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int width = args.Length > 1 ? int.Parse(args[0]) : 1080;
		int height = args.Length > 1 ? int.Parse(args[1]) : 1920;
		Console.Write(Launch(width, height, args.Length > 2 ? args[2] : "game.prefs"));

		string command;
		while (!Application.hasQuit && (command = Console.ReadLine()) != null)
			Console.Write(Run(command));
	}

	/// <summary>
	/// Loads the scene on a screen of the given size, with the saved preferences in the given file,
	/// and returns the first screen.
	/// </summary>
	public static string Launch(int width, int height, string prefsFile)
	{
		Screen.width = width;
		Screen.height = height;
		PlayerPrefs.Open(prefsFile);
		Engine.scene.Add(new GameController());
		Engine.scene.Add(new IABController());
		Engine.Frame();
		return Run("wait 0");
	}

	/// <summary>
	/// Runs one command and returns the screen printed after it.
	/// </summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "tap":
			Engine.Frame(touch: (float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
			break;
		case "key":
			Engine.Frame(key: Enum.Parse<KeyCode>(words[1], true));
			break;
		case "wait":
			Wait(double.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		default:
			return "commands: tap X Y, key escape, wait SECONDS\n\n";
		}
		Wait(0.4);

		List<string> lines = new List<string>(GUI.drawn);
		lines.AddRange(BannerClient.views.Where(view => view.OnScreen).Select(view => view.ToString()));
		lines.AddRange(Debug.log);
		Debug.log.Clear();
		if (Application.hasQuit)
			lines.Add("the game quit");
		return string.Join("\n", lines) + "\n\n";
	}

	private static void Wait(double seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds * Application.targetFrameRate) && !Application.hasQuit; frame++)
			Engine.Frame();
	}
}
