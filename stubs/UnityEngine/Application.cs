// Engine stand-in (application, scenes, screen, quality, debug): scene loads are carried out by the
// frame loop through the host's scene builder; OpenURL and Quit are printed.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { German, English }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>Data/ under the working directory, so dataPath/.. is the working directory.</summary>
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }

		public static void LoadLevel(string name) { EngineLoop.QueueLoad(name, null); }
		public static void LoadLevelAdditive(string name) { EngineLoop.QueueLoad(name, new AsyncOperation()); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineLoop.QueueLoad(name, op);
			return op;
		}
		/// <summary>
		/// Only prints the address; Unity opens it with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { EngineLoop.Out.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// Prints and sets EngineLoop.QuitRequested for the host to act on; in a Unity player Quit
		/// ends the application.
		/// </summary>
		public static void Quit() { EngineLoop.Out.WriteLine("Application.Quit"); EngineLoop.QuitRequested = true; }
		/// <summary>
		/// Writes a blank image of the screen's size, where Unity saves the rendered frame.
		/// </summary>
		public static void CaptureScreenshot(string file) { Screen.WriteBlankPng(file); }
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;
		public override string ToString() { return width + " x " + height; }
	}

	public static class Screen
	{
		static readonly Resolution[] s_Modes = {
			Mode(640, 480), Mode(800, 600), Mode(1024, 768), Mode(1280, 720), Mode(1280, 1024),
			Mode(1366, 768), Mode(1600, 900), Mode(1920, 1080) };
		static Resolution Mode(int w, int h) { return new Resolution { width = w, height = h, refreshRate = 60 }; }

		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static bool fullScreen { get; set; } = true;
		public static Resolution[] resolutions { get { return (Resolution[])s_Modes.Clone(); } }

		public static void SetResolution(int w, int h, bool full)
		{
			width = w; height = h; fullScreen = full;
			EngineLoop.Out.WriteLine("Bildschirm: " + w + " x " + h + (full ? " Vollbild" : " Fenster"));
		}

		internal static void Reset() { width = 1920; height = 1080; fullScreen = true; }

		/// <summary>Writes a blank (white) PNG of the screen's size.</summary>
		internal static void WriteBlankPng(string file)
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(dir);
			File.WriteAllBytes(file, Png.Blank(width, height));
			EngineLoop.Out.WriteLine("Screenshot: " + file);
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
		public static float lodBias { get; set; } = 1f;
		public static float shadowDistance { get; set; } = 50f;
		public static int antiAliasing { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineLoop.Out.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log(message); }
		/// <summary>Pauses the editor; the player has none, so it does nothing.</summary>
		public static void Break() { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}
}
