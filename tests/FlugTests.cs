// The flight scene Flug, reached as the game does: setup screen, main menu, a profile slot.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FlugTests
{
	/// <summary>A new working directory with its own Content/Config.txt.</summary>
	static string MitConfig(string config)
	{
		string dir = PlayerRun.NewDir();
		Directory.CreateDirectory(Path.Combine(dir, "Content"));
		File.WriteAllText(Path.Combine(dir, "Content", "Config.txt"), config);
		return dir;
	}

	/// <summary>Shows the frame after a marker line (z-FliegerStart is only read at the scene's start).</summary>
	const string Zeige = "place z-FliegerStart 0 0 0\nshow";

	/// <summary>What each Zeige printed, up to the next one.</summary>
	static string[] Bilder(string output) { return output.Split("Placed z-FliegerStart").Skip(1).ToArray(); }

	[Fact]
	public void FlugLoadsItsScenesAndTheLoadingScreenGoes()
	{
		// a first look a few frames in, before the weather scene is added
		string[] proben = new[] { "wait 0.06", "show" }.Concat(Enumerable.Repeat(new[] { "wait 0.2", "show" }, 45).SelectMany(z => z)).ToArray();
		string[] teile = PlayerRun.Run(PlayerRun.NewDir(), PlayerRun.ZumFlug.Concat(proben).ToArray()).Split("Scene loaded: Flug");
		foreach (string szene in new[] { "AuslaufTerrain", "uniStormLevel", "terrain2" })
			Assert.Contains("Scene added: " + szene, teile[1]);
		Assert.DoesNotContain("Script error", teile[1]);
		// the loading waits for the weather scene: until it is added the stars stay at the start
		string vorWetter = teile[1].Split("Scene added: uniStormLevel")[0];
		Assert.Contains("Texture \"LadeSterne0\"", vorWetter);
		Assert.DoesNotMatch("LadeSterne[1-9]", vorWetter);
		// the stars show the progress: 70, 90 (MissionsGUI), 100 (FloatingOrigin), only rising
		int[] sterne = Regex.Matches(teile[1], "LadeSterne([0-9])").Select(m => int.Parse(m.Groups[1].Value)).Distinct().ToArray();
		Assert.Equal(sterne.OrderBy(n => n), sterne);
		Assert.Subset(sterne.ToHashSet(), new[] { 6, 8, 9 }.ToHashSet());
		// from 110 the loading screen is gone: the last shows have the mission without it
		string ende = teile[1].Substring(teile[1].LastIndexOf("Label \"Loading...\""));
		Assert.True(Regex.Matches(ende, "Label \"First flight\"").Count > 5);
	}

	[Fact]
	public void TheWeatherSystemComesFromTheConfigElseFromTheQualityAndTheSkyboxCameraFollowsPilotAndPlane()
	{
		// the quality field's left arrow three times: Fast
		string[] schnell = { "wait 5", "click 220 263", "click 220 263", "click 220 263", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1", "wait 0.16", "show", "wait 0.84" };
		string[] kamera = { "wait 8", "button Action", "wait 1", "place z-FliegerStart at SkyMainCamera", "place z-FliegerStart at Model_Pilot",
			"button Action", "wait 1", "axis Throttle 1 4", "place z-FliegerStart at SkyMainCamera", "place z-FliegerStart at Lionceau" };
		string gut = PlayerRun.Run(PlayerRun.NewDir(), PlayerRun.ZumFlug.Concat(new[] { "wait 1" }).ToArray());
		string fast = PlayerRun.Run(PlayerRun.NewDir(), schnell.Concat(kamera).ToArray());
		string nuaj = PlayerRun.Run(MitConfig("debug;0\nweather;0\nscreenshot;0\n"), schnell);
		Assert.Contains("Scene added: uniStormLevel", gut);
		Assert.DoesNotContain("Scene added: NuajLevel", gut);
		Assert.Contains("Scene added: terrain2", fast);
		Assert.DoesNotContain("Level", fast.Split("Scene loaded: Flug")[1]);
		// with the skybox there is no weather scene to wait for: the stars move on before the terrain is in
		Assert.Contains("Texture \"LadeSterne1\"", fast.Split("Scene loaded: Flug")[1].Split("Scene added: terrain2")[0]);
		// the skybox's flight camera: 5 m behind and 3 m over the pilot, then 12 m behind and 3 m over the rolling plane
		float[][] orte = FlugzeugTests.Orte(fast);
		Assert.Equal(new[] { 0f, 3f, -5f }, orte[0].Zip(orte[1], (kamera, pilot) => System.MathF.Round(kamera - pilot, 1)));
		Assert.Equal(new[] { 0f, 3f, -12f }, orte[2].Zip(orte[3], (kamera, flugzeug) => System.MathF.Round(kamera - flugzeug, 1)));
		Assert.Contains("Scene added: NuajLevel", nuaj);
		Assert.DoesNotContain("Script error", gut + fast + nuaj);
	}

	[Fact]
	public void TheCurrentMissionStartsFromTheCatalogueInTheChosenLanguage()
	{
		// German at the setup screen: the fourth field's right arrow
		string[] zeilen = { "wait 5", "click 466 333", "click OK", "wait 1", "click Spiel starten", "wait 1", "click Profil 1", "wait 9", Zeige, "axis NaviSeite 1", "wait 0.1", Zeige };
		string[] bilder = Bilder(PlayerRun.Run(PlayerRun.NewDir(), zeilen.SelectMany(z => z.Split('\n')).ToArray()));
		foreach (string text in new[] { "Erster Flug", "Wegpunkt 1", "Entfernung zur Landebahn: 2543 m", "Lohn:  1.500 $", "Strafe:  500 $", "Flugzeit: 8" })
			Assert.Contains(text, bilder[0]);
		Assert.Contains("Du stehst auf der Startbahn. Gib Gas, um loszurollen.", bilder[0]);
		Assert.Contains("Bring die Fracht nach Buschbahn 1. Lande, steig aus und lade aus.", bilder[1]);
	}

	[Fact]
	public void TheCataloguesHoldSixtyMissionsOfEveryTypeAndRunway()
	{
		foreach (string datei in new[] { "Missionen.txt", "Missionen_en.txt" })
		{
			string[] zeilen = File.ReadAllLines(Path.Combine(UnityEngine.Resources.Root, "Missionen", datei));
			Assert.Equal(61, zeilen.Length);
			string[][] felder = zeilen.Skip(1).Select(z => z.Split(',')).ToArray();
			Assert.All(felder, f => Assert.Equal(19, f.Length));
			Assert.Equal(new[] { "abwurf", "brunnen", "foto", "heilung", "schuss", "waldbrand", "winken", "zielflug" }, felder.Select(f => f[2]).Distinct().OrderBy(t => t));
			Assert.Equal(Enumerable.Range(1, 16), felder.Select(f => int.Parse(f[5])).Distinct().OrderBy(b => b));
		}
		Assert.Equal(37, File.ReadAllLines(Path.Combine(UnityEngine.Resources.Root, "Tutorial", "Tutorials.txt")).Length);
		Assert.Equal(37, File.ReadAllLines(Path.Combine(UnityEngine.Resources.Root, "Tutorial", "Tutorials_en.txt")).Length);
	}

	[Fact]
	public void TutorialHintsShowOnlyWhileTheOptionIsOn()
	{
		// the tutorial field's arrow in the game's settings, then OK and Continue
		string[] umschalten = { "button menu", "wait 0.5", "click Settings", "wait 0.5", "click 484 372", "click OK", "wait 0.5", "click Continue", "wait 0.5", Zeige };
		string[] bilder = Bilder(PlayerRun.Flug(PlayerRun.NewDir(), new[] { Zeige }.Concat(umschalten).Concat(umschalten).ToArray()));
		Assert.Contains("Label \"You are on the runway. Open the throttle to roll.\"", bilder[0]);
		Assert.DoesNotContain("TBox", bilder[1]);
		Assert.Contains("Label \"You are on the runway. Open the throttle to roll.\"", bilder[2]);
	}

	[Fact]
	public void TheHudShowsTheFlightInTheChosenUnitsAndTheLimits()
	{
		string[] bilder = Bilder(PlayerRun.Flug(PlayerRun.NewDir(), "axis Throttle 1 4", "wait 10", Zeige,
			"place Lionceau 0 800 0", "wait 0.1", Zeige, "place Lionceau 0 300 16000", "wait 0.1", Zeige,
			"button menu", "wait 0.5", "click Settings", "wait 0.5", "click 484 322", "click OK", "wait 0.5", "click Continue", "wait 0.5", Zeige));
		Assert.Matches("Label \"[1-9][0-9]+\" at 2,34.*\n.*Label \"km/h\"", bilder[0]);
		Assert.Contains("Label \"2400/2400\"", bilder[0]);
		Assert.Contains("Label \"Maximum altitude reached!\"", bilder[1]);
		Assert.Contains("Label \"700\" at 44,34", bilder[1]);
		Assert.Contains("Label \"Edge of the map reached (north)!\"", bilder[2]);
		Assert.Contains("Label \"450\" at 44,34", bilder[2]);
		Assert.Contains("Label \"kn\"", bilder[3]);
		Assert.Contains("Label \"ft/min\"", bilder[3]);
	}

	[Fact]
	public void ThePdaStepsThroughItsPages()
	{
		string[] weiter = { "axis NaviKat 1", "wait 0.1", Zeige };
		string[] blaettern = { "axis NaviSeite 1", "wait 0.1", Zeige };
		string[] seiten = Bilder(PlayerRun.Flug(PlayerRun.NewDir(), weiter.Concat(blaettern).Concat(weiter).Concat(weiter).Concat(weiter).Concat(blaettern).Concat(weiter).Concat(weiter).ToArray()));
		Assert.Contains("Label \"Now\"", seiten[0]);
		Assert.Matches("Label \"[0-9]+°C\"", seiten[0]);
		Assert.Contains("Label \"10:01\"", seiten[0]);
		Assert.Contains("Label \"Current weather:\\n", seiten[0]);
		Assert.DoesNotContain("FPS", seiten[0]);
		Assert.Contains("Label \"100 min\"", seiten[1]);
		Assert.Contains("Texture \"mapTexture\"", seiten[2]);
		Assert.Contains("Texture \"MissionsZiel\"", seiten[2]);
		// the route's markers stand apart on the map
		Assert.Equal(4, Regex.Matches(seiten[2], "Texture \"(Landehelfer_[0-2]|MissionsZiel)\" at ([0-9,]+)").Select(m => m.Groups[2].Value).Distinct().Count());
		Assert.Contains("Label \"5.000 $\"", seiten[3]);
		Assert.Contains("Label \"100 %\"", seiten[3]);
		Assert.Contains("Label \"Station 1\"", seiten[4]);
		Assert.Contains("Label \"Station 2\"", seiten[5]);
		Assert.Contains("Label \"Sender 2 Lied", seiten[5]);
		Assert.DoesNotContain("Texture \"BG\"", seiten[6]);
		Assert.Contains("Label \"First flight\"", seiten[7]);
	}

	[Fact]
	public void TheClockAndTheForecastMoveOnAndTheSkyFollows()
	{
		// Nuaj with its overlay and the frame rate; the weather page now and after the forecast moved on at 10:20
		string[] bilder = Bilder(PlayerRun.Flug(MitConfig("debug;1\nweather;0\nscreenshot;0\n"), "axis NaviKat 1", "wait 0.1", Zeige, "wait 120", Zeige));
		Assert.Contains("Label \"10:01\"", bilder[0]);
		Assert.Contains("Label \"60.00 FPS\" at 0,150", bilder[0]);
		Assert.Contains("Label \"10:21\"", bilder[1]);
		Assert.Matches("Label \"org: 10\\.0[0-9]* ->10:[0-9] Uhr - ZeitFaktor:0.0025\\\\nWetter: [A-Z_]+:", bilder[0]);
		Assert.Contains("->10:1", bilder[1]);
		// each slot's weather and temperature move up together
		Assert.Equal(Vorhersage(bilder[0]).Skip(1), Vorhersage(bilder[1]).Take(4));
	}

	/// <summary>The weather page's five slots: picture and temperature.</summary>
	static string[] Vorhersage(string bild)
	{
		string[] wetter = Regex.Matches(bild, "Texture \"(Wetter_[A-Za-z_]+)\" at").Select(m => m.Groups[1].Value).Where(w => w != "Wetter_BG").ToArray();
		string[] grad = Regex.Matches(bild, "Label \"(-?[0-9]+)°C\"").Select(m => m.Groups[1].Value).ToArray();
		return wetter.Zip(grad, (w, g) => w + " " + g).ToArray();
	}

	[Fact]
	public void TheFlightTimePastAMinuteShowsItsMinutes()
	{
		string output = PlayerRun.Flug(PlayerRun.NewDir(), new[] { "wait 48" }.Concat(Enumerable.Repeat(new[] { "wait 0.5", "show" }, 10).SelectMany(z => z)).ToArray());
		Assert.Contains("Label \"Flight time: 59\"", output);
		Assert.Contains("Label \"Flight time: 1:00\"", output);
		Assert.DoesNotContain("Label \"Flight time: 60\"", output);
	}

	/// <summary>In the run: the stats objects, and where the one is.</summary>
	static string Statistik() { return Object.FindObjectsOfType<Stats>().Length + " at " + GameObject.Find("SteamObject").transform.position; }

	/// <summary>Leaving keeps the stats object made at the start: moved in the menu, it is still there, alone, once Flug is loaded again.</summary>
	[Fact]
	public void ThePauseMenuContinuesAbortsAndLeaves()
	{
		string output = PlayerRun.Flug(PlayerRun.NewDir(), Statistik, "button menu", "wait 0.5", Zeige, "click Continue", "wait 2", Zeige,
			"button menu", "wait 0.5", "click Abort mission", "wait 0.5", Zeige, "click Yes", "wait 0.5", Zeige,
			"click OK", "wait 0.5", "click OK", "wait 0.5", "click Start", "wait 1",
			"button menu", "wait 0.5", "click Change profile", "wait 0.5", Zeige, "click Back", "wait 0.5",
			"click Main menu", "wait 0.5", "click Yes", "wait 1", "place SteamObject 1 2 3", "click Start game", "wait 0.5", "click Profile 1", "wait 9");
		string[] bilder = Bilder(output);
		Assert.Contains("Button \"Continue\"", bilder[0]);
		Assert.Contains("Button \"Main menu\"", bilder[0]);
		Assert.DoesNotContain("Button", bilder[1]);
		Assert.Contains("Label \"Flight time: 10\"", bilder[1]);
		Assert.Contains("Label \"Really abort the mission? It counts as failed.\"", bilder[2]);
		Assert.Contains("Label \"Mission aborted\"", bilder[3]);
		Assert.Contains("Button \"OK\"", bilder[3]);
		Assert.Contains("Button \"Profile 1 - 4.500 $ (1)\"", bilder[4]);
		Assert.Contains("Scene loaded: MenueIm", bilder[4]);
		// kept, and moved with the world by the first shift
		Assert.EndsWith("1 at (1.0, 2.0, 265.0)\n", output.ReplaceLineEndings("\n"));
	}

	[Fact]
	public void HelpAndThePauseKeyStopTheGameAndGoOn()
	{
		string[] bilder = Bilder(PlayerRun.Flug(PlayerRun.NewDir(), "button help", "wait 1", Zeige, "button help", "wait 1", "key pause", "wait 3", Zeige, "key pause", "wait 1", Zeige));
		Assert.Contains("Label \"Control 16\"", bilder[0]);
		Assert.DoesNotContain("Mission_BG", bilder[0]);
		Assert.DoesNotContain("Mission_BG", bilder[1]);
		Assert.Contains("Label \"Flight time: 10\"", bilder[2]);
	}
}
