using UnityEngine;

namespace SRInputDeviceLib
{
	public enum FingerPhase
	{
		FINGER_NONE,
		FINGER_START,
		FINGER_MOVE,
		FINGER_STATIONARY,
		FINGER_END
	}

	/// <summary>One finger of the SDK's touches; Index -1 is the empty touch.</summary>
	public class SRTouch
	{
		public int Index { get; private set; }
		/// <summary>
		/// A public setter, so that Touch2SRTouch can copy the engine's position in.
		/// </summary>
		public Vector2 position { get; set; }
		/// <summary>
		/// Stays FINGER_NONE, the enum's default, until Update sets it.
		/// </summary>
		public FingerPhase phase { get; private set; }

		public SRTouch(int index)
		{
			Index = index;
		}

		/// <summary>This frame's phase and position.</summary>
		public void Update(FingerPhase newPhase, Vector2 newPosition)
		{
			phase = newPhase;
			position = newPosition;
		}

		/// <summary>Ends the frame; a PC finger keeps nothing past it.</summary>
		public void PostUpdate()
		{
		}
	}
}
