using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>A gamepad of a device; on PC, the mouse cursor and its image.</summary>
	public interface ISRDeviceGamePad
	{
		GameObject gameobject { get; }
		int ID { get; }
		bool ShowLine { get; set; }
		bool anyKeyDown { get; }
		GameObject cursor { get; }

		LineRenderer GetLine();
		bool Is3DDevice();
		int GetControlIndex(Transform target);
		void PlayAnimation(string strAni);
		void Process();
		/// <summary>
		/// On PC the image at ResdicPath/resPath becomes the cursor, with offset as its hotspot. A
		/// missing file keeps the old cursor; null restores the default.
		/// </summary>
		bool SetModel(string resPath, Vector3 offset);
		void SetModelShow(bool bShow);
		bool Shock(float time, int strength);
		Vector3? GetGamePadPosition();
		Ray? GetGamePadRay();
		void SetModelRotate(Vector3 rotate);
	}
}
