using UnityEngine;

namespace SRInputDeviceLib
{
	public static class SRHelper
	{
		/// <summary>Puts the object at its parent's origin, unrotated and unscaled.</summary>
		public static void Reset(GameObject obj)
		{
			// Local values, so the object sits exactly where its parent is.
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localRotation = Quaternion.identity;
			obj.transform.localScale = Vector3.one;
		}
	}
}
