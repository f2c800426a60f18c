// Stand-in for the Unity engine: a texture held as its pixels (there is no GPU to upload to).
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGBA32,
		ARGB32
	}

	public enum TextureWrapMode
	{
		Clamp
	}

	public enum FilterMode
	{
		Point
	}

	public class Texture2D : Object
	{
		Color[] m_pixels;

		public int width { get; }
		public int height { get; }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			m_pixels = new Color[width * height];
		}

		public Color[] GetPixels()
		{
			return (Color[])m_pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			colors.CopyTo(m_pixels, 0);
		}

		public void Apply(bool updateMipmaps)
		{
		}
	}
}
