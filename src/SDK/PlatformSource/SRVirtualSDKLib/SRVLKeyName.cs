/*
 * Holds the 67 Unity input names, one for each VLKeyCode member, in the same order as the enum's
 * rising values. An index into pcKeyName therefore pairs a name with a code.
 */
namespace SRInputDeviceLib
{
	/// <summary>
	/// For example, pcKeyName[5] is "space", the sixth member, Space = 32, and index 66 is "mouse
	/// 2", matching Mouse2.
	/// </summary>
	public static class SRVLKeyName
	{
		/// <summary>Unity's input names of the VLKeyCode codes, in their rising order.</summary>
		public static readonly string[] pcKeyName =
		{
			"none", "backspace", "tab", "return", "escape", "space",
			"0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
			"a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m",
			"n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z",
			"up", "down", "right", "left",
			"f1", "f2", "f3", "f4", "f5", "f6", "f7", "f8", "f9", "f10", "f11", "f12",
			"right shift", "left shift", "right ctrl", "left ctrl", "right alt", "left alt",
			"mouse 0", "mouse 1", "mouse 2"
		};
	}
}
