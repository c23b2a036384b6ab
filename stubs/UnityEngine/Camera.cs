// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// cameras with a plain perspective projection, and raycasts against box colliders.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				return Scene.objects.Where(g => g && g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}

		float Scale { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) / (Screen.height * 0.5f); } }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width * 0.5f + p.x / (p.z * Scale), Screen.height * 0.5f + p.y / (p.z * Scale), p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = new Vector3((position.x - Screen.width * 0.5f) * Scale * position.z, (position.y - Screen.height * 0.5f) * Scale * position.z, position.z);
			return transform.position + transform.rotation * p;
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Cast(new Ray(origin, direction), maxDistance, -1, out hitInfo); }
		public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit hit; return Linecast(start, end, out hit, -1); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, -1); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { return Cast(new Ray(start, end - start), Vector3.Distance(start, end), layerMask, out hitInfo); }

		static bool Cast(Ray ray, float maxDistance, int layerMask, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			// Only box colliders count, tested against their bounds, and a layer mask of -1 takes
			// every layer; Unity tests every collider type by its real shape, and its default
			// raycast mask leaves out the Ignore Raycast layer.
			foreach (BoxCollider box in Scene.objects.Where(g => g && g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.components).OfType<BoxCollider>())
			{
				float d;
				if (box && box.enabled && box.bounds.IntersectRay(ray, maxDistance, out d) && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider;
		}
	}
}
