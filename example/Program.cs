// Plays the engine: starts the SDK, presses each key named for a frame, prints what the SDK says and the rig.
using System;
using Autofac;
using SRInputDeviceLib;
using UnityEngine;
using UnityEngine.EventSystems;

new GameObject("EventSystem").AddComponent<EventSystem>();
new GameObject("SRVLInputManager").AddComponent<SRVLInputManager>();
// The container keeps one instance per key, so this is the input that the manager's Awake already
// started.
ISRDeviceInputBase input = DependencyInjection.Container.ResolveKeyed<ISRDeviceInputBase>("SRUnityInput");

foreach (string name in args)
{
	VLKeyCode code = input.GetKeyCodeInfo(name);
	if (code != VLKeyCode.None)
		Input.PressKey((KeyCode)code);
	// This is read before the frame runs, because the end of a frame clears GetKeyDown.
	Console.WriteLine($"{name}: {code}, GetKey {input.GetKey(name)}, GetKeyDown {input.GetKeyDown(name)}");
	Engine.RunFrame();
	Input.ReleaseKey((KeyCode)code);
	Engine.RunFrame();
}

for (Transform rig = Camera.main.transform; rig != null; rig = rig.parent)
	Console.Write(rig.parent != null ? rig.gameObject.name + " < " : rig.gameObject.name + "\n");
