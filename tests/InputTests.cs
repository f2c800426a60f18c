/*
 * Checks SRUnityInput as Sdk.Start returns it: one instance that Sdk.Input also holds, and keys by
 * Unity name and by VLKeyCode, with Down and Up lasting for one frame. It also checks that unknown
 * names and codes above 509 answer false, that the state flags mirror the stub Input, and that
 * touches map onto ten reused fingers. The last test shows that a locked cursor stays where the OS
 * cursor was. Engine.RunFrame ends a frame: it calls Update on live MonoBehaviours and clears the
 * stub's Down and Up sets.
 */
using System.Runtime.InteropServices;
using SRInputDeviceLib;
using UnityEngine;
using Xunit;

public class InputTests
{
	/// <summary>
	/// This moves the real OS cursor through a Windows library, so LockedCursorIsPinnedUntilFreed
	/// needs Windows.
	/// </summary>
	[DllImport("user32.dll")]
	static extern int SetCursorPos(int x, int y);

	[Fact]
	public void StartJoinsOneInitialisedInput()
	{
		ISRDeviceInputBase input = Sdk.Start();
		Assert.IsType<SRUnityInput>(input);
		Assert.Same(input, Sdk.Input);
		Assert.True(input.deviceMainInput.IsInitFinish);
		Assert.Equal("PCGamePad", input.GetGamePad(0).GetType().Name);
		int pre = -1, after = -1;
		input.CreateGamePad(i => pre = i, i => after = i);
		// CreateGamePad on an input that already has its pad still calls both callbacks, each with
		// index 0.
		Assert.Equal((0, 0), (pre, after));
	}

	[Fact]
	public void KeysByNameAndCode()
	{
		ISRDeviceInputBase input = Sdk.Start();
		Assert.Equal(67, input.GetVLKeyCode().Length);
		// The list follows VLKeyCode's rising order, so Mouse2 comes last, at index 66 of 67.
		Assert.Equal(VLKeyCode.Mouse2, input.GetVLKeyCode()[66]);
		Assert.Equal(VLKeyCode.Space, input.GetKeyCodeInfo("space"));
		Assert.Equal(VLKeyCode.Mouse0, input.GetKeyCodeInfo("mouse 0"));

		Input.PressKey((KeyCode)VLKeyCode.A);
		// Before any frame has run, the press reads as both held and down, by name and by code.
		Assert.True(input.GetKey("a") && input.GetKeyDown("a") && input.GetKeyDown(VLKeyCode.A));
		Engine.RunFrame();
		Assert.True(input.GetKey(VLKeyCode.A));
		// RunFrame cleared the down state, but the key stays held.
		Assert.False(input.GetKeyDown("a"));
		Input.ReleaseKey((KeyCode)VLKeyCode.A);
		Assert.True(input.GetKeyUp("a") && input.GetKeyUp(VLKeyCode.A));
		// A release reads as up within the same frame and is no longer held.
		Assert.False(input.GetKey("a"));
		Engine.RunFrame();
		Assert.False(input.GetKeyUp("a"));
	}

	[Fact]
	public void UnknownNameAndCodeOver509AnswerNothing()
	{
		ISRDeviceInputBase input = Sdk.Start();
		Assert.Equal(VLKeyCode.None, input.GetKeyCodeInfo("nokey"));
		Assert.False(input.GetKey("nokey"));
		// 510 lies past the range where VLKeyCode keeps Unity's numbers, so even a key that is
		// pressed answers false.
		Input.PressKey((KeyCode)510);
		Assert.False(input.GetKey((VLKeyCode)510));
		Input.ReleaseKey((KeyCode)510);
		Assert.False(input.GetKeyUp((VLKeyCode)510));
	}

