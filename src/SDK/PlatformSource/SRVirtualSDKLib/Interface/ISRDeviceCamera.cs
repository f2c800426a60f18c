namespace SRInputDeviceLib
{
	/// <summary>The camera of a VR device; a PC has none.</summary>
	public interface ISRDeviceCamera
	{
	}
}
