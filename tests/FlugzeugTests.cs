// The plane, the pilot and the hangar in Flug: getting out and in, flying, the hangar, changing the
// plane, wear and failures, crashes and bird strikes.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FlugzeugTests
{
	/// <summary>Prints where the object is: moves the marker z-FliegerStart (read only at the start) onto it.</summary>
	static string Wo(string objekt) { return "place z-FliegerStart at " + objekt; }

	/// <summary>The places Wo printed, in order.</summary>
	internal static float[][] Orte(string output)
	{
		return Regex.Matches(output, @"Placed z-FliegerStart at \((-?[\d.]+), (-?[\d.]+), (-?[\d.]+)\)")
			.Select(m => new[] { 1, 2, 3 }.Select(i => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray()).ToArray();
	}

	/// <summary>The lines of a new profile (PlayerClass's file format, plain).</summary>
	static readonly string[] NeuesProfil = {
		"5000_0_0_", "0_1_2_", "0_0_0_0_", "1_0_0_0_", "0_0_0_0_", "100_100_100_100_", "100_100_100_100_", "100_100_100_100_",
		"100_100_100_100_", "0_0_0_0_", "0_0_0_0_", "0_0_0_0_", "0_0_0_", "0_0_0_0_", "0_0_0_0_", "0_0_0_0_", "8_0_",
		string.Concat(Enumerable.Repeat("0_", 20)), string.Concat(Enumerable.Repeat("25_", 20)) };

	/// <summary>A new working directory whose first profile is a new one with the lines given as "number=values".</summary>
	static string MitProfil(params string[] aenderungen)
	{
		string[] zeilen = (string[])NeuesProfil.Clone();
		foreach (string a in aenderungen) zeilen[int.Parse(a.Split('=')[0])] = a.Split('=')[1];
		string dir = PlayerRun.NewDir();
		File.WriteAllLines(Path.Combine(dir, "Profil0.tva"), zeilen.Select(Hilfsfunktionen.Verschl));
		return dir;
	}

	/// <summary>The first profile's lines as saved, plain.</summary>
	static string[] Profil(string dir)
	{
		return File.ReadAllLines(Path.Combine(dir, "Profil0.tva")).Select(Hilfsfunktionen.Entschl).ToArray();
	}

	static string[] Schritte(string befehl, int anzahl) { return Enumerable.Repeat(befehl, anzahl).ToArray(); }

	[Fact]
	public void ThePilotGetsOutBesideThePlaneWalksAndGetsInOnlyWithinReach()
	{
		string output = PlayerRun.Flug(PlayerRun.NewDir(), Wo("Lionceau/Tuer/Tuerblatt"), "button Action", "wait 1", Wo("Model_Pilot"),
			Wo("Lionceau/Tuer/Tuerblatt"), Wo("UniStormCamera"), "show", "axis Vertical 1 6", "button Action", "wait 1", Wo("Model_Pilot"),
			Wo("Lionceau/Tuer/Tuerblatt"), Wo("UniStormCamera"), "axis Vertical -1 6", "button Action", "wait 1", Wo("Lionceau/Tuer/Tuerblatt"),
			Wo("Model_Pilot"), "show");
		float[][] orte = Orte(output);
		Assert.Equal(new[] { -0.8f, 1.3f, 12.5f }, orte[0]);
		// out: on the runway beside the plane, the door open, the camera behind him
		Assert.Equal(new[] { -2f, 0f, 12.5f }, orte[1]);
		Assert.Equal(new[] { -1.4f, 0.8f, 12.5f }, orte[2]);
		Assert.Equal(new[] { -2f, 3f, 7.5f }, orte[3]);
		string[] bilder = output.Split("Placed z-FliegerStart at (-2.0, 3.0, 7.5)");
		Assert.DoesNotContain("Speed", bilder[1].Split("Placed")[0]);
		// 12 m away Action does nothing and the door shuts; the camera follows him
		Assert.Equal(new[] { -2f, 0f, 24.5f }, orte[4]);
		Assert.Equal(orte[0], orte[5]);
		Assert.Equal(new[] { -2f, 3f, 19.5f }, orte[6]);
		// back beside the plane he gets in, the door shuts and the flight view is back
		Assert.Equal(orte[0], orte[7]);
		Assert.Contains("No object: Model_Pilot", output);
		Assert.Contains("Label \"Speed\"", output.Split("No object: Model_Pilot")[1]);
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void ThePlaneTakesOffClimbsTurnsAndLandsAndRaisesItsGearOnlyInTheAir()
	{
		string rad = "Lionceau/Fahrwerk1/Bein/Rad";
		string output = PlayerRun.Flug(PlayerRun.NewDir(), "button LandingGear", "wait 2", Wo(rad), "axis Throttle 1 4", "wait 8", "axis Pitch -1 1",
			"wait 6", "show", "button LandingGear", "wait 2", Wo(rad), Wo("Lionceau"), "button LandingGear", "wait 2", Wo(rad), Wo("Lionceau"),
			"axis Roll 1 0.5", "wait 3", "axis Roll -1 0.5", "wait 10", Wo("Lionceau"), "axis Throttle -1 4", "wait 40", "show",
			"button Brake 25", "show", "button Action", "wait 1", Wo("Model_Pilot"));
		float[][] orte = Orte(output);
		Assert.Equal(new[] { -1.2f, 0.4f, 12.5f }, orte[0]);
		string[] bilder = output.Split("Label \"Speed\"");
		Assert.Matches("Label \"[1-9][0-9]*\" at 44,34", bilder[1]);
		// up: the wheel swings to the leg's pivot, 1 m over the plane's floor; down again: 0.4 m
		Assert.True(orte[1][1] - orte[2][1] > 0.8f && orte[3][1] - orte[4][1] < 0.6f);
		// a bank to the right turns the plane off its runway's line to the right
		Assert.True(orte[5][0] > 50f && orte[5][1] > 30f);
		// landed with the throttle closed, then stopped by the brake, with no crash
		Assert.Matches("Label \"[1-9][0-9]*\" at 2,34.*\n.*\n.*\n.*Label \"0\" at 44,34", bilder[2]);
		Assert.Matches("Label \"0\" at 2,34.*\n.*\n.*\n.*Label \"0\" at 44,34", bilder[3]);
		Assert.DoesNotContain("Crash", output);
		// the pilot gets out onto the ground beside the turned plane
		Assert.Equal(0f, orte[6][1]);
	}

	[Fact]
	public void TheHangarSellsPaintsUpgradesAndRepairsAndTheProfileKeepsIt()
	{
		// 150.000 $, newspaper issue 10, the first plane's engine at 50 %
		string dir = MitProfil("0=150000_0_0_", "5=50_100_100_100_", "12=10_0_0_");
		string output = PlayerRun.Flug(dir, "button Action", "wait 1", Wo("UniStormCamera"), "place Model_Pilot at HangarEingang", "wait 0.5",
			"click UY 1200", "wait 0.1", "show", "click CB 34", "wait 0.1", "show", "click Buy", "wait 0.6", "click UY 1200", "wait 0.1", "show",
			"click CB 34", "wait 0.6", "click Paint", "wait 0.6", "click Paint", "wait 0.1", "click cessnaFarben1", "wait 0.6", "click Upgrade",
			"wait 0.1", "show", "click 8.000$", "wait 0.6", "click LO 55", "wait 0.1", "click Repair", "wait 0.1", "show", "click 2.000$",
			"wait 0.1", "show", "key v", Wo("UniStormCamera"), Wo("Model_Pilot"));
		string[] bilder = output.Split("Texture \"fensterKontoBG\"");
		Assert.Contains("Label \"150.000 $\"", bilder[1]);
		Assert.Contains("UY 1200\\n\\nBuy the previous plane first\\n\\nPrice:\\n200.000 $", bilder[1]);
		Assert.Contains("CB 34\\n\\nAvailable for purchase\\n\\nPrice:\\n80.000 $", bilder[2]);
		Assert.Contains("Button \"Buy\" at 371,150", bilder[2]);
		Assert.Contains("UY 1200\\n\\nNot unlocked yet", bilder[3]);
		Assert.Contains("Label \"70.000 $\"", bilder[3]);
		// the engine, body and brakes upgrades of CB 34 at their first stage
		Assert.Contains("Button \"8.000$\"", bilder[4]);
		Assert.Contains("Button \"5.332$\"", bilder[4]);
		Assert.Contains("Button \"4.000$\"", bilder[4]);
		Assert.Contains("Label \"Engine: 50 %\"", bilder[5]);
		Assert.Contains("Label \"62.000 $\"", bilder[5]);
		Assert.Contains("Label \"Engine: 100 %\"", bilder[6]);
		Assert.Contains("Button \"upgradeTextureMotorGrau\"", bilder[6]);
		// V leaves: the camera is back where it was, the pilot outside
		float[][] orte = Orte(output);
		Assert.Equal(orte[0], orte[1]);
		Assert.Equal(new[] { -24f, 0f, 12f }, orte[2]);
		string[] profil = Profil(dir);
		Assert.Equal("60000_0_0_", profil[0]);
		Assert.Equal("1_1_0_0_", profil[3]);
		Assert.Equal("0_1_0_0_", profil[4]);
		Assert.Equal("100_100_100_100_", profil[5]);
		Assert.Equal("0_1_0_0_", profil[9]);
		Assert.Equal("10_1_1_", profil[12]);
	}

	[Fact]
	public void ThePlaneTakenFromTheHangarFliesWithItsConditionColourAndUpgrades()
	{
		// CB 34 owned, in colour 2, engine stage 2 (1.25 times 2600 RPM), engine at 60 % and rudder at 70 %
		string dir = MitProfil("3=1_1_0_0_", "4=0_2_0_0_", "5=100_60_100_100_", "7=100_70_100_100_", "9=0_2_0_0_");
		string output = PlayerRun.Flug(dir, "button Action", "wait 1", "place Model_Pilot at HangarEingang", "wait 0.5", "click CB 34", "wait 0.6",
			"click Paint", "wait 0.6", "click Paint", "wait 0.1", "show", "click Leave hangar", "wait 1", Wo("Cessna"), Wo("Lionceau"),
			"place Model_Pilot at Cessna", "wait 0.1", "button Action", "wait 1", "axis NaviKat 1", "wait 0.2", "axis NaviKat 1", "wait 0.2",
			"axis NaviKat 1", "wait 0.2", "show");
		string[] bilder = output.Split("Placed Model_Pilot at (0.0, 0.0, 12.0)");
		Assert.Matches("bildButtonHintergrundActive\" at 417,189.*\n.*Button \"cessnaFarben2\"", bilder[0]);
		Assert.Contains("Label \"Engine level 2\"", bilder[0]);
		float[][] orte = Orte(output);
		Assert.Equal(new[] { 0f, 0f, 12f }, orte[0]);
		Assert.Contains("No object: Lionceau", bilder[0]);
		Assert.Contains("Label \"450/3250\"", bilder[1]);
		// the PDA's plane page: engine, electrics, rudder
		Assert.Matches("Label \"60 %\" at 27,522(.*\n){2}.*\"100 %\" at 71,522(.*\n){2}.*\"70 %\" at 115,522", bilder[1]);
		Assert.Equal("5000_0_1_", Profil(dir)[0]);
	}

	[Fact]
	public void FlyingWearsThePlaneAndItsConditionBringsFailuresThatEndAndTheThrottleKeepsItsShare()
	{
		// electrics, rudder and body at 40 %: each of their checks (every 90 to 180 s) fails one time in four
		string dir = MitProfil("6=40_100_100_100_", "7=40_100_100_100_", "8=40_100_100_100_");
		string output = PlayerRun.Flug(dir, new[] { "axis Throttle 1 4", "wait 8", "axis Pitch -1 1" }.Concat(Schritte("wait 4\nshow", 150)).ToArray());
		string[][] paare = { new[] { "failed!\"", "The controls work again" }, new[] { "The engine is losing power!", "The engine has full power again" } };
		Assert.All(paare, p => Assert.Contains(p[1], output.Substring(output.IndexOf(p[0]))));
		Assert.DoesNotContain("Engine failure!", output);
		// the full throttle gives the engine's whole RPM during its power loss (40 % of it) and after
		int verlust = output.IndexOf(paare[1][0]), wieder = output.IndexOf(paare[1][1]);
		foreach (string teil in new[] { output.Substring(verlust, wieder - verlust), output.Substring(wieder) })
			Assert.Matches("^([0-9]+)/\\1$", Regex.Matches(teil, "Label \"([0-9]+/[0-9]+)\" at 125,34").Last().Groups[1].Value);
		string[] profil = Profil(dir);
		int[] zustand = new[] { 5, 6, 7, 8 }.Select(z => int.Parse(profil[z].Split('_')[0])).ToArray();
		Assert.True(zustand.Sum() < 220 && zustand[0] <= 100 && zustand.Skip(1).All(z => z <= 40));
	}

	[Fact]
	public void AFailureRunningWhenThePlaneIsSwitchedInTheHangarIsTakenBackOnItsOwnPlane()
	{
		// CB 34 owned; the first plane's electrics, rudder and body at 40 %. Flown until a failure
		// comes, the plane is put down on the runway, the pilot gets out and takes CB 34 from the hangar.
		string dir = MitProfil("3=1_1_0_0_", "6=40_100_100_100_", "7=40_100_100_100_", "8=40_100_100_100_");
		string output = PlayerRun.Run(dir, ausgabe => PlayerRun.ZumFlug.Concat(new[] { "wait 10", "axis Throttle 1 4", "wait 8", "axis Pitch -1 1" })
			.Concat(Schritte("wait 2\nshow", 300).TakeWhile(z => !Regex.IsMatch(ausgabe(), "failed!\"|The engine is losing power!")))
			.Concat(new[] { "place Lionceau at startbahn_O", "button Action", "wait 0.5", Wo("Model_Pilot"), "place Model_Pilot at HangarEingang", "wait 0.5",
				"click CB 34", "wait 0.6", "click Leave hangar", "wait 0.1", Wo("Cessna") })
			.Concat(Schritte("wait 2\nshow", 15)).SelectMany(z => z.Split('\n')), Flugwerte);
		// a failure came; the pilot got out and CB 34 is out
		Assert.Matches("failed!\"|The engine is losing power!", output);
		Assert.Equal(2, Orte(output).Length);
		// the failure still ran at the switch, and its end does not come to CB 34
		Assert.DoesNotMatch("The controls work again|The engine has full power again", output);
		// each plane has its own RPM limit, mass and surfaces back
		Assert.EndsWith("Lionceau 2400 700 1111; Cessna 2600 1100 1111; Unity 2700 1600 1111; Commander 2800 2600 1111\n", output.ReplaceLineEndings("\n"));
	}

	/// <summary>In the run: each plane's engine RPM limit, mass and whether its wings, fin and rudder are on.</summary>
	static string Flugwerte()
	{
		PlaneChanger wechsler = GameObject.Find("startbahn_O").GetComponent<PlaneChanger>();
		return string.Join("; ", wechsler.flugzeuge.Select((f, i) => f.name + " " + wechsler.engines[i].MaxRPM + " " + f.rigidbody.mass + " "
			+ string.Concat(new[] { wechsler.lWing[i], wechsler.rWing[i], wechsler.heckflosse[i], wechsler.ruder[i] }.Select(w => w.gameObject.activeSelf ? "1" : "0"))));
	}

	[Fact]
	public void ACrashCostsTheSalvageAndDamageAndABirdStrikeCanGroundThePlaneUntilRepaired()
	{
		// a dive nose first into the ground
		string absturz = MitProfil();
		string output = PlayerRun.Flug(absturz, "axis Throttle 1 4", "wait 8", "axis Pitch -1 1", "wait 6", "axis Pitch 1 2", "wait 4", "show");
		Assert.Contains("Label \"Crash! Salvage costs paid: 500 $\"", output);
		string[] profil = Profil(absturz);
		// 500 $ salvage and the mission's 500 $ penalty; one crash; the body takes 10 to 24 points
		Assert.Equal("4000_0_0_", profil[0]);
		Assert.EndsWith("_1_", profil[2]);
		Assert.InRange(int.Parse(profil[8].Split('_')[0]), 76, 90);

		// CB 34 with its body at 26 % flies 1.5 km away, where a bird grounds it; after the landing the
		// mission is aborted and the next one started, which puts the plane back on the start runway
		string vogel = MitProfil("0=5000_0_1_", "3=1_1_0_0_", "8=100_26_100_100_");
		output = PlayerRun.Flug(vogel, "axis Throttle 1 3", "wait 10", "axis Pitch -0.6 1.5", "wait 7", "place Vogel 0 35.9 385.5", "wait 1.5",
			"place Vogel 5000 600 5000", "axis Throttle -1 3", "axis Pitch 0.3 0.6", "wait 30", "button Brake 25", "wait 1", "button menu",
			"wait 0.5", "click Abort mission", "wait 0.5", "click Yes", "wait 0.5", "click OK", "wait 0.5", "click OK", "wait 0.5", "click Start",
			"wait 0.1", Wo("Cessna"), "show", Wo("Model_Pilot"),
			"button Action", "wait 1", Wo("Model_Pilot"), "place Model_Pilot at HangarEingang", "wait 0.5", "key v", "wait 0.1", "show",
			"click Repair", "wait 0.6", "click Repair", "wait 0.1", "click 447 211", "wait 0.1", "show", "click Leave hangar", "wait 1",
			Wo("Model_Pilot"), "place Model_Pilot at Cessna", "button Action", "wait 1", "show");
		string[] bilder = output.Split("Texture \"fensterKontoBG\"");
		Assert.Contains("Label \"The plane is unable to fly!\\nHave it repaired in the hangar.\"", bilder[0]);
		// the world is not shifted by the landing place, so no terrain has to load
		Assert.DoesNotContain("Loading terrain...", bilder[0]);
		float[][] orte = Orte(output);
		Assert.Equal(new[] { 0f, 0.1f, 12f }, orte[0]);
		Assert.Equal(new[] { -2f, 0f, 12.5f }, orte[1]);
		Assert.Equal(orte[1], orte[2]);
		// the pilot leaves the hangar on the ground
		Assert.Equal(0f, orte[3][1]);
		// the hangar lets the unflyable plane out only once repaired; then the pilot can board it
		Assert.Contains("Label \"Unable to fly!\"", bilder[1]);
		Assert.Contains("Button \"Leave hangar\" at 0,0 0x0", bilder[1]);
		Assert.Contains("Label \"Body: 100 %\"", bilder[2]);
		Assert.Contains("Label \"Speed\"", bilder[2].Split("Placed Model_Pilot")[1]);
		Assert.Equal("100_100_100_100_", Profil(vogel)[8]);
	}
}