	[Fact]
	public void KeyboardMouseStateAndPcAnswers()
	{
		ISRDeviceInputBase input = Sdk.Start();
		Input.PressKey((KeyCode)VLKeyCode.Tab);
		Assert.True(input.anyKey && input.anyKeyDown);
		Input.ReleaseKey((KeyCode)VLKeyCode.Tab);
		Engine.RunFrame();
		// Once the key is released and a frame has ended, both flags are false.
		Assert.False(input.anyKey || input.anyKeyDown);
		input.compositionCursorPos = new Vector2(4, 5);
		// The setter writes straight through to the engine's Input.
		Assert.Equal(new Vector2(4, 5), Input.compositionCursorPos);
		Assert.True(input.mousePresent && input.IsMouseSupport);
		Assert.False(input.IsGamePadSupport || input.IsVRDeviceCameraSupport || input.GetDeviceCamera() != null);
		// A null target gives controller index -1.
		Assert.Equal(("None", -1), (input.VRSdkName, input.GetControllerIndex(null)));
	}

	[Fact]
	public void UpdateMapsTouchesOntoFingers()
	{
		ISRDeviceInputBase input = Sdk.Start();
		Input.touches = new[]
		{
			new Touch { phase = TouchPhase.Began, position = new Vector2(1, 2) },
			new Touch { phase = TouchPhase.Moved },
			new Touch { phase = TouchPhase.Stationary }
		};
		Engine.RunFrame();
		Assert.Equal(3, input.touchCount);
		// touches always holds ten fingers, while touchCount follows the engine's count of three.
		Assert.Equal(10, input.touches.Length);
		Assert.Equal(FingerPhase.FINGER_START, input.GetTouch(0).phase);
		Assert.Equal(new Vector2(1, 2), input.GetTouch(0).position);
		Assert.Equal(FingerPhase.FINGER_MOVE, input.GetTouch(1).phase);
		Assert.Equal(FingerPhase.FINGER_STATIONARY, input.GetTouch(2).phase);
		// A finger past touchCount is the empty touch, with Index -1.
		Assert.Equal(-1, input.GetTouch(3).Index);

		Input.touches = new[] { new Touch { phase = TouchPhase.Ended }, new Touch { phase = TouchPhase.Canceled } };
		Engine.RunFrame();
		// The second touch, Canceled, also maps to FINGER_END, while finger 2, no longer touched,
		// falls back to FINGER_NONE.
		Assert.Equal(FingerPhase.FINGER_END, input.GetTouch(1).phase);
		Assert.Equal(FingerPhase.FINGER_NONE, input.touches[2].phase);

		Input.touches = new Touch[0];
		Engine.RunFrame();
		Assert.Equal(0, input.touchCount);
		// With no touches, even finger 0 is the empty touch.
		Assert.Equal(-1, input.GetTouch(0).Index);
	}

	[Fact]
	public void LockedCursorIsPinnedUntilFreed()
	{
		ISRCursor cursor = (ISRCursor)Sdk.Start();
		Input.mousePosition = new Vector3(7, 8, 0);
		// The OS cursor is moved away from Input.mousePosition so the two sources can be told
		// apart.
		SetCursorPos(100, 200);
		cursor.CursorLockMode = CursorLockMode.Locked;
		Engine.RunFrame();
		Engine.RunFrame();
		SetCursorPos(150, 250);
		// Moving the OS cursor after the lock does not change the reported position.
		Engine.RunFrame();
		Assert.Equal(CursorLockMode.Locked, cursor.CursorLockMode);
		// SetCursorPos(100, 200) reads back as (100, -200, 0), with y negated, and not as
		// Input.mousePosition.
		Assert.Equal(new Vector3(100, -200, 0), cursor.ScreenPointPosition);
		Assert.Equal(new Vector3(100, -200, 0), cursor.LockedPosition);

		cursor.CursorLockMode = CursorLockMode.None;
		// Once unlocked, the position comes from Input.mousePosition again.
		Assert.Equal(new Vector3(7, 8, 0), cursor.ScreenPointPosition);

		cursor.CursorVisible = false;
		Assert.False(Cursor.visible);
		// Cursor.visible is static, so it is restored for the tests that run after this one.
		cursor.CursorVisible = true;
	}
}
