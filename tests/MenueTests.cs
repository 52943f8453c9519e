// The main menu (MenueScript on "Main_Menue" with BP_Popup): its buttons, the settings and the profiles.
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Each test runs the player on a script of input lines and checks the printed output, and for
/// settings and profiles the files in the run's directory.
/// </summary>
public class MenueTests
{
	/// <summary>
	/// Every script opens with these lines: a wait, OK on the first box, and a short pause before
	/// the menu is used.
	/// </summary>
	static readonly string[] Start = { "wait 5", "click OK", "wait 0.5" };

	/// <summary>
	/// Nach puts Start in front, so the given lines run after it in their order.
	/// </summary>
	static string[] Nach(params string[] zeilen) { return Start.Concat(zeilen).ToArray(); }

	[Fact]
	public void MainMenuOpensTheWebsiteAndQuitsOnlyOnYes()
	{
		string output = PlayerRun.Run(PlayerRun.NewDir(), Nach("show", "click Website", "wait 0.1", "click Quit", "wait 0.5", "show",
			"click No", "wait 0.5", "show", "click Quit", "wait 0.5", "click Yes", "wait 0.5"));
		foreach (string text in new[] { "Label \"ver 1.2\"", "Button \"Start game\" at 304,200", "Button \"Website\" at 304,250",
			"Button \"Settings\" at 304,300", "Button \"Credits\" at 304,350", "Button \"Quit\" at 304,400",
			"OpenURL: http://www.studio.example/", "Label \"Really quit the game?\"", "Button \"Yes\"", "Button \"No\"" })
			Assert.Contains(text, output);
		// Splitting gives one more part than there are matches, so three parts mean "Start game"
		// is printed exactly twice across the three shows.
		Assert.Equal(3, output.Split("Button \"Start game\"").Length);
		// Application.Quit must be the last output, so No leaves the game running and only Yes
		// quits. Line endings are normalised so the check holds on any platform.
		Assert.EndsWith("Application.Quit\n", output.ReplaceLineEndings("\n"));
	}

	[Fact]
	public void SettingsChangeEachFieldRelabelInTheNewLanguageAndOkStoresThem()
	{
		string dir = PlayerRun.NewDir();
		// The up arrow of music, units, language and tutorial, the down arrow of effects and quality.
		string output = PlayerRun.Run(dir, Nach("click Settings", "wait 0.5", "click 484 222", "click 315 272", "click 484 322",
			"click 315 372", "click 484 422", "click 484 472", "wait 0.1", "show", "click OK", "wait 0.5", "show"));
		// Text before the first OK button is the settings view; the part after it is the menu, now
		// relabelled in German.
		string[] teile = output.Split("Button \"OK\"");
		foreach (string text in new[] { "Fader9", "Musiklautstärke", "Fader7", "Effektlautstärke", "Imperiale Einheiten", "Gut", "Deutsch", "Tutorial aus" })
			Assert.Contains(text, teile[0]);
		Assert.Contains("Button \"Spiel starten\"", teile[1]);
		// OK writes the changed settings to PlayerPrefs.txt in the run's directory, checked entry
		// by entry.
		string prefs = File.ReadAllText(Path.Combine(dir, "PlayerPrefs.txt"));
		foreach (string pref in new[] { "i 0=0", "i 3=2", "i 5=90", "i 6=0", "i 7=70", "i 8=0" })
			Assert.Contains(pref, prefs);
	}

	[Fact]
	public void ProfilesShowTheirSlotsAndAPickLoadsFlugBehindTheLoadingScreen()
	{
		string dir = PlayerRun.NewDir();
		string[] zeilen = Enumerable.Repeat(Hilfsfunktionen.Verschl(string.Concat(Enumerable.Repeat("0_", 20))), 19).ToArray();
		zeilen[0] = Hilfsfunktionen.Verschl("1500_0_0_");
		zeilen[2] = Hilfsfunktionen.Verschl("7_0_0_0_");
		// Profil1.tva fills the second slot, so slots 1, 3 and 4 read empty.
		File.WriteAllLines(Path.Combine(dir, "Profil1.tva"), zeilen);
		string output = PlayerRun.Run(dir, Nach("click Start game", "wait 0.5", "show", "click Back", "wait 0.5", "show",
			"click Start game", "wait 0.5", "click Profile 2", "wait 0.1", "show", "place PlayerObject 0 0 0"));
		string[] teile = output.Split("Scene loaded: Flug");
		foreach (string text in new[] { "Profile 1 (empty)", "Profile 2 - 1.500 $ (7)", "Profile 3 (empty)", "Profile 4 (empty)", "Button \"Back\"", "Button \"Website\"" })
			Assert.Contains(text, teile[0]);
		// Placed PlayerObject is only checked after the scene load, so it shows that Flug's player
		// object exists once loading ends.
		foreach (string text in new[] { "Texture \"Ladeschirme", "Texture \"LBalken\"", "Texture \"LadeSterne", "Label \"Loading...\"", "Placed PlayerObject" })
			Assert.Contains(text, teile[1]);
	}
}
