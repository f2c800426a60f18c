using UnityEngine;
using Autofac;

namespace SRInputDeviceLib
{
	/// <summary>The SDK's start: on a GameObject, it starts the PC input, its camera rig and its gamepad, and updates the input each frame.</summary>
	public class SRVLInputManager : MonoBehaviour
	{
		/// <summary>The folder the SDK reads its resources (cursor images) from.</summary>
		public static string ResdicPath = ".";

		private ISRDeviceInputBase m_input;

		public static string GetcurrentAssetLoaderKey()
		{
			return nameof(SRResourcesAssetLoader);
		}

		void Awake()
		{
			// This is the same single instance that every other resolve of this key gets.
			m_input = DependencyInjection.Container.ResolveKeyed<ISRDeviceInputBase>("SRUnityInput");
			m_input.Init();
			// The rig's Init waits until InitSDK calls back with the rig.
			m_input.deviceMainInput.InitSDK((mainInput) => mainInput.Init(null));
			m_input.CreateGamePad(null, null);
		}

		void Update()
		{
			m_input.Update();
		}
	}
}
