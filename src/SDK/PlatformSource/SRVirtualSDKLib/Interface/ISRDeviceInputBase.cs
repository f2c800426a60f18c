/*
 * Declares the SDK's input device: key, mouse, touch and text-composition queries, with keys asked
 * either by Unity input name or by VLKeyCode, plus the camera rig and the gamepads.
 * SRVLInputManager calls Init first, then starts deviceMainInput and CreateGamePad, and after that
 * calls Update once per engine frame.
 */
using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>An input device of the SDK: keys, mouse, touches, its camera rig and its gamepads.</summary>
	public interface ISRDeviceInputBase
	{
		bool anyKey { get; }
		bool anyKeyDown { get; }
		Vector2 compositionCursorPos { get; set; }
		string compositionString { get; }
		Gyroscope gyro { get; }
		bool mousePresent { get; }
		Vector2 mouseScrollDelta { get; }
		int touchCount { get; }
		/// <summary>
		/// In SRUnityInput, as the tests show, this is a fixed array of ten fingers, while
		/// touchCount gives how many of them the engine reports this frame.
		/// </summary>
		SRTouch[] touches { get; }
		bool touchSupported { get; }
		bool multiTouchEnabled { get; set; }
		bool IsVRDeviceCameraSupport { get; }
		string VRSdkName { get; }
		bool IsMouseSupport { get; }
		bool IsGamePadSupport { get; }
		ISRDeviceMainInput deviceMainInput { get; }

		void Init();
		void Update();
		VLKeyCode GetKeyCodeInfo(string skeycode);
		VLKeyCode[] GetVLKeyCode();
		bool GetKey(string keyName);
		bool GetKey(VLKeyCode key);
		bool GetKeyDown(string keyName);
		bool GetKeyDown(VLKeyCode key);
		bool GetKeyUp(string keyName);
		bool GetKeyUp(VLKeyCode key);
		SRTouch GetTouch(int index);
		void CreateGamePad(System.Action<int> OnPreCreateGamePadFinish, System.Action<int> OnAfterCreateGamePadFinish);
		ISRDeviceGamePad GetGamePad(int index);
		ISRDeviceCamera GetDeviceCamera();
		int GetControllerIndex(Transform target);
	}
}
