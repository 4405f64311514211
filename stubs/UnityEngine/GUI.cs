// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; the host keeps what was.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// Host side: what OnGUI drew this frame, a text or a texture, on the screen and clipped by its groups.
		public static readonly List<(object content, Rect area)> drawn = new List<(object, Rect)>();
		static readonly Stack<(Rect area, Rect clip)> s_groups = new Stack<(Rect, Rect)>();

		public static void BeginGroup(Rect position)
		{
			position = Place(position);
			s_groups.Push((position, Clip(position)));
		}

		public static void EndGroup()
		{
			s_groups.Pop();
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			drawn.Add((text, Clip(Place(position))));
		}

		public static void Box(Rect position, Texture image, GUIStyle style)
		{
			drawn.Add((image, Clip(Place(position))));
		}

		static Rect Place(Rect position)
		{
			if (s_groups.Count > 0)
			{
				position.x += s_groups.Peek().area.x;
				position.y += s_groups.Peek().area.y;
			}
			return position;
		}

		static Rect Clip(Rect r)
		{
			Rect c = s_groups.Count > 0 ? s_groups.Peek().clip : new Rect(0, 0, Screen.width, Screen.height);
			float x = System.Math.Max(r.x, c.x);
			float y = System.Math.Max(r.y, c.y);
			return new Rect(x, y, System.Math.Max(0, System.Math.Min(r.x + r.width, c.x + c.width) - x),
			                System.Math.Max(0, System.Math.Min(r.y + r.height, c.y + c.height) - y));
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
