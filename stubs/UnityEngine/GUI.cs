// Stand-in of the Unity engine (UnityEngine): immediate-mode GUI. Nothing is drawn: every control a
// frame draws is recorded (kind, text or texture name, rect on the screen, value, enabled) for the
// host's screen text. A click is mouse down on one frame and up on the next: Button, Toggle and
// SelectionGrid answer on the up inside their rect when GUI.enabled; a slider takes its value from x
// on the down, over its width less a thumb; the wheel scrolls a scroll view; a TextField takes the focus on the down.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum EventType { MouseDown, MouseUp, ScrollWheel, Repaint, Layout, Used }

	public sealed class Event
	{
		public static Event current { get; internal set; } = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 delta;
		// In GUI space: through the inverse of GUI.matrix and the open groups.
		public Vector2 mousePosition => GUI.ToGUI(GUI.ScreenMouse);
		public void Use() => type = EventType.Used;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		// Estimates the height of the text wrapped to the width: half the font size a character.
		public float CalcHeight(GUIContent content, float width)
		{
			int size = fontSize > 0 ? fontSize : 13;
			int perLine = Math.Max(1, (int)(width / (size * 0.5f)));
			int lines = (content.text ?? string.Empty).Split('\n').Sum(p => Math.Max(1, (p.Length + perLine - 1) / perLine));
			return lines * (float)Math.Ceiling(size * 1.2f);
		}
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), box = new GUIStyle(),
			textField = new GUIStyle(), horizontalSlider = new GUIStyle();
	}

	public sealed class GUIControl
	{
		public string kind, text, value;
		public Rect rect;
		public bool enabled;
		public override string ToString() =>
			$"{kind} \"{text}\" {rect.x:0},{rect.y:0} {rect.width:0}x{rect.height:0}" + (value != null ? " " + value : "") + (enabled ? "" : " disabled");
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static GUISkin _skin;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		public static GUISkin skin { get => _skin ?? defaultSkin; set => _skin = value; }
		public static bool enabled = true;
		public static Color color = Color.white;
		public static int depth;
		// The controls drawn in the last whole frame, and those of the frame being drawn.
		public static List<GUIControl> drawn = new List<GUIControl>();
		static List<GUIControl> drawing = new List<GUIControl>();
		static readonly List<(Vector2 offset, Rect clip)> groups = new List<(Vector2, Rect)>();
		static int fieldIndex, focusedField = -1;
		static bool repaint;
		static string typed;

		// Host side: text typed into the focused text field.
		public static void Type(string text) => typed = (typed ?? string.Empty) + text;

		internal static void Reset() { drawn = new List<GUIControl>(); drawing = new List<GUIControl>(); focusedField = -1; typed = null; }

		// As Unity, OnGUI runs for Layout then Repaint each frame, and for Layout then the input event before them.
		internal static List<Event> BeginFrame()
		{
			drawing = new List<GUIControl>();
			var input = new Event();
			if (Input.GetMouseButtonDown(0)) input.type = EventType.MouseDown;
			else if (Input.GetMouseButtonUp(0)) input.type = EventType.MouseUp;
			else if (Input.Wheel.HasValue) { input.type = EventType.ScrollWheel; input.delta = Input.Wheel.Value; }
			else input = null;
			var passes = new List<Event>();
			if (input != null) passes.AddRange(new[] { new Event { type = EventType.Layout }, input });
			passes.AddRange(new[] { new Event { type = EventType.Layout }, new Event() });
			return passes;
		}

		internal static void BeginPass(Event e)
		{
			Event.current = e;
			repaint = e.type == EventType.Repaint;
			fieldIndex = 0;
		}

		internal static void BeginCall()
		{
			matrix = Matrix4x4.identity; _skin = null; enabled = true; color = Color.white; depth = 0;
			groups.Clear();
		}

		internal static void EndFrame() { drawn = drawing; }

		internal static Vector2 ScreenMouse => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		static Vector2 Offset => groups.Aggregate(Vector2.zero, (a, g) => a + g.offset);
		static Rect Clip => groups.Count == 0 ? new Rect(-1e6f, -1e6f, 2e6f, 2e6f) : groups[groups.Count - 1].clip;

		internal static Vector2 ToGUI(Vector2 s) =>
			new Vector2((s.x - matrix.m03) / matrix.m00, (s.y - matrix.m13) / matrix.m11) - Offset;

		static Rect ToScreen(Rect r)
		{
			Vector2 o = Offset;
			return new Rect(matrix.m00 * (r.x + o.x) + matrix.m03, matrix.m11 * (r.y + o.y) + matrix.m13, matrix.m00 * r.width, matrix.m11 * r.height);
		}

		static bool MouseIn(Rect r) => ToScreen(r).Contains(ScreenMouse) && Clip.Contains(ScreenMouse);

		static GUIControl Record(string kind, Rect r, string text, GUIStyle style, string value = null)
		{
			var c = new GUIControl { kind = kind, rect = ToScreen(r), enabled = enabled, value = value,
				text = string.IsNullOrEmpty(text) ? style?.normal.background?.name ?? string.Empty : text };
			if (repaint) drawing.Add(c);
			return c;
		}

		static bool Clicked(Rect r)
		{
			if (!enabled || Event.current.type != EventType.MouseUp || !MouseIn(r)) return false;
			Event.current.Use();
			return true;
		}

		public static void Label(Rect r, string text) => Label(r, text, skin.label);
		public static void Label(Rect r, string text, GUIStyle style) => Record("Label", r, text, style);
		public static void Box(Rect r, Texture image) => Record("Box", r, image?.name, skin.box);
		public static void DrawTexture(Rect r, Texture image) => Record("Texture", r, image?.name, null);
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) => DrawTexture(r, image);

		public static bool Button(Rect r, string text) => Button(r, text, skin.button);
		public static bool Button(Rect r, string text, GUIStyle style)
		{
			Record("Button", r, text, style);
			return Clicked(r);
		}

		public static bool Toggle(Rect r, bool value, string text)
		{
			Record("Toggle", r, text, skin.toggle, value ? "on" : "off");
			return Clicked(r) ? !value : value;
		}

		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			float w = r.width / xCount, h = r.height / rows;
			for (int i = 0; i < texts.Length; i++)
			{
				var cell = new Rect(r.x + i % xCount * w, r.y + i / xCount * h, w, h);
				Record("Grid", cell, texts[i], skin.button, i == selected ? "selected" : null);
				if (Clicked(cell)) selected = i;
			}
			return selected;
		}

		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			if (enabled && Event.current.type == EventType.MouseDown && MouseIn(r))
			{
				// Over the width less the default skin's thumb (10 wide), from half a thumb in at each end.
				value = left + Mathf.Clamp01((ToGUI(ScreenMouse).x - r.x - 5) / (r.width - 10)) * (right - left);
				Event.current.Use();
			}
			Record("Slider", r, null, skin.horizontalSlider, value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}

		public static string TextField(Rect r, string text)
		{
			int index = fieldIndex++;
			if (enabled && Event.current.type == EventType.MouseDown && MouseIn(r)) { focusedField = index; Event.current.Use(); }
			if (index == focusedField && typed != null) { text += typed; typed = null; }
			Record("TextField", r, text, skin.textField, index == focusedField ? "focused" : null).text = text;
			return text;
		}

		public static void BeginGroup(Rect r)
		{
			Rect clip = ToScreen(r);
			groups.Add((new Vector2(r.x, r.y), clip));
		}
		public static void EndGroup() => groups.RemoveAt(groups.Count - 1);

		public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view)
		{
			if (Event.current.type == EventType.ScrollWheel && MouseIn(r))
			{
				scroll = new Vector2(Mathf.Clamp(scroll.x + Event.current.delta.x * 20, 0, Math.Max(0, view.width - r.width)),
					Mathf.Clamp(scroll.y + Event.current.delta.y * 20, 0, Math.Max(0, view.height - r.height)));
				Event.current.Use();
			}
			Record("ScrollView", r, null, null, scroll.y.ToString("0", CultureInfo.InvariantCulture));
			groups.Add((new Vector2(r.x - scroll.x, r.y - scroll.y), ToScreen(r)));
			return scroll;
		}
		public static void EndScrollView() => EndGroup();
	}
}
