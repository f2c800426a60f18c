using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>Loads the SDK's assets.</summary>
	public interface ISRInputAssetLoader
	{
		/// <summary>Calls back with an instance of the camera resource, or null when there is none.</summary>
		void LoadCameraResource(System.Action<GameObject> onLoaded);
	}
}
