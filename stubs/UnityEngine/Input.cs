// Engine stand-in (input): keys, virtual buttons and axes are set by the host's commands; a press
// counts as "down" in the one frame after it is made.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Pause, UpArrow, DownArrow, LeftShift, LeftAlt, Alpha0, Keypad0, S, V, W
	}

	public static class Input
	{
		static readonly HashSet<string> s_Down = new HashSet<string>();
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
			if (s.StartsWith("Left")) return "left " + s.Substring(4).ToLowerInvariant();
			return s.ToLowerInvariant();
		}

		public static bool GetKeyDown(string name) { return s_Down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode k) { return GetKeyDown(KeyName(k)); }
		/// <summary>A key is held only in the frame of its press: the host holds none longer.</summary>
		public static bool GetKey(string name) { return GetKeyDown(name); }
		public static bool GetKey(KeyCode k) { return GetKey(KeyName(k)); }
		public static bool GetButtonDown(string name) { return s_ButtonsDown.Contains(name); }
		public static bool GetButton(string name) { return s_Buttons.Contains(name) || s_ButtonsDown.Contains(name); }
		public static float GetAxis(string name) { return s_Axes.TryGetValue(name, out float v) ? v : 0f; }
		public static void ResetInputAxes() { s_Axes.Clear(); s_Buttons.Clear(); }

		// ---- set by the host ----
		public static void PressKey(string name) { s_Down.Add(name.ToLowerInvariant()); }
		public static void PressButton(string name) { s_ButtonsDown.Add(name); }
		public static void HoldButton(string name, bool held) { if (held) s_Buttons.Add(name); else s_Buttons.Remove(name); }
		public static void SetAxis(string name, float value) { if (value == 0f) s_Axes.Remove(name); else s_Axes[name] = value; }

		internal static void EndFrame() { s_Down.Clear(); s_ButtonsDown.Clear(); }
		internal static void ResetAll() { ResetInputAxes(); mousePosition = Vector3.zero; }
	}
}
