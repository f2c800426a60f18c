/*
 * Declares the camera rig of a device: a chain of GameObjects from the root through the scaler,
 * rotator and slider down to the camera, with a getter and a setter for each link in world or
 * local space.
 */
using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>The camera rig of a device: root, scaler, rotator, slider and camera.</summary>
	public interface ISRDeviceMainInput
	{
		GameObject CameraGameObject { get; }
		bool IsInitFinish { get; }

		void InitSDK(System.Action<ISRDeviceMainInput> OnDeviceInitFinish);
		/// <summary>
		/// The tests show that a second Init on a rig that is already built returns false and
		/// builds no new root.
		/// </summary>
		bool Init(System.Action<ISRDeviceMainInput> OnCreate3DInputModelFinish);
		bool SetCamera(GameObject cameraObject, System.Action<bool> callback = null);
		bool Show();
		bool Hide();
		bool Destroy(bool isImmediate = false);
		bool GetName(out string name);
		bool LookAt(Vector3 target);
		bool LookAt(GameObject obj);
		Vector3 GetForwardDir();
		Vector3 GetRightDir();
		Vector3 GetUpDir();
		/// <summary>
		/// isLocal false means world space; every Set returns false while no rig has been built.
		/// </summary>
		bool SetRotator(Vector3 angle, bool isLocal = false);
		bool SetRotator(Quaternion rotation, bool isLocal = false);
		Vector3 GetVector3Rotator(bool isLocal = false);
		Quaternion GetQuaternionRotator(bool isLocal = false);
		bool SetSlider(Vector3 pos, bool isLocal = false);
		Vector3 GetSlider(bool isLocal = false);
		bool SetScaler(Vector3 scale);
		Vector3 GetScaler();
		bool SetRootPosition(Vector3 pos, bool isLocal = false);
		Vector3 GetRootPosition(bool isLocal = false);
		bool SetRootRotation(Quaternion rotation, bool isLocal = false);
		Quaternion GetRootRotation(bool isLocal = false);
		bool SetRootEulerAngles(Vector3 angle, bool isLocal = false);
		Vector3 GetRootEulerAngles(bool isLocal = false);
		bool SetRootScale(Vector3 scale);
		Vector3 GetRootScale();
	}
}
