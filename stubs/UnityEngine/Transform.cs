// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project: the Transform.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each Transform's local position, rotation and scale with a parent link and a child
	/// list, and derives world values by walking the parents on every read; setting parent keeps
	/// the world pose, as in Unity.
	/// </summary>
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPositionRaw;
		internal Transform parentRaw;
		internal List<Transform> children = new List<Transform>();
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 localPosition { get { return localPositionRaw; } set { localPositionRaw = value; } }
		public Transform parent
		{
			get { return parentRaw; }
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				if (parentRaw) parentRaw.children.Remove(this);
				parentRaw = value;
				if (value) value.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = value ? value.lossyScale : Vector3.one;
				localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}
		public Transform root { get { return parentRaw ? parentRaw.root : this; } }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 lossyScale { get { return parentRaw ? Vector3.Scale(parentRaw.lossyScale, localScale) : localScale; } }
		public Vector3 position
		{
			get { return parentRaw ? parentRaw.TransformPoint(localPositionRaw) : localPositionRaw; }
			set { localPositionRaw = parentRaw ? parentRaw.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation
		{
			get { return parentRaw ? parentRaw.rotation * localRotation : localRotation; }
			set { localRotation = parentRaw ? Quaternion.Inverse(parentRaw.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 d = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c && c.name == part);
				if (!t) return null;
			}
			return t;
		}
	}
}
