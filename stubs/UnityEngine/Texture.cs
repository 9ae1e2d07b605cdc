// Stand-in for the game engine's textures and Resources: only the members the scripts in src/ call.
// A texture keeps its pixels, so that a printed screen tells the colour it draws.
using System;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		private readonly int width, height;
		private readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		// Takes the first width*height colours of the array, row by row.
		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, pixels, pixels.Length);
		}

		// The engine uploads the pixels to the graphics card here; the stand-in draws from them as
		// they are.
		public void Apply()
		{
		}

		// Art shows its name, a generated texture the colour at its centre.
		public override string ToString()
		{
			return name != "" ? name : pixels[height / 2 * width + width / 2].ToString();
		}
	}

	public static class Resources
	{
		// Art ships as Resources/<path>.png beside the program; art that is not there loads as null.
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D(0, 0) { name = path } : null;
		}
	}
}
