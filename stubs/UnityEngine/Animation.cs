// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// animation curves with real keyframes and Hermite evaluation, and clips that move their object's local position.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0, 0) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}

	public class AnimationCurve
	{
		List<Keyframe> keys = new List<Keyframe>();
		public WrapMode preWrapMode, postWrapMode;

		public AnimationCurve(params Keyframe[] keys) { this.keys.AddRange(keys.OrderBy(k => k.time)); }
		public int length { get { return keys.Count; } }
		public Keyframe this[int index] { get { return keys[index]; } }

		public int AddKey(float time, float value)
		{
			if (keys.Any(k => k.time == time)) return -1;
			int i = keys.Count(k => k.time < time);
			keys.Insert(i, new Keyframe(time, value));
			for (int j = Mathf.Max(0, i - 1); j <= Mathf.Min(keys.Count - 1, i + 1); j++) AutoTangent(j);
			return i;
		}
		/// A key's smooth tangent: the slope between its neighbours.
		void AutoTangent(int i)
		{
			Keyframe a = keys[Mathf.Max(0, i - 1)], b = keys[Mathf.Min(keys.Count - 1, i + 1)], k = keys[i];
			k.inTangent = k.outTangent = b.time == a.time ? 0 : (b.value - a.value) / (b.time - a.time);
			keys[i] = k;
		}
		/// As Unity: where a key already sits at key.time, the moved key keeps its old time.
		public int MoveKey(int index, Keyframe key)
		{
			if (keys.Where((k, j) => j != index && k.time == key.time).Any()) key.time = keys[index].time;
			keys.RemoveAt(index);
			int i = keys.Count(k => k.time < key.time);
			keys.Insert(i, key);
			return i;
		}
		/// <summary>
		/// weight is ignored; the two tangents are always averaged.
		/// </summary>
		public void SmoothTangents(int index, float weight)
		{
			Keyframe k = keys[index];
			k.inTangent = k.outTangent = (k.inTangent + k.outTangent) * 0.5f;
			keys[index] = k;
		}

		public float Evaluate(float time)
		{
			if (keys.Count == 0) return 0;
			float first = keys[0].time, last = keys[keys.Count - 1].time;
			// Only Loop is handled; PingPong holds the end key's value, where Unity mirrors time.
			if (last > first && (time < first && preWrapMode == WrapMode.Loop || time > last && postWrapMode == WrapMode.Loop))
				time = first + Mathf.Repeat(time - first, last - first);
			if (time <= first) return keys[0].value;
			if (time >= last) return keys[keys.Count - 1].value;
			int i = keys.FindIndex(k => k.time > time);
			Keyframe k0 = keys[i - 1], k1 = keys[i];
			float dt = k1.time - k0.time, s = (time - k0.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * dt * k0.outTangent + (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
		}
	}

	public class AnimationClip : Object
	{
		/// <summary>
		/// Keyed only by property name: SetCurve drops relativePath, so curves always drive this
		/// object, never a child as in Unity.
		/// </summary>
		internal Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public WrapMode wrapMode;
		/// Binds a curve to the object's "localPosition.x", ".y" or ".z".
		public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
		public float length { get { return curves.Values.Select(c => c.length == 0 ? 0 : c[c.length - 1].time).DefaultIfEmpty(0).Max(); } }
	}

	public class AnimationState
	{
		internal Animation owner;
		public string name;
		public AnimationClip clip;
		public bool enabled;
		public float speed = 1, weight;
		public WrapMode wrapMode;
		internal float t;
		public float length { get { return clip.length; } }
		public float time { get { return t; } set { t = value; owner.Apply(this); } }
		internal void Advance()
		{
			t += Time.deltaTime * speed;
			// Every mode but Loop stops here; Unity keeps ClampForever on its last frame and
			// bounces PingPong.
			if (t > length && wrapMode != WrapMode.Loop && clip.wrapMode != WrapMode.Loop) { t = length; enabled = false; }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { owner = this, name = newName, clip = clip, wrapMode = clip.wrapMode });
			if (this.clip == null) this.clip = clip;
		}
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }

		public bool Play() { return clip != null && Play(states.First(s => s.clip == clip).name); }
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState s in states) if (s != state) s.enabled = false;
			state.enabled = true; state.weight = 1; state.time = 0;
			return true;
		}
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.t = 0; } }
		public void Blend(string animation, float targetWeight, float fadeLength)
		{
			AnimationState state = this[animation];
			// fadeLength is ignored; the weight is set at once.
			if (state != null) { state.enabled = true; state.weight = targetWeight; }
		}

		internal void Sample()
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Where(s => s.enabled).ToList()) { s.Advance(); Apply(s); }
		}
		/// <summary>
		/// Weights are not blended: each enabled state overwrites the position in turn, and the
		/// last one wins.
		/// </summary>
		internal void Apply(AnimationState s)
		{
			Vector3 p = transform.localPosition;
			AnimationCurve c;
			if (s.clip.curves.TryGetValue("localPosition.x", out c)) p.x = c.Evaluate(s.time);
			if (s.clip.curves.TryGetValue("localPosition.y", out c)) p.y = c.Evaluate(s.time);
			if (s.clip.curves.TryGetValue("localPosition.z", out c)) p.z = c.Evaluate(s.time);
			transform.localPosition = p;
		}
	}
}
