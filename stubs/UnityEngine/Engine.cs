// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// time, levels, resources, saved preferences, input, screen and log, with the host's side of each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		internal static float levelLoadTime, fixedPending;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		/// <summary>
		/// Each step is a fixed 0.02 seconds times timeScale in this stub, unlike Unity, where
		/// deltaTime follows the real frame time.
		/// </summary>
		internal static void Advance() { deltaTime = 0.02f * timeScale; time += deltaTime; }
		internal static void Reset() { time = deltaTime = levelLoadTime = fixedPending = 0; timeScale = 1; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Scene.LoadLevel(name); }
		public static void Quit() { Scene.QuitRequested = true; }
		/// <summary>
		/// This only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		// The asset kinds of the project's Resources folder that the scripts load with no type.
		static readonly string[] textures = { "Unchained", "Black", "TextBackground", "PUp_Red", "PUp_Green", "PUp_Blue", "PUp_Yellow", "window_texture", "heyzap_circle", "Android-market-icon" };

		public static Object Load(string path) { return Load(path, path.EndsWith("Skin") ? typeof(GUISkin) : textures.Contains(path) ? typeof(Texture) : typeof(GameObject)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			if (Scene.resources.TryGetValue(path, out asset) && asset) return asset;
			// A path with no live stored asset gives a freshly made empty asset in this stub,
			// unlike Unity, which returns null.
			if (systemTypeInstance == typeof(GameObject))
			{
				asset = new GameObject(path) { asset = true };
			}
			else asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// The host's part: the plain text file the preferences live in (read now, written on each change).
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] p = line.Split(new[] { '\t' }, 3);
					if (p.Length == 3) values[p[1]] = p[0] == "i" ? (object)int.Parse(p[2]) : p[2];
				}
		}
		internal static void Reset() { values.Clear(); file = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; Write(); }
		public static void SetString(string key, string value) { values[key] = value; Write(); }
		static void Write()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
		}
	}

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		/// The host's part: axes and buttons held, touches on the screen, the device's tilt.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static HashSet<string> buttons = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static bool anyKey;

		public static int touchCount { get { return touches.Length; } }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		internal static void Reset() { axes.Clear(); buttons.Clear(); touches = new Touch[0]; acceleration = Vector3.zero; anyKey = false; }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
		public static int sleepTimeout;
	}

	public static class Debug
	{
		/// What the game logged, for the host to print.
		public static List<string> Logged = new List<string>();
		public static void Log(object message) { Logged.Add("" + message); Console.WriteLine(message); }
		/// <summary>
		/// This draws nothing, unlike Unity.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This is always false here, while Unity reports what the device supports.
		/// </summary>
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return false; }
	}
	public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf }

	public static class iPhoneUtils
	{
		public static int Vibrations;
		/// <summary>
		/// This only counts calls, while Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Vibrations++; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
