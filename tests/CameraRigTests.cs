/*
 * Checks the PC camera rig that Sdk.Start leaves behind: its chain of GameObjects from the root
 * down to the camera, and that a second Init leaves the rig alone. It also checks a rig built
 * without Init, which refuses every call and then adopts a tagged camera already in the scene. The
 * remaining checks cover how the setters move the root, rotator, slider and scaler, and how a
 * camera is swapped, hidden, shown and destroyed. All tests share the stub engine's static scene,
 * and each begins with Sdk.Start or Engine.ClearScene.
 */
using SRInputDeviceLib;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class CameraRigTests
{
	[Fact]
	public void StartBuildsTheRigAroundANewCamera()
	{
		ISRDeviceMainInput rig = Sdk.Start().deviceMainInput;
		Transform camera = rig.CameraGameObject.transform;
		string chain = camera.gameObject.name;
		for (Transform t = camera.parent; t != null; t = t.parent)
			chain += " < " + t.gameObject.name;
		// The chain is read from the camera upward, so the root comes last and the slider is the
		// camera's direct parent.
		Assert.Equal("Main Camera < SRCameraSlider < SRCameraRotator < SRCameraScaler < [SRCameraRoot]", chain);
		Assert.Same(camera, Camera.main.transform);
		// The stub Resources.Load returns a placeholder named after its path, and Instantiate
		// appends "(Clone)" to the name, giving this object, which hangs under the camera.
		Assert.Same(camera, GameObject.Find("SRCameraResource(Clone)").transform.parent);
		Assert.NotNull(camera.GetComponent<PhysicsRaycaster>());
		ISRDeviceMainInput called = null;
		rig.InitSDK(r => called = r);
		// InitSDK on a rig that is already running still calls back, before returning, with the
		// rig itself.
		Assert.Same(rig, called);

		GameObject root = GameObject.Find("[SRCameraRoot]");
		Assert.False(rig.Init(null));
		Assert.Same(root, GameObject.Find("[SRCameraRoot]"));
	}

	[Fact]
	public void RigBeforeInitAnswersNothingThenAdoptsTheScenesCamera()
	{
		// Emptying the scene means the only camera Init can find is the one created below.
		Engine.ClearScene();
		// This rig is built directly, without the container, so Init has not run yet.
		SRDevicePCCamera rig = new SRDevicePCCamera();
		// With no rig, each call returns false; because of the || chain, any single true fails the
		// assertion.
		Assert.False(rig.SetRotator(Vector3.one) || rig.SetSlider(Vector3.one) || rig.SetScaler(Vector3.one));
		Assert.False(rig.SetRootPosition(Vector3.one) || rig.SetRootRotation(Quaternion.identity) || rig.SetRootScale(Vector3.one));
		Assert.False(rig.GetName(out _) || rig.LookAt(Vector3.one) || rig.Show() || rig.Hide());
		// Getters without a rig return default values; the Quaternion here is the all-zero struct,
		// not identity.
		Assert.Equal((Vector3.zero, Vector3.zero, new Quaternion()), (rig.GetSlider(), rig.GetForwardDir(), rig.GetRootRotation()));

		// The object is tagged MainCamera, active and holds a Camera component, so it is what the
		// stub's Camera.main returns.
		GameObject own = new GameObject("Own Camera") { tag = "MainCamera" };
		own.AddComponent<Camera>();
		Assert.True(rig.Init(null));
		Assert.Same(own, rig.CameraGameObject);
		Assert.Same(GameObject.Find("SRCameraSlider").transform, own.transform.parent);
		// Init adopts that camera under the slider and creates no "Main Camera" object of its own.
		Assert.Null(GameObject.Find("Main Camera"));
		Assert.True(rig.Destroy(true));
		// The adopted camera outlives Destroy(true), even though the stub's Destroy takes every
		// child of a destroyed object down with it.
		Assert.True(own);
		Assert.Null(own.GetComponent<PhysicsRaycaster>());
	}

	[Fact]
	public void TransformsTheRig()
	{
		ISRDeviceMainInput rig = Sdk.Start().deviceMainInput;
		Assert.True(rig.SetRootPosition(new Vector3(1, 2, 3)));
		Assert.True(rig.SetRootEulerAngles(new Vector3(0, 90, 0), true));
		Assert.True(rig.SetSlider(new Vector3(0, 0, 5), true));
		// Worked: the 90° yaw turns the slider's local (0,0,5) into (5,0,0), and the root at
		// (1,2,3) then moves it to (6,2,3).
		Sdk.Near(new Vector3(6, 2, 3), rig.GetSlider());
		rig.SetSlider(new Vector3(1, 2, 4));
		// In world space (1,2,4) minus the root gives (0,0,1), and undoing the 90° yaw turns that
		// into local (-1,0,0).
		Sdk.Near(new Vector3(-1, 0, 0), rig.GetSlider(true));
		Sdk.Near(new Vector3(0, 90, 0), rig.GetRootEulerAngles());

		Assert.True(rig.SetRotator(new Vector3(30, 0, 0), true));
		Sdk.Near(new Vector3(30, 90, 0), rig.GetVector3Rotator());
		// A 30° pitch tips the local forward to (0,-0.5,0.866), and the 90° yaw carries z onto x.
		Sdk.Near(new Vector3(0.866f, -0.5f, 0), rig.GetForwardDir());
		rig.SetRotator(Quaternion.Euler(new Vector3(0, 180, 0)));
		// A world yaw of 180° under a root yawed 90° leaves a local yaw of 90°.
		Sdk.Near(new Vector3(0, 90, 0), rig.GetQuaternionRotator(true).eulerAngles);
		Sdk.Near(new Vector3(0, 1, 0), rig.GetUpDir());

		rig.SetScaler(new Vector3(2, 2, 2));
		Sdk.Near(new Vector3(2, 2, 2), rig.GetScaler());
		Assert.True(rig.GetName(out string name) && name == "[SRCameraRoot]");
		// Looking at a point one unit above the camera turns the camera's forward straight up.
		Assert.True(rig.LookAt(rig.CameraGameObject.transform.position + new Vector3(0, 1, 0)));
		Sdk.Near(new Vector3(0, 1, 0), rig.CameraGameObject.transform.forward);
	}

	[Fact]
	public void SwapsTheCameraShowsHidesAndDestroys()
	{
		ISRDeviceMainInput rig = Sdk.Start().deviceMainInput;
		bool? answer = null;
		// A null camera is refused: the method returns false and the callback is also given false.
		Assert.False(rig.SetCamera(null, ok => answer = ok));
		Assert.False(answer);
		Assert.False(rig.SetCamera(new GameObject("No Camera"), ok => answer = ok));
		Assert.False(answer);
		GameObject custom = new GameObject("Custom");
		GameObject lens = new GameObject("Lens");
		lens.transform.SetParent(custom.transform);
		lens.AddComponent<Camera>();
		Assert.True(rig.SetCamera(custom, ok => answer = ok));
		Assert.True(answer);
		// The object passed in hangs under the scaler, not under the slider where the built camera
		// sat.
		Assert.Same(GameObject.Find("SRCameraScaler").transform, custom.transform.parent);
		// CameraGameObject is the child that holds the Camera, not the object that was passed in.
		Assert.Same(lens, rig.CameraGameObject);

		GameObject camera = rig.CameraGameObject;
		// Hide and Show switch the camera object's activeSelf.
		Assert.True(rig.Hide() && !camera.activeSelf);
		Assert.True(rig.Show() && camera.activeSelf);
		Assert.True(rig.Destroy(true));
		// Unlike the adopted camera in the test above, a swapped-in camera is destroyed with the
		// rig, and a second Destroy returns false.
		Assert.False(camera);
		Assert.False(rig.Destroy());
	}
}
