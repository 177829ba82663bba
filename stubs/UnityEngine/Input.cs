// Stand-in for the Unity engine: keys and mouse, as the host sets them for each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		W,
		A,
		S,
		D,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Space,
		Escape
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> previous = new HashSet<KeyCode>();
		static int buttonDown = -1;
		static float mouseX;

		/// <summary>
		/// Counts from the bottom left of the screen.
		/// </summary>
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key) && !previous.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !held.Contains(key) && previous.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonDown == button;
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseX : 0;
		}

		/// <summary>
		/// The input of the next frame: keys held, the mouse button pressed (-1 for none) and the
		/// mouse's sideways move.
		/// </summary>
		internal static void Set(IEnumerable<KeyCode> keys, int button, float moveX)
		{
			held = new HashSet<KeyCode>(keys);
			buttonDown = button;
			mouseX = moveX;
		}

		/// <summary>
		/// Moves the pointer to a GUI pixel, counted from the top left.
		/// </summary>
		internal static void Point(float x, float y)
		{
			mousePosition = new Vector3(x, Screen.height - y, 0);
		}

		internal static Vector2 guiPointer
		{
			get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); }
		}
	}
}
