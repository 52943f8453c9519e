// Runs the frames and carries out the typed commands (see README: wait, key, button, axis, click,
// show, place, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Runner
{
	/// <summary>
	/// Start loads this scene by name, and Scenes.Build switches on the same constant, so renaming
	/// it here changes both.
	/// </summary>
	public const string FirstScene = "VorStart";
	readonly TextWriter m_Out;

	public Runner(TextWriter output) { m_Out = output; }

	/// <summary>Starts the game afresh: the first scene, the one holding VorStart.</summary>
	public void Start()
	{
		// The loop is reset before its hooks are set, so every scene load from here on, the first
		// included, is built by Scenes.Build and logged to the output.
		EngineLoop.Reset();
		EngineLoop.Out = m_Out;
		EngineLoop.SceneBuilder = Scenes.Build;
		EngineLoop.SceneLoaded = (name, additive) => m_Out.WriteLine((additive ? "Scene added: " : "Scene loaded: ") + name);
		EngineLoop.LoadNow(FirstScene, null);
	}

	/// <summary>Carries out each line until quit or the end of the input; then saves the prefs as the engine does on quit.</summary>
	public void Run(TextReader input)
	{
		string line;
		// The quit flag is checked before each read, so a quit raised during a command's frames
		// stops reading; the prefs are saved on quit and at the end of input alike.
		while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null)
			if (!Execute(line)) break;
		PlayerPrefs.Save();
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && !EngineLoop.QuitRequested; i++) EngineLoop.Frame();
	}

	/// <summary>
	/// Seconds are divided by the step and rounded, with at least one frame: 0.5 s at a step of
	/// 0.02 s gives 25 frames, and 0 s still runs 1.
	/// </summary>
	static int FramesFor(float seconds) { return Math.Max(1, (int)Math.Round(seconds / UnityEngine.Time.Step)); }

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>One command; false for quit.</summary>
	public bool Execute(string line)
	{
		// Text after '#' is dropped, and a blank or comment-only line does nothing.
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		// A missing argument throws IndexOutOfRangeException and a bad number throws
		// FormatException; both print "Bad command" and input goes on.
		try
		{
			switch (w[0])
			{
				case "wait": Frames(FramesFor(Number(w[1]))); break;
				case "key": Input.PressKey(string.Join(" ", w, 1, w.Length - 1)); Frames(1); break;
				case "button":
					Input.PressButton(w[1]);
					// With a duration the button stays held for that many frames and is then
					// released.
					if (w.Length > 2) { Input.HoldButton(w[1], true); Frames(FramesFor(Number(w[2]))); Input.HoldButton(w[1], false); }
					else Frames(1);
					break;
				case "axis":
					Input.SetAxis(w[1], Number(w[2]));
					Frames(w.Length > 3 ? FramesFor(Number(w[3])) : 1);
					// The axis is reset to 0 afterwards, so its value never outlasts the command.
					Input.SetAxis(w[1], 0f);
					break;
				case "click": Click(w); break;
				case "show": Show(); break;
				case "place": Place(w); break;
				case "quit": return false;
				default: m_Out.WriteLine("Unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			m_Out.WriteLine("Bad command: " + line.Trim());
		}
		return true;
	}

	void Click(string[] w)
	{
		// Two numbers are a screen point; anything else is a text looked for in button labels,
		// with line breaks read as spaces, and the first drawn match is clicked.
		if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			GUI.ClickAt(new Vector2(x, y));
			Frames(1);
			return;
		}
		string text = string.Join(" ", w, 1, w.Length - 1);
		foreach (GUIEntry e in GUI.Drawn)
			if (e.Kind == "Button" && e.Text != null && e.Text.Replace("\n", " ").Contains(text))
			{
				GUI.ClickAt(e.Rect.center);
				Frames(1);
				return;
			}
		m_Out.WriteLine("No button with: " + text);
	}

	void Show()
	{
		foreach (GUIEntry e in GUI.Drawn) m_Out.WriteLine("  " + e);
	}

	void Place(string[] w)
	{
		GameObject go = GameObject.Find(w[1]);
		if (go == null) { m_Out.WriteLine("No object: " + w[1]); return; }
		Vector3 to;
		// The form is either "place Name at Other" or "place Name x y z".
		if (w[2] == "at")
		{
			GameObject other = GameObject.Find(w[3]);
			if (other == null) { m_Out.WriteLine("No object: " + w[3]); return; }
			to = other.transform.position;
		}
		else to = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
		go.transform.position = to;
		Rigidbody rb = go.GetComponent<Rigidbody>();
		// Velocities are cleared so the moved body does not carry its old motion.
		if (rb != null) { rb.velocity = Vector3.zero; rb.angularVelocity = Vector3.zero; }
		m_Out.WriteLine("Placed " + w[1] + " at " + to);
	}
}
