// Stand-in for the Unity engine's immediate-mode GUI. Nothing is drawn: every control is recorded
// with its absolute rect and text, and a button fires in the frame whose click release lies in it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill,
		ScaleToFit
	}

	public class GUIStyle
	{
		public string name = "";
		public float fixedWidth;
		public float fixedHeight;

		/// <summary>
		/// A string makes a new style that carries only the name, with zero fixed sizes; Unity
		/// instead looks the name up in the current skin.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
	}

	/// <summary>One control that OnGUI drew: its kind, rect on the screen (top-left origin), text and
	/// style.</summary>
	public class GUIRecord
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public string Style;

		public override string ToString() { return Kind + " " + Rect + " \"" + Text + "\"" + (Style != "" ? " [" + Style + "]" : ""); }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin current;
		static readonly GUISkin builtIn = new GUISkin { name = "default" };
		static readonly Stack<(Vector2 offset, Rect clip)> areas = new Stack<(Vector2, Rect)>();
		static Vector2 offset;
		static Rect clip;
		internal static List<GUIRecord> drawn = new List<GUIRecord>();
		public static Color contentColor = Color.white;
		public const float WheelStep = 100f;

		public static GUISkin skin { get { return current ?? builtIn; } set { current = value; } }

		internal static void BeginFrame()
		{
			drawn = new List<GUIRecord>();
			areas.Clear();
			offset = new Vector2(0f, 0f);
			clip = new Rect(0f, 0f, Screen.width, Screen.height);
		}

		static Rect Record(string kind, Rect position, string text, GUIStyle style)
		{
			Rect r = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			drawn.Add(new GUIRecord { Kind = kind, Rect = r, Text = text ?? "", Style = style != null ? style.name : "" });
			return r;
		}

		static bool Clicked(Rect r) { return Input.ClickedIn(r) && Input.ClickedIn(clip); }

		static void Push(Rect r, Vector2 contentOffset)
		{
			areas.Push((offset, clip));
			offset = contentOffset;
			float x = System.Math.Max(clip.x, r.x), y = System.Math.Max(clip.y, r.y);
			clip = new Rect(x, y, System.Math.Max(0f, System.Math.Min(clip.x + clip.width, r.x + r.width) - x), System.Math.Max(0f, System.Math.Min(clip.y + clip.height, r.y + r.height) - y));
		}

		static void Pop()
		{
			if (areas.Count == 0) return;
			(offset, clip) = areas.Pop();
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style); }
		public static void Box(Rect position, string text) { Record("Box", position, text, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style); }
		public static bool Button(Rect position, string text) { return Button(position, text, ""); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Clicked(Record("Button", position, text, style)); }

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Clicked(Record("Toggle", position, text + (value ? " (on)" : ""), style)) ? !value : value;
		}

		/// <summary>
		/// Records only the texture's name: scaleMode, alphaBlend and imageAspect are ignored,
		/// where Unity draws the image fitted by the scale mode.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record("Texture", position, image != null ? image.name : "", null);
		}

		public static void BeginGroup(Rect position)
		{
			Rect r = Record("Group", position, "", null);
			Push(r, new Vector2(r.x, r.y));
		}

		public static void EndGroup() { Pop(); }

		/// <summary>
		/// The window function runs at once and the rect comes back unchanged; Unity runs window
		/// functions after the rest of OnGUI and returns the rect as moved by any dragging.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Rect r = Record("Window", clientRect, text, null);
			Push(r, new Vector2(r.x, r.y));
			func(id);
			Pop();
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image)
		{
			return Window(id, clientRect, func, image != null ? image.name : "");
		}

		/// <summary>The view's contents move up by the scroll position, which the mouse wheel over the
		/// view moves (one unit of the wheel axis is WheelStep pixels; wheel down shows later content)
		/// and which is kept within the content's size.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect r = Record("ScrollView", position, "", null);
			if (r.Contains(Input.GuiPoint())) scrollPosition.y -= Input.wheel * WheelStep;
			scrollPosition.x = System.Math.Max(0f, System.Math.Min(scrollPosition.x, viewRect.width - position.width));
			scrollPosition.y = System.Math.Max(0f, System.Math.Min(scrollPosition.y, viewRect.height - position.height));
			Push(r, new Vector2(r.x - scrollPosition.x, r.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() { Pop(); }
	}
}
