// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// objects, GameObjects, components and scripts, with the scene they live in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the scene as a list of GameObjects, each with a component list that starts with its
	/// Transform. Scripts get their messages by reflection, looked up by method name, through
	/// Scene, which the host drives with Run or Frame. Destroy only queues the object with a due
	/// time, and Frame removes it at the end of the frame. Instantiate rebuilds the whole tree
	/// first, then copies fields with references remapped into the copy, then sends Awake.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Scene.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			if (type == typeof(GameObject)) return Scene.objects.Where(g => g && g.activeInHierarchy).ToArray();
			return Scene.objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).Where(c => c && type.IsInstanceOfType(c)).ToArray();
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original, null);
			Transform t = clone as Transform ?? (clone as GameObject)?.transform ?? (clone as Component)?.transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
		static Object Instantiate(Object original, object unused)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(go, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);   // CloneTree set the transforms
			foreach (var pair in map.ToList())
				if (pair.Value is GameObject g) g.name = g == copy ? go.name + "(Clone)" : ((GameObject)pair.Key).name;
			foreach (var pair in map.ToList())
				if (pair.Value is Component c && !(c is Transform)) c.Added();
			return original is GameObject ? copy : map[original];
		}
		static GameObject CloneTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(go.name);
			copy.tag = go.tag; copy.layer = go.layer; copy.activeSelf = go.activeSelf;
			map[go] = copy;
			map[go.transform] = copy.transform;
			copy.transform.localPositionRaw = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			if (parent != null) { copy.transform.parentRaw = parent; parent.children.Add(copy.transform); }
			foreach (Component c in go.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					n.gameObject = copy;
					copy.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in go.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}
		/// <summary>
		/// Copies every instance field, private and non-serialized ones too, and shares any
		/// reference value other than arrays and mapped Objects. Unity's Instantiate copies only
		/// serialized fields and gives the clone its own copies of serialized lists and classes.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.ContainsKey(o)) v = map[o];
					else if (v is Array a && !(v is string))
					{
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
							if (b.GetValue(i) is Object e && map.ContainsKey(e)) b.SetValue(map[e], i);
						v = b;
					}
					f.SetValue(to, v);
				}
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep, asset;
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public void SetActive(bool value) { activeSelf = value; }
		public bool activeInHierarchy { get { return activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => c && type.IsInstanceOfType(c)); }
		public Component GetComponent(string type) { Type t = Scene.FindType(type); return t == null ? null : GetComponent(t); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Scene.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is MonoBehaviour) Scene.Serialized(c);
			components.Add(c);
			c.Added();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToList())
				if (c && c is MonoBehaviour) received |= Scene.Call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject root = Find(parts[0]);
				Transform t = root ? root.transform.Find(parts[1]) : null;
				return t ? t.gameObject : null;
			}
			return Scene.objects.FirstOrDefault(g => g && g.name == name && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.objects.Where(g => g && g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }

		/// <summary>
		/// Only Awake is sent here; Unity also sends OnEnable right after Awake to an enabled
		/// script on an active object.
		/// </summary>
		internal virtual void Added() { if (this is MonoBehaviour && gameObject.activeInHierarchy) Scene.Call(this, "Awake", null); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this, routine = routine };
			Scene.coroutines.Add(co);
			co.Step();
			return co;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal bool done;
		internal int frame = -1;
		/// <summary>
		/// Only WaitForSeconds delays a step; any other yielded value, a Coroutine included,
		/// resumes next frame, whereas Unity waits for a yielded coroutine to finish. Deactivating
		/// the owner's GameObject does not end the routine here, though in Unity it stops it.
		/// </summary>
		internal void Step()
		{
			if (done || Time.time < resumeAt || frame == Scene.Frames) return;   // as Unity: at most once a frame
			frame = Scene.Frames;
			try { if (!owner || !routine.MoveNext()) { done = true; return; } }
			catch (Exception e) { done = true; Scene.Errors.Add(e); Debug.Log(e); return; }
			if (routine.Current is WaitForSeconds w) resumeAt = Time.time + w.seconds;
		}
	}

	/// The scene the stand-in keeps, and the frame loop the host drives.
	public static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static bool QuitRequested;
		/// What the scripts threw: Unity logs it and goes on with the frame, and so does the stand-in.
		public static List<Exception> Errors = new List<Exception>();
		public static int Frames;

		/// The host's part: a builder for a level, an object Resources.Load gives under a name.
		public static void RegisterLevel(string name, Action build) { levels[name] = build; }
		public static void RegisterResource(string name, Object asset) { resources[name] = asset; }
		/// A prefab: a GameObject outside the scene (no messages, not found), given by Resources.Load under its name.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name) { asset = true };
			resources[name] = prefab;
			return prefab;
		}

		/// Empties the scene and resets the engine's state, for a new start of the game.
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); destroys.Clear(); coroutines.Clear(); levels.Clear(); resources.Clear(); touching.Clear();
			QuitRequested = false; Frames = 0; Errors.Clear(); Network.isServer = false;
			Time.Reset(); Random.Reset(); Input.Reset(); Debug.Logged.Clear(); iPhoneUtils.Vibrations = 0; GUI.Reset(); PlayerPrefs.Reset(); Application.loadedLevelName = "";
			Screen.width = 480; Screen.height = 320; AudioListener.volume = 1;
		}

		/// Runs the frame loop: n frames of 0.02 s game time each.
		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}
		public static void Run(float seconds) { Run((int)Math.Ceiling(seconds / 0.02f)); }

		public static void Frame()
		{
			Frames++;
			Time.Advance();
			GUI.BeginFrame();
			foreach (MonoBehaviour m in Scripts())
				if (!m.started)
				{
					m.started = true;
					if (Invoke(m, "Start", null) is IEnumerator e) m.StartCoroutine(e);
				}
			// as Unity: FixedUpdate and the physics run once per 0.02 s of game time (none in a frame of a paused game)
			float frameDelta = Time.deltaTime;
			for (Time.fixedPending += frameDelta; Time.fixedPending > 0.0199f; Time.fixedPending -= 0.02f)
			{
				Time.deltaTime = 0.02f;
				Each("FixedUpdate");
				Triggers();
			}
			Time.deltaTime = frameDelta;
			Each("Update");
			foreach (Coroutine c in coroutines.ToList()) if (c.resumeAt <= Time.time) c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject g in objects.ToList())
				if (g && g.activeInHierarchy)
					foreach (Component c in g.components.ToList()) if (c is Animation a && a) a.Sample();
			Each("LateUpdate");
			// OnGUI runs once per frame here; Unity calls it at least twice a frame, for the
			// layout and repaint events, and more for input events.
			Each("OnGUI");
			foreach (var d in destroys.ToList())
				if (d.Key <= Time.time) { destroys.Remove(d); Kill(d.Value); }
		}

		/// What the player does: a click on a GameObject (as on the collider under the mouse).
		public static void Click(GameObject target)
		{
			foreach (Component c in target.components.ToList()) if (c is MonoBehaviour && c) Call(c, "OnMouseDown", null);
			foreach (Component c in target.components.ToList()) if (c is MonoBehaviour && c) Call(c, "OnMouseUp", null);
		}

		internal static void Kill(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
				foreach (Component c in g.components) c.destroyed = true;
				if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (o is Component c) ((Component)c).gameObject.components.Remove(c);
			o.destroyed = true;
		}

		internal static void LoadLevel(string name)
		{
			foreach (GameObject g in objects.ToList()) if (g && !g.transform.root.gameObject.keep && !g.transform.root.gameObject.asset) Kill(g);
			destroys.RemoveAll(d => !d.Value);
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			Action build;
			if (levels.TryGetValue(name, out build)) build();
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			foreach (GameObject g in objects.ToList())
				if (g && g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						if (c is MonoBehaviour m && m && m.enabled) yield return m;
		}
		static void Each(string message)
		{
			foreach (MonoBehaviour m in Scripts()) if (m.started && m && m.enabled && m.gameObject.activeInHierarchy) Invoke(m, message, null);
		}

		/// <summary>
		/// Any two enabled BoxColliders on different roots with overlapping bounds trigger, with no
		/// check of a trigger flag or a Rigidbody as Unity needs. A pair that stops touching gets
		/// no OnTriggerExit, which Unity sends.
		/// </summary>
		static void Triggers()
		{
			var boxes = objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b && b.enabled).ToList();
			var bounds = boxes.Select(b => b.bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					// colliders of one body (one root, as under one Rigidbody) do not trigger each other
					if (boxes[i].transform.root != boxes[j].transform.root && bounds[i].Intersects(bounds[j]))
					{
						var key = ((Collider)boxes[i], (Collider)boxes[j]);
						now.Add(key);
						string message = touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
						Tell(boxes[i].gameObject, message, boxes[j]);
						Tell(boxes[j].gameObject, message, boxes[i]);
					}
			touching = now;
		}
		static void Tell(GameObject g, string message, Collider other)
		{
			if (!g) return;
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour m && m && m.enabled) Invoke(m, message, other);
		}

		/// As Unity's serializer leaves a new script: public strings empty, arrays empty, curves new.
		internal static void Serialized(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && !f.IsInitOnly)
				{
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (f.FieldType == typeof(AnimationCurve)) f.SetValue(c, new AnimationCurve());
				}
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x)); }
				catch (ReflectionTypeLoadException) { }
				if (t != null) break;
			}
			return types[name] = t;
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}
		/// Calls a script's method by name (with the value, if it takes one); false where it has none.
		internal static bool Call(Component c, string name, object value) { object result; return Invoke(c, name, value, out result); }
		static object Invoke(Component c, string name, object value) { object result; Invoke(c, name, value, out result); return result; }
		static bool Invoke(Component c, string name, object value, out object result)
		{
			result = null;
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? new object[0] : new[] { value }); }
			catch (TargetInvocationException e) { Errors.Add(e.InnerException); Debug.Log(e.InnerException); }
			return true;
		}
	}
}
