// Stand-in for the game engine's Screen, Input, Time, Application, Camera and Debug: only the members
// the scripts in src/ and the plug-in stand-ins call. The start sets the screen and the input.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width, height;
		public static bool autorotateToPortrait;
	}

	public static class Input
	{
		internal static KeyCode? held;

		public static bool GetKey(KeyCode key)
		{
			return held == key;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static bool hasQuit;

		public static void Quit()
		{
			hasQuit = true;
		}

		// No browser here: the address is shown.
		public static void OpenURL(string url)
		{
			Debug.Log("opened " + url);
		}
	}

	public class Camera : Object
	{
		// No camera renders here.
		public static Camera current;

		public Color backgroundColor;
	}

	public static class Debug
	{
		// What was logged since the start last printed it.
		public static readonly List<string> log = new List<string>();

		public static void Log(object message)
		{
			log.Add(message.ToString());
		}
	}
}
