// Stand-in for the game engine's immediate-mode GUI: only the members the scripts in src/ call. It
// draws nothing; it records what each frame draws, one line per label, button and texture, for the
// start to print, and a button takes the frame's touch.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static bool enabled = true;

		public static readonly List<string> drawn = new List<string>();
		internal static (float x, float y)? touch;

		public static void Label(Rect position, string text)
		{
			Label(position, text, skin.label);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add("label " + position + " " + text.Replace("\n", "\\n"));
		}

		/// <summary>
		/// True in the frame of a touch inside the button while the GUI is enabled. A touch goes to one
		/// control: the first enabled button drawn under it.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + position + (text == "" ? "" : " " + text) + (enabled ? "" : " (disabled)"));
			if (!enabled || touch == null || !position.Contains(touch.Value))
				return false;
			touch = null;
			return true;
		}

		// A destroyed texture draws nothing.
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null && image.destroyed)
				return;
			drawn.Add("texture " + position + " " + image);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			alignment = other.alignment;
			normal.textColor = other.normal.textColor;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
