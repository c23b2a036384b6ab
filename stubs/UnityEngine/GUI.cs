// Part of the plain stand-in of Unity's engine (UnityEngine), written for this project:
// the immediate-mode GUI. What a frame draws is recorded for the host; a click of the host's presses what it falls in.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : Object { }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI
	{
		/// What this frame drew: "Label: text", "Box: text", "Texture: name", "Button: text".
		public static List<string> drawn = new List<string>();
		/// The host's click in GUI coordinates (top left 0,0), pressed in the next frame's OnGUI.
		public static Vector2? click;
		internal static Vector2? clicking;
		public static GUISkin skin;
		public static Color color = Color.white, backgroundColor = Color.white;

		internal static void Reset() { drawn.Clear(); click = clicking = null; skin = null; color = backgroundColor = Color.white; }
		internal static void BeginFrame() { drawn.Clear(); clicking = click; click = null; }

		public static void Label(Rect position, string text) { drawn.Add("Label: " + text); }
		public static void Box(Rect position, string text) { drawn.Add("Box: " + text); }
		public static void Box(Rect position, Texture image) { drawn.Add("Box: " + (image ? image.name : "")); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("Texture: " + (image ? image.name : "")); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static bool Button(Rect position, string text) { drawn.Add("Button: " + text); return Pressed(position); }
		public static bool Button(Rect position, Texture image) { drawn.Add("Button: " + (image ? image.name : "")); return Pressed(position); }
		public static bool Toggle(Rect position, bool value, string text) { drawn.Add("Toggle: " + text + " " + value); return Pressed(position) ? !value : value; }
		static bool Pressed(Rect r) { return clicking.HasValue && r.Contains(clicking.Value); }
	}
}
