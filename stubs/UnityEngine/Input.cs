// Engine stand-in (input): keys, virtual buttons and axes are set by the host's commands; a press
// counts as "down" in the one frame after it is made.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Pause, UpArrow, DownArrow, LeftArrow, RightArrow,
		LeftShift, RightShift, LeftAlt, RightAlt, LeftControl, RightControl,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, Mouse0, Mouse1
	}

	public static class Input
	{
		static readonly HashSet<string> s_Down = new HashSet<string>();
		static readonly HashSet<string> s_Held = new HashSet<string>();
		static readonly HashSet<string> s_ButtonsDown = new HashSet<string>();
		static readonly HashSet<string> s_Buttons = new HashSet<string>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }

		/// <summary>The engine's name of a key code ("escape", "f9", "0", "[0]", "left shift", "up").</summary>
		public static string KeyName(KeyCode k)
		{
			string s = k.ToString();
			if (s.StartsWith("Alpha")) return s.Substring(5);
			if (s.StartsWith("Keypad")) return "[" + s.Substring(6) + "]";
			if (s.EndsWith("Arrow")) return s.Substring(0, s.Length - 5).ToLowerInvariant();
			if (s.StartsWith("Left") || s.StartsWith("Right"))
			{
				int i = s.StartsWith("Left") ? 4 : 5;
				return (s.Substring(0, i) + " " + s.Substring(i)).ToLowerInvariant().Replace("control", "ctrl");
			}
			return s.ToLowerInvariant();
		}

		public static bool GetKeyDown(string name) { return s_Down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode k) { return GetKeyDown(KeyName(k)); }
		public static bool GetKey(string name) { return s_Held.Contains(name.ToLowerInvariant()) || GetKeyDown(name); }
		public static bool GetKey(KeyCode k) { return GetKey(KeyName(k)); }
		public static bool GetButtonDown(string name) { return s_ButtonsDown.Contains(name); }
		public static bool GetButton(string name) { return s_Buttons.Contains(name) || s_ButtonsDown.Contains(name); }
		public static float GetAxis(string name) { return s_Axes.TryGetValue(name, out float v) ? v : 0f; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetMouseButtonDown(int b) { return b == 0 && GetKeyDown("mouse 0"); }
		public static bool GetMouseButton(int b) { return b == 0 && GetKey("mouse 0"); }
		public static void ResetInputAxes() { s_Axes.Clear(); s_Held.Clear(); s_Buttons.Clear(); }

		// ---- set by the host ----
		public static void PressKey(string name) { s_Down.Add(name.ToLowerInvariant()); }
		public static void HoldKey(string name, bool held) { if (held) s_Held.Add(name.ToLowerInvariant()); else s_Held.Remove(name.ToLowerInvariant()); }
		public static void PressButton(string name) { s_ButtonsDown.Add(name); }
		public static void HoldButton(string name, bool held) { if (held) s_Buttons.Add(name); else s_Buttons.Remove(name); }
		public static void SetAxis(string name, float value) { if (value == 0f) s_Axes.Remove(name); else s_Axes[name] = value; }

		internal static void EndFrame() { s_Down.Clear(); s_ButtonsDown.Clear(); }
		internal static void ResetAll() { ResetInputAxes(); mousePosition = Vector3.zero; }
	}
}
