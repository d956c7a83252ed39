// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; every control is recorded
// in draw order, and the player's input (Player) presses buttons, types into fields and hovers.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text, tooltip;
		public GUIContent(string text) : this(text, "") { }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public float fixedWidth, fixedHeight;
		public RectOffset margin = new RectOffset(), padding = new RectOffset(), border = new RectOffset(), overflow = new RectOffset();
		public Vector2 contentOffset;
		public static GUIStyle none { get { return new GUIStyle(); } }

		/// <summary>Text is measured at a fixed 8 by 20 pixels a character, plus the padding.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			return new Vector2(content.text.Length * 8 + padding.left + padding.right, 20 + padding.top + padding.bottom);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), window = new GUIStyle(), textField = new GUIStyle(),
			scrollView = new GUIStyle(), horizontalScrollbar = new GUIStyle(), verticalScrollbar = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public enum EventType { Repaint, KeyUp }

	public enum KeyCode { None, Space, Escape, Alpha1, Alpha2, Alpha3, Alpha4 }

	public class Event
	{
		public EventType type = EventType.Repaint;
		public KeyCode keyCode;
		public static Event current = new Event();
	}

	/// <summary>One control of a frame: its kind, its text or texture name, its tooltip and its name.</summary>
	public class Control
	{
		public string kind, text, name, tooltip;
		internal string Key { get { return kind + "|" + text + "|" + name + "|" + tooltip; } }
		public override string ToString()
		{
			return kind + (text != null ? " \"" + text.Replace("\n", "\\n") + "\"" : "") + (name != null ? " [" + name + "]" : "") + (tooltip != null ? " (" + tooltip + ")" : "");
		}
	}

	public static class GUI
	{
		static string nextName;
		public static GUISkin skin = new GUISkin();
		public static string tooltip = "";
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static string Name(Texture texture) { return texture != null ? texture.name : null; }

		/// <summary>Records a control; true when the player's input acts on it this frame.</summary>
		internal static bool Record(string kind, string text, string name, string tip)
		{
			Control c = new Control { kind = kind, text = text, name = nextName ?? name, tooltip = tip };
			nextName = null;
			return Player.Record(c);
		}

		static string Background(GUIStyle style) { return style != null ? Name(style.normal.background) : null; }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, null, null); }
		public static void Label(Rect position, Texture image) { Record("Label", null, Name(image), null); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text, null, null); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", null, Name(image), null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Record("Button", text, text == "" ? Background(style) : null, null); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Record("Button", content.text, null, content.tooltip); }
		public static bool Button(Rect position, Texture image) { return Record("Button", null, Name(image), null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
		internal static string TextField(string text) { return Player.Typed(Record("TextField", text, null, null), text); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontal, GUIStyle vertical) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void SetNextControlName(string name) { nextName = name; }
		public static void FocusControl(string name) { }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, string text, GUIStyle style) { GUI.Record("Window", text, null, null); }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Space(float pixels) { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontal, GUIStyle vertical) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void Label(string text, GUIStyle style) { GUI.Label(new Rect(), text, style); }
		public static bool Button(string text, GUIStyle style) { return GUI.Button(new Rect(), text, null); }
		public static string TextField(string text, GUIStyle style) { return GUI.TextField(text); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.angle += angle;
			GUI.matrix.pivot = pivotPoint;
		}
	}
}
