// Stand-in for the game engine's Color, Rect, TextAnchor and KeyCode: only the members the scripts in
// src/ call.
namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		/// <summary>
		/// Pure yellow in this stub, unlike Unity, whose yellow is (1, 0.92, 0.016, 1).
		/// </summary>
		public static Color yellow { get { return new Color(1, 1, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		// As a printed screen shows it: #RRGGBB.
		public override string ToString()
		{
			// Alpha is left out, unlike Unity, whose Color.ToString gives RGBA with all four
			// channels.
			return "#" + Hex(r) + Hex(g) + Hex(b);
		}

		private static string Hex(float channel)
		{
			return ((int)System.Math.Round(channel * 255)).ToString("X2");
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool Contains((float x, float y) point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return $"{x:0},{y:0} {width:0}x{height:0}";
		}
	}

	public enum TextAnchor { UpperCenter, MiddleCenter }

	public enum KeyCode { Escape }
}
