/*
 * Loads the camera prefab from the engine's Resources and hands the callback a fresh instance of
 * it, or null when the load finds nothing. It is registered under the key that
 * SRVLInputManager.GetcurrentAssetLoaderKey returns.
 */
using UnityEngine;

namespace SRInputDeviceLib
{
	/// <summary>Loads the SDK's assets from the engine's Resources.</summary>
	[Autofac.Register(typeof(ISRInputAssetLoader), nameof(SRResourcesAssetLoader))]
	public class SRResourcesAssetLoader : ISRInputAssetLoader
	{
		private const string CAMERARESNAME = "SRCameraResource";

		public void LoadCameraResource(System.Action<GameObject> onLoaded)
		{
			GameObject res = Resources.Load<GameObject>(CAMERARESNAME);
			// The callback runs before the method returns, and it only ever gets a clone, never
			// the loaded asset itself.
			onLoaded?.Invoke(res ? Object.Instantiate(res) : null);
		}
	}
}
