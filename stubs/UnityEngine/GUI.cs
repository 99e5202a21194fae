// Stand-in for Unity's immediate-mode GUI: nothing is drawn; each call is recorded for the host's
// `screen` and answers from this frame's pointer (GUI rects: origin top-left). A Button is true on
// the frame the pointer is released inside it, a Toggle flips then, a slider follows the held pointer.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public ImagePosition imagePosition;
		public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; normal.background = new Texture2D(name); onNormal.background = new Texture2D(name + "_On"); }
		// a plain width: half the font size a character, and the image as a square of the font size
		public Vector2 CalcSize(GUIContent content)
		{
			int n = content.text == null ? 0 : content.text.Length;
			float w = n * fontSize * 0.5f + (content.image != null ? fontSize : 0);
			return new Vector2(w, fontSize);
		}
	}

	public class GUISkin : Object
	{
		public readonly List<GUIStyle> styles = new List<GUIStyle> { new GUIStyle("label"), new GUIStyle("button") };
		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle s = styles.Find(x => x.name == styleName);
			if (s == null) { s = new GUIStyle(styleName); styles.Add(s); Debug.LogError("Unable to find style '" + styleName + "' in skin"); }
			return s;
		}
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin builtin = new GUISkin();
		public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }
		public static Color color = Color.white;
		public static Matrix4x4 matrix;

		static Vector2 Pointer { get { Vector3 m = Input.mousePosition; return new Vector2(m.x, Screen.height - m.y); } }
		static bool ReleasedIn(Rect r) { return Input.GetMouseButtonUp(0) && r.Contains(Pointer); }
		static string At(Rect r) { return " at " + Engine.Pixel(r.x + r.width / 2) + "," + Engine.Pixel(r.y + r.height / 2); }
		static void Record(string line) { Engine.drawing.Add(line); }

		public static void Label(Rect r, string text) { Label(r, new GUIContent(text), skin.GetStyle("label")); }
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, new GUIContent(text), style); }
		public static void Label(Rect r, GUIContent content, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(content.text)) Record("label \"" + content.text.Replace("\n", "\\n") + "\"" + At(r));
		}
		public static bool Button(Rect r, string text) { return Button(r, text, skin.GetStyle("button")); }
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			Record("button " + style.name + At(r) + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""));
			// True on any release inside the rect, even when the press began elsewhere, unlike
			// Unity, which needs the press to start on the button too.
			return ReleasedIn(r);
		}
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style)
		{
			Record("toggle " + style.name + (value ? " on" : " off") + At(r));
			return ReleasedIn(r) ? !value : value;
		}
		public static float HorizontalSlider(Rect r, float value, float min, float max)
		{
			// The slider moves only while the held pointer is inside the rect, unlike Unity, which
			// keeps dragging a grabbed slider when the pointer leaves it.
			if (Input.GetMouseButton(0) && r.Contains(Pointer) && r.width > 0)
				value = Mathf.Clamp(min + (Pointer.x - r.x) / r.width * (max - min), min, max);
			Record("slider " + value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + At(r));
			return value;
		}
		public static void DrawTexture(Rect r, Texture t)
		{
			if (t != null) Record("texture " + t.name + At(r));
		}
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect texCoords) { DrawTexture(r, t); }
	}
}
