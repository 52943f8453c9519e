// The start: VorStart's window and the first-run setup screen (StartSetupScript).
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void VorStartGoesWindowedAndShowsTheSetupScreen()
	{
		string output = PlayerRun.Run(PlayerRun.NewDir(), "wait 4", "show", "wait 1", "show");
		// parts[0] is the output from before the Start_Screen scene loaded, and parts[1] is the
		// output after it.
		string[] parts = output.Split("Scene loaded: Start_Screen");
		Assert.Contains("Bildschirm: 720 x 540 Fenster", parts[0]);
		// Before the setup screen nothing has drawn a label yet.
		Assert.DoesNotContain("Label", parts[0]);
		foreach (string text in new[] { "Game setup", "Resolution", "Windowed", "Beautiful", "English", "Button \"OK\"" })
			Assert.Contains(text, parts[1]);
	}

	[Fact]
	public void SetupStoresTheChoicesAndTheNextStartReadsThemBack()
	{
		string dir = PlayerRun.NewDir();
		// The right arrow of the language field, then of the window-mode field.
		string output = PlayerRun.Run(dir, "wait 5", "click 466 333", "click 466 173", "wait 0.1", "show", "click OK", "wait 0.1");
		Assert.Contains("Label \"Deutsch\"", output);
		Assert.Contains("Label \"Vollbild\"", output);
		Assert.Contains("Scene loaded: Menue", output);
		// Pressing OK loads Menue and applies the chosen mode at 800 x 600.
		Assert.Contains("Bildschirm: 800 x 600 Vollbild", output);
		// The choices are written to PlayerPrefs.txt in the run's directory.
		string prefs = File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt"));
		foreach (string pref in new[] { "i 0=0", "i 2=0", "i 3=3", "i prefs_width=800", "i prefs_height=600" })
			Assert.Contains(pref, prefs);

		// A second run in the same directory reads the stored prefs, so the setup screen comes up
		// in German with the window mode set to Vollbild.
		string second = PlayerRun.Run(dir, "wait 5", "show");
		Assert.Contains("Label \"Vollbild\"", second);
		Assert.Contains("Spiel einrichten", second);
	}
}
