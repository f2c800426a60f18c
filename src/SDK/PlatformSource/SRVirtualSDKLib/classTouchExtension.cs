using UnityEngine;

namespace SRInputDeviceLib
{
	public static class classTouchExtension
	{
		/// <summary>Copies the engine's touch into the finger.</summary>
		public static void Touch2SRTouch(Touch touch, SRTouch finger)
		{
			// Only the position; the phase can be set only through SRTouch.Update.
			finger.position = touch.position;
		}
	}
}
