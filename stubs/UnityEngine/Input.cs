// Stand-in of the Unity engine (UnityEngine): Input. The host sets what is held (mouse buttons, keys)
// and where the mouse is before each frame; the engine works out what went down and up that frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		static readonly bool[] held = new bool[3], wasHeld = new bool[3];
		static readonly HashSet<string> keys = new HashSet<string>(), keysBefore = new HashSet<string>();
		static readonly bool[] Down = new bool[3], Up = new bool[3];
		static List<string> KeysDown = new List<string>();
		static Vector2? pendingScroll;
		internal static Vector2? Wheel;
		// Origin bottom left, as Unity's.
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches => new Touch[0];
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => touches[index];

		// Host side: the mouse at a screen point (origin top left), buttons and keys held, the wheel turned.
		public static void SetMouse(float x, float y) => mousePosition = new Vector3(x, Screen.height - y, 0);
		public static void SetButton(int button, bool down) => held[button] = down;
		public static void SetKey(string name, bool down) { if (down) keys.Add(name); else keys.Remove(name); }
		public static void Scroll(float dx, float dy) => pendingScroll = new Vector2(dx, dy);

		internal static void Reset()
		{
			for (int i = 0; i < 3; i++) held[i] = wasHeld[i] = false;
			keys.Clear(); keysBefore.Clear(); pendingScroll = null;
			mousePosition = new Vector3(-1, -1, 0);
		}

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++) { Down[i] = held[i] && !wasHeld[i]; Up[i] = !held[i] && wasHeld[i]; wasHeld[i] = held[i]; }
			KeysDown = keys.Where(k => !keysBefore.Contains(k)).ToList();
			keysBefore.Clear(); keysBefore.UnionWith(keys);
			Wheel = pendingScroll;
			pendingScroll = null;
		}

		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => Down[button];
		public static bool GetMouseButtonUp(int button) => Up[button];
		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKeyDown(string name) => KeysDown.Contains(name);
		// Only the wheel feeds an axis: 0.1 a notch (the GUI event's 3), positive when it turns away from the player.
		public static float GetAxis(string name) => name == "Mouse ScrollWheel" ? -(Wheel?.y ?? 0) / 30 : 0;
	}
}
