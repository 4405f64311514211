// Stand-in for the Unity engine: keys and mouse, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
	}

	public static class Input
	{
		static HashSet<KeyCode> s_held = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_heldBefore = new HashSet<KeyCode>();
		static bool s_clicked;

		public static Vector3 mousePosition;

		public static bool anyKey { get { return s_held.Count > 0; } }

		public static bool GetKey(KeyCode key)
		{
			return s_held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_held.Contains(key) && !s_heldBefore.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !s_held.Contains(key) && s_heldBefore.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && s_clicked;
		}

		// Host side: the keys held from the next frame on.
		public static void Hold(params KeyCode[] keys)
		{
			s_held = new HashSet<KeyCode>(keys);
		}

		// Host side: a left click on the screen pixel (x, y), counted from the bottom left, in the next frame.
		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			s_clicked = true;
		}

		internal static void EndFrame()
		{
			s_heldBefore = new HashSet<KeyCode>(s_held);
			s_clicked = false;
		}
	}
}
