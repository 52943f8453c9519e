// Engine stand-in (immediate-mode GUI): draws nothing. Each frame's OnGUI calls are recorded (the
// text of labels and buttons, texture names) with their rectangles in screen coordinates after
// GUI.matrix and groups. A click puts the mouse on a point for one frame, and the first Button or
// RepeatButton drawn over it returns true.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerCenter }
	public enum FontStyle { Normal, Italic }
	public enum ScaleMode { ScaleToFit }

	/// <summary>One thing drawn by OnGUI: kind (Label, Button, Texture, Window), text or texture name, screen rectangle.</summary>
	public class GUIEntry
	{
		public string Kind;
		public string Text;
		public Rect Rect;
		public override string ToString()
		{
			return Kind + " \"" + (Text ?? "").Replace("\n", "\\n") + "\" at " + Rect.x.ToString("F0") + "," + Rect.y.ToString("F0") + " " + Rect.width.ToString("F0") + "x" + Rect.height.ToString("F0");
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public GUIStyleState onFocused = new GUIStyleState();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public GUIStyle() { }
		/// <summary>
		/// Copies the name, font, size, style and alignment only; the normal, hover, active and
		/// onFocused states start new and empty, whereas Unity's copy constructor copies the states
		/// too.
		/// </summary>
		public GUIStyle(GUIStyle other) { name = other.name; font = other.font; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; }
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
		/// <summary>Height of the text wrapped at the width, from the font size.</summary>
		public float CalcHeight(GUIContent content, float width)
		{
			// Estimates from the font size alone, not from glyphs as Unity does: 30 characters at
			// size 20 in width 200 give ceil(1.5) = 2 lines and a height of 48.
			int size = fontSize > 0 ? fontSize : 13;
			int lines = 0;
			foreach (string line in (content.text ?? "").Split('\n'))
				lines += Math.Max(1, (int)Math.Ceiling(line.Length * size * 0.5f / Math.Max(1f, width)));
			return lines * size * 1.2f;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
		public GUIStyle verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle();
		public GUIStyle verticalSlider = new GUIStyle(), verticalSliderThumb = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector3 p = GUI.Unclip(pivot);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static List<GUIEntry> s_Now = new List<GUIEntry>();
		static readonly Stack<Vector2> s_Groups = new Stack<Vector2>();
		static Vector2? s_Click, s_NextClick;
		static GUISkin s_Skin = new GUISkin();

		/// <summary>What the last frame's OnGUI passes drew, in order.</summary>
		public static List<GUIEntry> Drawn { get; private set; } = new List<GUIEntry>();

		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static GUISkin skin { get { return s_Skin; } set { if (value != null) s_Skin = value; } }

		/// <summary>Puts the mouse on a screen point for the next frame: a click.</summary>
		public static void ClickAt(Vector2 p) { s_NextClick = p; }

		internal static void BeginFrame()
		{
			s_Now = new List<GUIEntry>();
			s_Click = s_NextClick;
			s_NextClick = null;
			if (s_Click.HasValue) Input.mousePosition = new Vector3(s_Click.Value.x, Screen.height - s_Click.Value.y, 0);
		}
		internal static void BeginCall() { matrix = Matrix4x4.identity; color = Color.white; enabled = true; s_Groups.Clear(); }
		internal static void EndFrame() { Drawn = s_Now; matrix = Matrix4x4.identity; }
		internal static void Reset() { Drawn = new List<GUIEntry>(); s_Now = new List<GUIEntry>(); s_Click = s_NextClick = null; s_Skin = new GUISkin(); depth = 0; }

		internal static Vector3 Unclip(Vector2 p)
		{
			Vector2 o = s_Groups.Count > 0 ? s_Groups.Peek() : Vector2.zero;
			return new Vector3(p.x + o.x, p.y + o.y, 0);
		}

		static Rect ToScreen(Rect r)
		{
			Vector3 a = Unclip(new Vector2(r.xMin, r.yMin)), b = Unclip(new Vector2(r.xMax, r.yMax));
			Vector3[] c = { matrix.MultiplyPoint3x4(a), matrix.MultiplyPoint3x4(b), matrix.MultiplyPoint3x4(new Vector3(a.x, b.y, 0)), matrix.MultiplyPoint3x4(new Vector3(b.x, a.y, 0)) };
			float x0 = c[0].x, x1 = c[0].x, y0 = c[0].y, y1 = c[0].y;
			foreach (Vector3 v in c) { x0 = Math.Min(x0, v.x); x1 = Math.Max(x1, v.x); y0 = Math.Min(y0, v.y); y1 = Math.Max(y1, v.y); }
			return new Rect(x0, y0, x1 - x0, y1 - y0);
		}

		static Rect Record(string kind, string text, Rect r)
		{
			Rect s = ToScreen(r);
			s_Now.Add(new GUIEntry { Kind = kind, Text = text, Rect = s });
			return s;
		}

		static string Name(Texture t) { return t == null ? "null" : t.name; }

		static bool Hit(Rect screen)
		{
			if (!enabled || !s_Click.HasValue || !screen.Contains(s_Click.Value)) return false;
			s_Click = null;
			return true;
		}

		public static void Label(Rect r, string text) { Record("Label", text, r); }

		/// <summary>A button without text is recorded under its style's background texture.</summary>
		static string Caption(string text, GUIStyle style)
		{
			return string.IsNullOrEmpty(text) && style.normal.background != null ? style.normal.background.name : text;
		}

		public static bool Button(Rect r, string text) { return Button(r, text, skin.button); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Hit(Record("Button", Caption(text, style), r)); }
		/// <summary>
		/// True only in the frame of a click, like Button; Unity's RepeatButton stays true each
		/// frame while the mouse is held on it.
		/// </summary>
		public static bool RepeatButton(Rect r, string text) { return Button(r, text); }

		public static void DrawTexture(Rect r, Texture t) { Record("Texture", Name(t), r); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode) { DrawTexture(r, t); }
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect texCoords) { DrawTexture(r, t); }

		public static void BeginGroup(Rect r)
		{
			Vector3 o = Unclip(new Vector2(r.x, r.y));
			s_Groups.Push(new Vector2(o.x, o.y));
		}
		public static void EndGroup() { if (s_Groups.Count > 0) s_Groups.Pop(); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view)
		{
			Vector3 o = Unclip(new Vector2(position.x - scroll.x, position.y - scroll.y));
			s_Groups.Push(new Vector2(o.x, o.y));
			// The scroll position comes back unchanged and nothing is clipped to the view; Unity
			// returns the position as the user moves it.
			return scroll;
		}
		public static void EndScrollView() { EndGroup(); }
		public static Rect Window(int id, Rect r, WindowFunction func, string title)
		{
			Record("Window", title, r);
			BeginGroup(r);
			try { func(id); } finally { EndGroup(); }
			return r;
		}
	}
}
