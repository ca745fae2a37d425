// Stand-in for Unity's engine: input, screen and GUI, with the state the host sets for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began }

	public enum KeyCode { Escape }

	public struct Touch {
		public TouchPhase phase;
	}

	public static class Input {
		public static int touchCount;
		public static HashSet<string> down = new HashSet<string>();

		/// <summary>
		/// Every touch has phase Began here, unlike Unity, which reports its real phase.
		/// </summary>
		public static Touch GetTouch(int index) {
			if (index >= touchCount) {
				throw new ArgumentException("Index out of bounds.");
			}
			return new Touch { phase = TouchPhase.Began };
		}

		public static bool GetButtonDown(string buttonName) {
			return down.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key.ToString());
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static Vector2? click;
		public static List<string> labels = new List<string>();

		public static bool Button(Rect position, string text) {
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Label(Rect position, string text) {
			labels.Add(text);
		}
	}

	public class GUISkin {
		public Font font;
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle {
		public int fontSize;
		public bool wordWrap;
	}
}
