// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUIUtility, GUISkin, GUIStyle): nothing is
// drawn; each call of a frame is recorded so the host can show what the screen holds, and a button
// answers a click (the left mouse button released inside it).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Records each GUI call of a frame as a line of text in GUI.Drawn instead of drawing it, and a
	/// button reports a click by testing the mouse release against its rect mapped through
	/// GUI.matrix.
	/// </summary>
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum EventType { Layout, Repaint }
	/// <summary>The GUI event in hand: the host calls OnGUI once a frame, as the repaint.</summary>
	public partial class Event { public EventType type = EventType.Repaint; public static Event current = new Event(); }

	public partial class GUIStyleState { public Color textColor = Color.white; public Texture2D background; }
	public partial class RectOffset { public int left, right, top, bottom; }
	public partial class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public float fixedWidth, fixedHeight;
		public TextAnchor alignment;
		public bool wordWrap;
		public RectOffset padding = new RectOffset(), margin = new RectOffset();
		public GUIStyle() { }
		/// <summary>
		/// Copies only normal (sharing the same object), font, fontSize and alignment, unlike
		/// Unity, whose copy constructor copies every setting of the style.
		/// </summary>
		public GUIStyle(GUIStyle other) { normal = other.normal; font = other.font; fontSize = other.fontSize; alignment = other.alignment; }
	}
	public partial class GUISkin : Object
	{
		public Font font = new Font();
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle();
	}

	public static partial class GUI
	{
		public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();
		/// <summary>What this frame's OnGUI calls drew, in order.</summary>
		public static List<string> Drawn = new List<string>();

		internal static void Reset() { Drawn.Clear(); BeginCall(); skin = new GUISkin(); }
		internal static void BeginFrame() { Drawn.Clear(); }
		internal static void BeginCall() { color = backgroundColor = contentColor = Color.white; matrix = Matrix4x4.identity; depth = 0; enabled = true; }

		static string R(Rect r) { return string.Format("({0:0},{1:0} {2:0}x{3:0})", r.x, r.y, r.width, r.height); }
		public static void DrawTexture(Rect r, Texture t) { DrawTexture(r, t, ScaleMode.StretchToFill, true); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode) { DrawTexture(r, t, mode, true); }
		/// <summary>
		/// The scale mode and alphaBlend arguments are ignored here.
		/// </summary>
		public static void DrawTexture(Rect r, Texture t, ScaleMode mode, bool alphaBlend)
		{
			Drawn.Add("texture " + (t == null ? "none" : t.name) + " " + R(r) + " alpha " + color.a.ToString("0.00"));
		}
		public static void Label(Rect r, string text) { Drawn.Add("label \"" + text + "\" " + R(r)); }
		/// <summary>
		/// The style is ignored here, as in each styled overload below.
		/// </summary>
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		public static void Label(Rect r, Texture t) { Drawn.Add("label " + (t == null ? "none" : t.name) + " " + R(r)); }
		public static void Box(Rect r, string text) { Drawn.Add("box \"" + text + "\" " + R(r)); }
		public static bool Button(Rect r, string text) { Drawn.Add("button \"" + text + "\" " + R(r)); return Clicked(r); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, text); }
		public static bool Button(Rect r, Texture t) { Drawn.Add("button " + (t == null ? "none" : t.name) + " " + R(r)); return Clicked(r); }
		public static bool Button(Rect r, Texture t, GUIStyle style) { return Button(r, t); }
		public static bool Button(Rect r, GUIContent c, GUIStyle style) { return c.image != null ? Button(r, c.image) : Button(r, c.text); }
		// GUI space has y down; the matrix scales GUI space to the screen.
		static bool Clicked(Rect r)
		{
			if (!enabled || !Input.MouseUp[0]) return false;
			Vector3 m = Input.MousePosition;
			Vector3 p = new Vector3(m.x, Screen.height - m.y, 0);
			Vector3 o = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), e = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax, 0));
			return p.x >= o.x && p.x < e.x && p.y >= o.y && p.y < e.y;
		}
	}
	public partial class GUIContent
	{
		public string text = "";
		public Texture image;
		public GUIContent(string t) { text = t; }
		public GUIContent(Texture i) { image = i; }
	}

	public static partial class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Matrix4x4 t = Matrix4x4.TRS(new Vector3(pivot.x, pivot.y, 0), Quaternion.identity, new Vector3(scale.x, scale.y, 1));
			Matrix4x4 back = Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0), Quaternion.identity, Vector3.one);
			GUI.matrix = t * back * GUI.matrix;
		}
	}
}
