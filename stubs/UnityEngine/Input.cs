// Stand-in for the Unity engine's Input: the touches, mouse, keys and acceleration that the start program's
// commands set for a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>
	/// The members are numbered from 0 upward in order here. Unity's KeyCode gives them fixed codes
	/// (Backspace is 8, Return 13, Space 32), so casts between KeyCode and int do not match Unity.
	/// </summary>
	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu, UpArrow, DownArrow }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	} // Touch

	public static class Input
	{
		internal static readonly List<Touch> s_touches = new List<Touch>();
		internal static readonly HashSet<KeyCode> s_keys_down = new HashSet<KeyCode>();
		internal static readonly HashSet<int> s_mouse_down = new HashSet<int>();
		internal static readonly HashSet<int> s_mouse_up = new HashSet<int>();

		public static Vector3 acceleration { get; set; }
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; }

		public static int touchCount { get { return s_touches.Count; } }
		public static Touch[] touches { get { return s_touches.ToArray(); } }

		public static bool GetKeyDown(KeyCode key) { return s_keys_down.Contains(key); }
		public static bool anyKeyDown { get { return s_keys_down.Count > 0 || s_mouse_down.Count > 0; } }
		public static bool GetMouseButtonDown(int button) { return s_mouse_down.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return s_mouse_up.Contains(button); }

		// What the start program's commands do for one frame.
		public static void press_key(KeyCode key) { s_keys_down.Add(key); }

		public static void touch(Vector2 point, TouchPhase phase)
		{
			s_touches.Add(new Touch { fingerId = 0, position = point, phase = phase, tapCount = 1 });
			mousePosition = point;
			if (phase == TouchPhase.Began) { s_mouse_down.Add(0); }
			if (phase == TouchPhase.Ended) { s_mouse_up.Add(0); }
		}

		public static void end_frame()
		{
			s_touches.Clear();
			s_keys_down.Clear();
			s_mouse_down.Clear();
			s_mouse_up.Clear();
		}
	} // Input
} // UnityEngine
