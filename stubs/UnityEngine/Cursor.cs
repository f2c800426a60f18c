// Stand-in for the Unity engine: the cursor; the host reads back its texture and hotspot.
namespace UnityEngine
{
	public enum CursorLockMode
	{
		None,
		Locked
	}

	public enum CursorMode
	{
		Auto
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		public static Texture2D texture { get; private set; }
		public static Vector2 hotspot { get; private set; }

		// A null texture is the default cursor.
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Cursor.texture = texture;
			Cursor.hotspot = hotspot;
		}
	}
}
