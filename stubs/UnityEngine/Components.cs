// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// assets and built-in components. They keep their state; nothing is drawn, played or sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class AudioClip : Object { public float length; }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; offsets = new Dictionary<string, Vector2>(source.offsets); colors = new Dictionary<string, Color>(source.colors); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material { name = "Default-Diffuse" } };
		Material[] own;
		public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials = new[] { value }; own = null; } }
		public Material[] materials
		{
			get { return own ?? (own = sharedMaterials.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray()); }
			set { own = value; }
		}
		public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// World-space box around the collider (its corners carried by the object's transform).
		public Bounds bounds
		{
			get
			{
				Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 w = transform.TransformPoint(corner);
					min = Vector3.Min(min, w); max = Vector3.Max(max, w);
				}
				return new Bounds { min = min, max = max };
			}
		}
	}

	public struct Bounds
	{
		public Vector3 min, max;
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		/// Where a ray enters the box (slab method), if it does within maxDistance.
		public bool IntersectRay(Ray ray, float maxDistance, out float distance)
		{
			float near = 0, far = maxDistance;
			distance = 0;
			for (int a = 0; a < 3; a++)
			{
				float o = Axis(ray.origin, a), d = Axis(ray.direction, a), lo = Axis(min, a), hi = Axis(max, a);
				if (Mathf.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				near = Mathf.Max(near, t1); far = Mathf.Min(far, t2);
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
		static float Axis(Vector3 v, int a) { return a == 0 ? v.x : a == 1 ? v.y : v.z; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, spread, dopplerLevel = 1, minDistance = 1, maxDistance = 500, pan, time;
		public AudioRolloffMode rolloffMode;
		public bool loop, isPlaying;
		/// <summary>
		/// Only the flag changes: nothing sounds, time stays put, and isPlaying stays true past the
		/// clip's end, where Unity clears it for a non-looping clip.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class TextMesh : Component { public string text = ""; }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.grey;
		/// <summary>
		/// Tests pixelInset alone, as if the object sat at the screen's origin; Unity offsets the
		/// inset by the transform's viewport position.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}

	public class ParticleEmitter : Component
	{
		public bool enabled = true, emit = true;
		public float minEmission, maxEmission;
		public Vector3 localVelocity;
	}
	public class EllipsoidParticleEmitter : ParticleEmitter { }
}

namespace UnityEngine
{
	public sealed class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } }
}
