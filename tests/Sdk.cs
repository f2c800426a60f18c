using Autofac;
using SRInputDeviceLib;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Sdk
{
	/// <summary>
	/// Resolved anew on every read, so it reflects the container's current registration rather than
	/// a value held by this class.
	/// </summary>
	public static ISRDeviceInputBase Input => DependencyInjection.Container.ResolveKeyed<ISRDeviceInputBase>("SRUnityInput");

	// As a new scene: the running rig's own teardown, an empty scene, the start, and its first frame.
	public static ISRDeviceInputBase Start()
	{
		Input.deviceMainInput.Destroy(true);
		Engine.ClearScene();
		new GameObject("EventSystem").AddComponent<EventSystem>();
		new GameObject("SRVLInputManager").AddComponent<SRVLInputManager>();
		Engine.RunFrame();
		return Input;
	}

	/// <summary>
	/// Each axis has its own 0.001 tolerance: an x of 1.0005 against 1.0 passes, while 1.002 fails.
	/// </summary>
	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.001f);
		Assert.Equal(expected.y, actual.y, 0.001f);
		Assert.Equal(expected.z, actual.z, 0.001f);
	}
}
