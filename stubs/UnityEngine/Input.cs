// Stand-in for the Unity engine: mouse and touch input, which the host presses for the next frame.
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		private static bool pressed;
		public static bool touchSupported;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		//a mouse press, or on a touch screen a touch at each point, for the next frame;
		//as in Unity, a touch is also a mouse press at the first point
		public static void Press(params Vector3[] points)
		{
			if (touchSupported)
			{
				touches = points.Select(p => new Touch { position = p, phase = TouchPhase.Began }).ToArray();
			}
			mousePosition = points[0];
			pressed = true;
		}

		internal static void Clear()
		{
			pressed = false;
			touches = new Touch[0];
		}
	}
}
