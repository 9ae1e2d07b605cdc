// Stand-in for the game engine's player loop, which is not part of its scripting API: the start fills
// the scene and runs its frames here. As the engine does, it sends Start, Update and OnGUI to each
// script by name, whatever their access.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<MonoBehaviour> scene = new List<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// One frame: Start on each script before its first frame, then Update and OnGUI on each. The
		/// touch (screen pixels from the top left) and the key are this frame's input.
		/// </summary>
		public static void Frame((float x, float y)? touch = null, KeyCode? key = null)
		{
			foreach (MonoBehaviour script in scene.ToArray())
				if (started.Add(script))
					Send(script, "Start");

			Time.deltaTime = 1f / Application.targetFrameRate;
			foreach (MonoBehaviour script in scene.ToArray())
				Send(script, "Update");

			Input.held = key;
			GUI.touch = touch;
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in scene.ToArray())
			{
				// The engine starts each OnGUI with the GUI's colour and enabled state reset.
				GUI.color = Color.white;
				GUI.enabled = true;
				Send(script, "OnGUI");
			}
		}

		private static void Send(MonoBehaviour script, string message)
		{
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}
}
