// Stand-in for the Unity engine: reads a file:// address at once and decodes its image with StbImageSharp.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
	public class WWW
	{
		public bool isDone => true;
		public string error { get; }
		public Texture2D texture { get; }

		public WWW(string url)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(url.Replace("file://", "")), ColorComponents.RedGreenBlueAlpha);
				Color[] pixels = new Color[image.Width * image.Height];
				for (int i = 0; i < pixels.Length; i++)
					pixels[i] = new Color(image.Data[i * 4] / 255f, image.Data[i * 4 + 1] / 255f, image.Data[i * 4 + 2] / 255f, image.Data[i * 4 + 3] / 255f);
				texture = new Texture2D(image.Width, image.Height, TextureFormat.RGBA32, false);
				texture.SetPixels(pixels);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}
