using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>The cursor of an input device.</summary>
	public interface ISRCursor
	{
		CursorLockMode CursorLockMode { get; set; }
		bool CursorVisible { get; set; }
		/// <summary>
		/// While locked, this is the pinned screen point, with y negated.
		/// </summary>
		Vector3 LockedPosition { get; }
		Vector3 ScreenPointPosition { get; }
	}
}
