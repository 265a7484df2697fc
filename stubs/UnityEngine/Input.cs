// Stand-in for the Unity engine (UnityEngine), not the engine itself: Input (mouse, touches, keys) and TouchScreenKeyboard.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	/// <summary>
	/// Only position and phase are carried here, while Unity's Touch also has fingerId,
	/// deltaPosition, deltaTime and tapCount.
	/// </summary>
	public struct Touch
	{
		public Touch(Vector2 position, TouchPhase phase) : this() { this.position = position; this.phase = phase; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// Only these two keys exist in this stub, where Unity's KeyCode lists every key, with UpArrow
	/// also at 273.
	/// </summary>
	public enum KeyCode
	{
		None = 0, UpArrow = 273
	}

	public static class Input
	{
		// What the host has set (Engine.SetMouse/SetTouches/SetKey).
		internal static Vector3 hostMouse;
		internal static bool hostPressed, pendingDown, pendingUp;
		internal static Touch[] hostTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> hostKeys = new HashSet<KeyCode>();

		// What the scripts see during the current frame.
		static bool held, down, up;
		static Touch[] frameTouches = new Touch[0];

		internal static void BeginFrame()
		{
			down = pendingDown;
			up = pendingUp;
			held = hostPressed;
			pendingDown = pendingUp = false;
			frameTouches = (Touch[])hostTouches.Clone();
		}

		internal static void HostSetMouse(Vector2 position, bool pressed)
		{
			hostMouse = new Vector3(position.x, position.y, 0f);
			if (pressed && !hostPressed) pendingDown = true;
			if (!pressed && hostPressed) pendingUp = true;
			hostPressed = pressed;
		}

		public static Vector3 mousePosition { get { return hostMouse; } }
		/// <summary>
		/// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }

		public static bool GetKey(KeyCode key) { return hostKeys.Contains(key); }
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3,
		NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7
	}

	// The on-screen keyboard; the host's Engine.Type fills in the text and finishes it.
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard last;

		public string text { get; set; }
		public bool done { get; internal set; }

		/// <summary>
		/// Every argument but text is ignored, whereas Unity uses them to choose the keyboard's
		/// layout and behaviour.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
			bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			last = new TouchScreenKeyboard();
			last.text = text ?? string.Empty;
			return last;
		}
	}
}
