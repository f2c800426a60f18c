// Stand-in for the Unity engine: the input the SDK reads; the host presses keys and sets the mouse and touches.
using System.Collections.Generic;

namespace UnityEngine
{
	// Unity's key numbers; the SDK only casts to them.
	public enum KeyCode
	{
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> m_held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> m_down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> m_up = new HashSet<KeyCode>();

		public static bool anyKey => m_held.Count > 0;
		public static bool anyKeyDown => m_down.Count > 0;
		public static Vector3 mousePosition { get; set; }
		public static Vector2 mouseScrollDelta { get; set; }
		public static bool mousePresent { get; set; } = true;
		/// <summary>
		/// Settable so the host can feed touches; Unity's is read-only.
		/// </summary>
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool touchSupported { get; set; }
		public static bool multiTouchEnabled { get; set; }
		public static string compositionString { get; set; } = "";
		public static Vector2 compositionCursorPos { get; set; }
		public static Gyroscope gyro { get; } = new Gyroscope();

		public static bool GetKey(KeyCode key)
		{
			return m_held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return m_down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return m_up.Contains(key);
		}

		// Host hooks: Down and Up last until the end of the frame.
		public static void PressKey(KeyCode key)
		{
			if (m_held.Add(key))
				m_down.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			if (m_held.Remove(key))
				m_up.Add(key);
		}

		internal static void EndFrame()
		{
			m_down.Clear();
			m_up.Clear();
		}
	}
}
