// Stand-in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);

		/// <summary>
		/// World position and rotation are kept, but localScale is never changed, unlike Unity,
		/// which also adjusts it so the world scale stays.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		// Turns forward to the point, keeping the world's up (no roll).
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(new Vector3((float)(pitch * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0));
		}

		Vector3 TransformPoint(Vector3 p)
		{
			p = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return parent == null ? p : parent.TransformPoint(p);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parent != null)
				p = parent.InverseTransformPoint(p);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}
}
