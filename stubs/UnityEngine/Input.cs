// A stand-in for the Unity engine: keyboard and touch input, set by the start through SetKey and
// SetTouch.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { A, D, I, J, K, L, P, Escape, Return, KeypadEnter, Menu, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}

		/// <summary>
		/// "Horizontal" is -1, 0 or +1 from the held arrow or A/D keys.
		/// </summary>
		public static float GetAxis(string axisName) {
			if (axisName != "Horizontal") return 0;
			return (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);
		}

		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }

		public static Touch GetTouch(int index) {
			return touchList[index];
		}

		public static void SetKey(KeyCode key, bool pressed) {
			if (pressed) {
				held.Add(key);
				down.Add(key);
			} else {
				held.Remove(key);
				up.Add(key);
			}
		}

		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position) {
			touchList.RemoveAll(t => t.fingerId == fingerId);
			touchList.Add(new Touch { fingerId = fingerId, phase = phase, position = position });
		}

		/// <summary>
		/// Key presses last one frame; an ended touch goes, the others rest as Stationary.
		/// </summary>
		internal static void EndFrame() {
			down.Clear();
			up.Clear();
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++) {
				Touch t = touchList[i];
				t.phase = TouchPhase.Stationary;
				touchList[i] = t;
			}
		}
	}
}
