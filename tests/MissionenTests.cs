// The six mission types from the Player's input: the profile's current mission starts in Flug, the
// place command stands in for the flights between waypoints and runways, the pilot gets out with
// Action, walks with the axes and acts; then the settlement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class MissionenTests
{
	/// <summary>
	/// Profile slot 1 with the money on mission nr (0..59), plane flugzeug (0 or 1, both owned),
	/// newspaper issue meldung with the money earned by plane, clear weather at 8:00.
	/// </summary>
	static void Profil(string dir, int nr, int geld = 5000, int meldung = 0, int flugzeug = 0, int[] verdient = null)
	{
		string Z(params int[] w) => Hilfsfunktionen.Verschl(string.Concat(w.Select(x => x + "_")));
		int[] vier = new int[4], voll = { 100, 100, 100, 100 };
		File.WriteAllLines(Path.Combine(dir, "Profil0.tva"), new[] { Z(geld, nr, flugzeug), Z(1, 2, 3), Z(vier), Z(1, 1, 0, 0), Z(vier),
			Z(voll), Z(voll), Z(voll), Z(voll), Z(vier), Z(vier), Z(vier), Z(meldung, 0, 0), Z(vier), Z(verdient ?? vier), Z(vier), Z(8, 0), Z(new int[20]), Z(Enumerable.Repeat(25, 20).ToArray()) });
	}

	/// <summary>Line zeile of an encoded file, decoded: the profile or the achievements.</summary>
	static string Gespeichert(string dir, int zeile, string datei = "Profil0.tva")
	{
		return Hilfsfunktionen.Entschl(File.ReadAllLines(Path.Combine(dir, datei))[zeile]);
	}

	/// <summary>From the first start into Flug on the profile in dir; the script's lines follow once the mission has begun, then the look (see PlayerRun.Run).</summary>
	static string Spielen(string dir, Func<Func<string>, IEnumerable<string>> skript, Func<string> blick = null)
	{
		return PlayerRun.Run(dir, ausgabe => PlayerRun.ZumFlug.Concat(new[] { "wait 10" }).Concat(skript(ausgabe)), blick);
	}

	/// <summary>Runs mission nr from the first start: the lines follow once it has begun.</summary>
	static string Mission(string dir, int nr, params string[] zeilen)
	{
		Profil(dir, nr);
		return Spielen(dir, ausgabe => zeilen);
	}

	/// <summary>
	/// The flight over n waypoints (each reached as the plane is put there) to a standstill at ziel:
	/// out at a runway's plane place, home on the start runway's middle.
	/// </summary>
	static string[] Fliegen(int wegpunkte, string ziel, string flugzeug = "Lionceau")
	{
		return Enumerable.Range(0, wegpunkte).SelectMany(i => new[] { "place " + flugzeug + " at Landehelfer_" + i, "wait 0.2" })
			.Concat(new[] { "place " + flugzeug + " at " + ziel, "wait 1" }).ToArray();
	}

	/// <summary>
	/// Hin gets out and turns right, to the walk places (walking, 2 m/s, follows); Zurueck turns
	/// back, walks to the plane, gets in and waits out the terrain's stop (6 s) that follows.
	/// </summary>
	static readonly string[] Hin = { "button Action", "wait 1", "axis Horizontal 1 0.75" };
	static readonly string[] Zurueck = { "axis Horizontal 1 1.5", "axis Vertical 1 10.5", "button Action", "wait 7" };

	static string[] Schritte(params object[] teile)
	{
		return teile.SelectMany(t => t is string s ? new[] { s } : (IEnumerable<string>)t).ToArray();
	}

	/// <summary>Each text is found after the one before.</summary>
	static void Nacheinander(string output, params string[] texte)
	{
		int ab = 0;
		foreach (string text in texte)
		{
			int i = output.IndexOf(text, ab);
			Assert.True(i >= 0, "Not found after the one before: " + text);
			ab = i + text.Length;
		}
	}

	/// <summary>
	/// The newspaper is on issue 52, which asks for 60,000 $ earned or 12 missions: the mission's
	/// pay leaves it open.
	/// </summary>
	[Fact]
	public void ZielflugLandsUnloadsWithFireAndFliesHome()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 0, meldung: 52);
		string output = Spielen(dir, ausgabe => Schritte(Fliegen(3, "Buschbahn_1/Flugzeugplatz"), "show", "button Fire1", "show", "wait 7", "show",
			Fliegen(3, "startbahn_O"), "show", "wait 3", "show", "click OK", "wait 0.5", "show"));
		Nacheinander(output, "Label \"Unload the cargo.\\nFire button: finish the job\"", "Label \"Done! Fly back to the home strip.\"",
			"Label \"Waypoint 1\"", "Label \"Mission successful!\"", "Label \"Cargo delivered!\"", "Button \"OK\"",
			"Texture \"BoxZeitung\"", "Label \"1.500 $ earned or 1 of 12 missions completed\"");
		Assert.Equal("52_0_0_", Gespeichert(dir, 12));
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void WinkenLandsWalksToTheResearcherWavesAndFliesHome()
	{
		string output = Mission(PlayerRun.NewDir(), 2, Schritte(Fliegen(7, "Buschbahn_3/Flugzeugplatz"), "show", Hin, "show", "axis Vertical 1 10.5", "wait 0.5", "show",
			"button Action", "wait 0.5", "show", Zurueck, "show", Fliegen(7, "startbahn_O"), "wait 3", "show"));
		Nacheinander(output, "Label \"Get out of the plane.\"", "Label \"Walk to target: 22 m\"", "Label \"There is the researcher! \\nAction button: wave to him\"",
			"Label \"Walk to target: 1 m\"", "Label \"Back to the plane!\"", "Label \"Distance to plane: 19 m\"", "Label \"Return flight: waypoint 1\"",
			"Label \"Well done!\"", "Button \"OK\"");
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void AbwurfDropsThePackageInTheZoneLandsAndFliesHome()
	{
		string output = Mission(PlayerRun.NewDir(), 1, Schritte(Fliegen(2, "Buschbahn_2/Flugzeugplatz").Take(4), "place Lionceau at Abwurfzonenobjekt", "wait 0.2", "show",
			"place Lionceau at Landehelfer_1", "wait 0.1", "button Action", "wait 0.2", "show", "place Lionceau at Abwurfzonenobjekt", "wait 0.2",
			"button Action", "wait 0.2", "show", Fliegen(5, "Buschbahn_2/Flugzeugplatz").Skip(4), "show", "button Fire1", "wait 7",
			"place LaufzielMover/Laufziel/abwurfObjekt at LaufzielMover/Laufziel/abwurfObjekt", Fliegen(5, "startbahn_O"), "wait 3", "show"));
		// out of the zone the Action button drops nothing
		Nacheinander(output, "Label \"In the drop zone: drop now!\"", "Label \"Fly to the drop zone.\" at 33,464", "Label \"The package dropped!\"",
			"Label \"Fire button: finish the job\"", "Label \"The package arrived!\"", "Button \"OK\"");
		// the package fell to the ground
		Assert.Matches(@"Placed LaufzielMover/Laufziel/abwurfObjekt at \([-0-9.]+, 0\.5, ", output);
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void WaldbrandPutsTheFireOutWithWaterLandsAndFliesHome()
	{
		// between the drops the stick is held back, so that the stopped plane does not fall nose first (and crash when put on the runway)
		string[] abwurf = { "place Lionceau at Abwurfzonenobjekt", "wait 0.2", "button Action", "wait 0.2", "show", "axis Pitch -1 5" };
		string output = Mission(PlayerRun.NewDir(), 3, Schritte(Fliegen(3, "Buschbahn_4/Flugzeugplatz").Take(6), "place z-FliegerStart at LaufzielMover/Laufziel/feuer/Feuer0", abwurf, abwurf, abwurf, Fliegen(5, "Buschbahn_4/Flugzeugplatz").Skip(6).SkipLast(1),
			"wait 0.02", "show", "button Fire1", "wait 7", Fliegen(5, "startbahn_O"), "wait 3", "show"));
		Nacheinander(output, "Label \"Good drop! The fire is still burning.\"", "Fire strength: 20\"", "Fire strength: 1\"", "Label \"The fire is out!\"", "Label \"Fire button: finish the job\"", "Label \"The fire is out!\"", "Button \"OK\"");
		// the flames stand on the ground under the drop zone
		Assert.Matches(@"Placed z-FliegerStart at \((-?[0-9.]+), 0\.0, (-?[0-9.]+)\)\r?\nPlaced Lionceau at \(\1, [0-9.]+, \2\)", output);
		// the frame of the landing asks for the fire button, as the other missions do
		Assert.DoesNotContain("Mission successful!", output.Substring(0, output.IndexOf("Label \"Fire button: finish the job\"")));
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void HeilungWalksToTheInjuredHealsUntilTheGaugeIsEmptyAndFliesHome()
	{
		string output = Mission(PlayerRun.NewDir(), 5, Schritte(Fliegen(5, "Buschbahn_6/Flugzeugplatz"), Hin, "axis Vertical 1 10.5", "wait 0.5", "show",
			"button Action", "wait 0.5", "show", "button Action", "wait 0.5", "button Action", "wait 0.5", "show", Zurueck, Fliegen(5, "startbahn_O"), "wait 3", "show"));
		Nacheinander(output, "Label \"Here are the injured. \\nAction button: treat the injured\"", "Label \"Injury: 60%\"", "Label \"Injury: 40%\"",
			"Label \"The injured have been treated.\\n\\nWalk back to the plane.\"", "Label \"The patient is safe!\"", "Button \"OK\"");
		Assert.DoesNotContain("Script error", output);
	}

	/// <summary>
	/// Draws the camera or the rifle at the walk place, raises the sight onto the animals 40 m on,
	/// shoots and puts it away (the pilot then faces 17 degrees right of them).
	/// </summary>
	static readonly string[] Zielen = { "button Action", "wait 3", "show", "axis Vertical 1 0.37", "button Fire1", "wait 1", "show", "button Action", "wait 0.5" };

	[Fact]
	public void FotoWalksToThePointAimsAtTheHerdAndTakesThePicture()
	{
		string output = Mission(PlayerRun.NewDir(), 6, Schritte(Fliegen(7, "Buschbahn_7/Flugzeugplatz"), Hin, "axis Vertical 1 10.5", "wait 0.5", "show",
			Zielen, Zurueck, Fliegen(7, "startbahn_O"), "wait 3", "show"));
		Nacheinander(output, "Label \"The animals are in sight. \\nAction button: take out the camera\"", "Photos left: 4", "Texture \"photoSight\" at 368,236",
			"Label \"Animals in sight. Fire button: take a photo\\nPhotos left: 4\"", "Texture \"photoSight\" at 368,92", "Label \"Great photo!\\nBack to the plane!\"",
			"Label \"Great photo!\"", "Button \"OK\"");
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void SchussShootsTheLionAtTheSpawnPointAndFliesHome()
	{
		string output = Mission(PlayerRun.NewDir(), 15, Schritte(Fliegen(0, "Landebahn_2/Flugzeugplatz"), Hin, "axis Vertical 1 10.5", "wait 0.5", "show",
			Zielen, Zurueck, Fliegen(0, "startbahn_O"), "wait 3", "show"));
		Nacheinander(output, "Label \"Careful, dangerous animal! \\nAction button: draw the rifle\"", "Texture \"gunSight\" at 368,236",
			"Label \"Careful! Fire button: shoot\\nShots left: 4\"", "Label \"Good shot!\\nBack to the plane!\"", "Label \"Good shot!\"", "Button \"OK\"");
		Assert.DoesNotContain("Script error", output);
	}

	/// <summary>
	/// Mission 39's angry crocodile stands alone at the spawn point, biting (its clip slowed): the
	/// shots past it send no herd fleeing, the aimed one, the last, hits.
	/// </summary>
	[Fact]
	public void TheSingleAnimalStandsAloneBitingAndTheAimedShotHitsIt()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 39);
		string[] vorbei = { "button Fire1", "wait 1", "show" };
		string output = Spielen(dir, ausgabe => Schritte(Fliegen(0, "Buschbahn_8/Flugzeugplatz"), Hin, "axis Vertical 1 10.5", "button Action", "wait 3",
			vorbei, vorbei, vorbei, "axis Vertical 1 0.37", "button Fire1", "wait 1", "show"), Biss);
		Nacheinander(output, "Label \"Careful! Fire button: shoot\\nShots left: 3\"", "Shots left: 1\"", "Label \"Good shot!\\nBack to the plane!\"");
		Assert.DoesNotContain("fleeing", output);
		Assert.EndsWith("\n0.5 0.5 0.5\n", output.ReplaceLineEndings("\n"));
	}

	/// <summary>In the run: the speed of "biteHigh" in each of the angry crocodile's animations.</summary>
	static string Biss()
	{
		LaufZielPfeilClass ziel = UnityEngine.GameObject.Find("Laufziel").GetComponent<LaufZielPfeilClass>();
		return string.Join(" ", ziel.wuetendesKrokodil.GetComponentsInChildren<UnityEngine.Animation>().Select(a => a["biteHigh"].speed));
	}

	/// <summary>A crash: the plane put into the ground beside the runways.</summary>
	static readonly string[] Absturz = { "place Lionceau 500 -1 -2000", "wait 1", "show" };
	/// <summary>From a mission's end to the choice: OK on the message box and on the newspaper.</summary>
	static readonly string[] ZurWahl = { "click OK", "wait 0.5", "click OK", "wait 0.5" };

	/// <summary>
	/// At the choice: starts the first offer of the type; if none of the three is, starts the
	/// third, crashes it and looks at the next three.
	/// </summary>
	static IEnumerable<string> Waehlen(Func<string> ausgabe, string typ)
	{
		while (true)
		{
			for (int k = 1; k <= 3; k++)
			{
				int ab = ausgabe().Length;
				foreach (string zeile in new[] { "click Offer " + k, "wait 0.1", "show" }) yield return zeile;
				if (ausgabe().Substring(ab).Contains("Label \"Type: " + typ + "\"")) { yield return "click Start"; yield break; }
			}
			foreach (string zeile in Schritte("click Start", "wait 10", Absturz, ZurWahl)) yield return zeile;
		}
	}

	/// <summary>With 300 $ the salvage (500 $ for the Lionceau) takes all, and the penalty finds nothing left.</summary>
	[Fact]
	public void ACrashFailsWithTheSalvageCostNotFullyPaid()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 0, 300);
		string output = Spielen(dir, ausgabe => Schritte(Fliegen(1, "Buschbahn_1/Flugzeugplatz").Take(2), Absturz));
		Assert.Contains("Label \"Crash! Salvage costs: 300 $ - not fully paid!\"", output);
		Assert.Equal("0_0_0_", Gespeichert(dir, 0));
		Assert.Equal("1_0_1_1_", Gespeichert(dir, 2));
	}

	[Fact]
	public void RunningOutOfShotsFailsTheHuntAsTheHerdFlees()
	{
		string[] schuss = { "button Fire1", "wait 1", "show" };
		string output = Mission(PlayerRun.NewDir(), 7, Schritte(Fliegen(0, "Buschbahn_8/Flugzeugplatz"), Hin, "axis Vertical 1 10.5", "button Action", "wait 3",
			schuss, schuss, schuss, schuss));
		Nacheinander(output, "Label \"The animals are fleeing!\"", "Label \"Animals in sight. Fire button: shoot\\nShots left: 3\"", "Shots left: 2\"",
			"Shots left: 1\"", "Label \"Out of ammunition. Mission failed.\"", "Button \"OK\"");
	}

	[Fact]
	public void TimeRunningOutFailsWithItsMessage()
	{
		string dir = PlayerRun.NewDir();
		string output = Mission(dir, 58, "show", "wait 52", "show");
		Nacheinander(output, "Label \"Express cargo to Bush strip 11\"", "Label \"Time left: 51\"", "Label \"Time is up!\"", "Button \"OK\"");
		Assert.Equal("4016_58_0_", Gespeichert(dir, 0));
	}

	/// <summary>The fire of mission 51 starts at 90 and grows by one a second.</summary>
	[Fact]
	public void AFireGrowingToItsMaximumFailsAndTheNextFireMissionStillBurnsLow()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 51);
		string output = Spielen(dir, ausgabe => Schritte("show", "wait 9", "show", ZurWahl).Concat(Waehlen(ausgabe, "Firefighting")).Concat(new[] { "wait 2", "show" }));
		Nacheinander(output, "Label \"Big fire near Bush strip 4\"", "Label \"The fire got out of control!\"", "Label \"Type: Firefighting\"");
		string danach = output.Substring(output.LastIndexOf("Label \"Choose a mission\""));
		Assert.DoesNotContain("out of control", danach);
		Assert.Matches("Fire strength: [1-8][0-9]\"", danach);
	}

	[Fact]
	public void AMissionWithoutWaypointsLeavesTheNextOfItsTypeWithTheirs()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 59);
		string output = Spielen(dir, ausgabe => Schritte("show", "wait 2", Absturz, ZurWahl).Concat(Waehlen(ausgabe, "Transport flight")).Concat(new[] { "wait 2", "show" }));
		string vorher = output.Substring(0, output.IndexOf("Label \"Crash!"));
		Assert.Contains("Label \"Fly to the runway and land there.\" at 33,464", vorher);
		Assert.Contains("Label \"Waypoint 1\" at 33,464", output.Substring(output.LastIndexOf("Label \"Choose a mission\"")));
	}

	/// <summary>
	/// A Zielflug with the Cessna (a tenth more of pay and penalty) while the newspaper asks for
	/// 40,000 $ earned with the Lionceau (issue 50), then the choice of the next mission. The stats
	/// service kept ten missions, nine of them successes, and the achievement for ten missions from
	/// earlier starts.
	/// </summary>
	[Fact]
	public void SuccessPaysWithThePlanesBonusCountsAchievementsAndNewspaperAndThePickedOfferStarts()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 0, meldung: 50, flugzeug: 1, verdient: new[] { 2000, 0, 0, 7000 });
		File.WriteAllLines(Path.Combine(dir, "Stats.txt"), new[] { "MISSION_COMPLETE=10", "MISSION_SUCCESS=9", "Achievement=0" });
		string output = Spielen(dir, ausgabe => Schritte(Fliegen(3, "Buschbahn_1/Flugzeugplatz", "Cessna"), "button Fire1", "wait 7",
			Fliegen(3, "startbahn_O", "Cessna"), "wait 3", "show", "click OK", "wait 0.5", "show", "click OK", "wait 0.5", "click Offer 2", "wait 0.1", "show",
			"click Start", "wait 1", "show"));
		string[] teile = output.Split("Label \"Choose a mission\"");
		Nacheinander(teile[0], "Label \"Cargo delivered!\"", "Button \"OK\" at 346,183", "Texture \"BoxZeitung\"", "Label \"Pilots' union\"",
			"Label \"2.000 $ of 40,000 $ with the LO 55\"", "Button \"OK\" at 342,472", "Texture \"PDAbig\"", "Button \"Offer 1\"", "Button \"Offer 2\"", "Button \"Offer 3\"");
		Assert.Equal("6650_", Gespeichert(dir, 0).Substring(0, 5));
		Assert.Equal("1_1_0_", Gespeichert(dir, 2).Substring(0, 6));
		Assert.Equal("50_0_0_", Gespeichert(dir, 12));
		Assert.Equal("2000_1650_0_7000_", Gespeichert(dir, 14));
		foreach (int zeile in new[] { 0, 2, 8 }) Assert.Equal("1_1_0_", Gespeichert(dir, zeile, "BuschpilotA.tva"));
		Assert.Equal("0_1_", Gespeichert(dir, 18, "BuschpilotA.tva"));
		// the tenth success unlocks its achievement, and the service keeps it for the next start
		Assert.Contains("Achievement 1 freigeschaltet", output);
		Assert.DoesNotContain("Achievement 0 freigeschaltet", output);
		Assert.Contains("Achievement=1", File.ReadAllLines(Path.Combine(dir, "Stats.txt")));

		string name = System.Text.RegularExpressions.Regex.Match(teile[teile.Length - 2], "Label \"Name: ([^\"]*)\"").Groups[1].Value;
		Assert.Contains("Label \"" + name + "\" at 8,434", teile[teile.Length - 1]);
	}

	/// <summary>
	/// Past 900 ft the world moves back (the terrain loads, 6 s), and the plane crashes. The offer
	/// started with the pad (down to the start button, A) moves the world back again once the
	/// plane is on the start runway, as the mouse start does: the terrain loads and the runway
	/// lies at the origin.
	/// </summary>
	[Fact]
	public void ThePadStartsTheOfferAndMovesTheWorldBackToTheStartRunway()
	{
		string dir = PlayerRun.NewDir();
		Profil(dir, 0);
		string output = Spielen(dir, ausgabe => Schritte("place Lionceau 0 500 -3000", "wait 8", "show", Absturz, "wait 2", ZurWahl, "show",
			"axis PadY 1", "wait 0.1", "button PadA", "wait 1", "show", "place z-FliegerStart at Lionceau"));
		string[] teile = output.Split("Label \"Choose a mission\"");
		Nacheinander(teile[0], "Label \"Loading terrain...\"", "Label \"Crash!");
		Assert.Contains("Label \"Loading terrain...\"", teile[1]);
		// the plane, put on the start runway, stands by the origin
		Assert.Matches(@"Placed z-FliegerStart at \(0\.0, 0\.0, [0-9]{1,3}\.[0-9]\)", teile[1]);
	}

	[Fact]
	public void TheWalkTargetOfWinkenAndHeilungIsOnThePdaMapFromTheStart()
	{
		foreach (int nr in new[] { 2, 5 })
		{
			string output = Mission(PlayerRun.NewDir(), nr, "axis NaviKat 1", "wait 0.1", "axis NaviKat 1", "wait 0.1", "show");
			Nacheinander(output, "Texture \"mapTexture\"", "Texture \"Laufziel\"", "Texture \"MissionsZiel\"");
		}
	}
}
