// The world around the flight in Flug: world shift and terrain, fauna, the weather's look, radio,
// screenshots and the door.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Edelweiss.CloudSystem;
using Xunit;

/// <summary>
/// Tests for the world around the flight: screenshots, the radio, the world shift with terrain and
/// clouds, quality levels, runway detail, herds, weather, night light and dust, doors and animals.
/// Some tests drive a whole scripted run through PlayerRun.Flug or PlayerRun.Run and check the
/// printed output, often by splitting it at placement echoes. Others build the needed objects by
/// hand and step EngineLoop frames directly. Those tests call EngineLoop.Reset before and after,
/// and restore in finally blocks any static setting they change, so later tests start from the
/// defaults.
/// </summary>
public class FlugUmweltTests
{
	/// <summary>The lines n times over.</summary>
	static string[] Mal(int n, params string[] zeilen) { return Enumerable.Repeat(zeilen, n).SelectMany(z => z).ToArray(); }

	/// <summary>The PDA's radio page: the fourth category.</summary>
	static readonly string[] ZumRadio = Mal(4, "axis NaviKat 1", "wait 0.1");

	[Fact]
	public void F9SavesNumberedScreenshots()
	{
		string dir = PlayerRun.NewDir();
		PlayerRun.Flug(dir, "key f9", "wait 0.1", "key f9", "wait 0.1");
		// Two F9 presses must leave exactly two numbered files in the save folder; sorting makes
		// the check independent of the directory's listing order.
		Assert.Equal(new[] { "screen0001.png", "screen0002.png" }, Directory.GetFiles(Path.Combine(dir, "save")).Select(Path.GetFileName).OrderBy(n => n));
	}

	[Fact]
	public void TheRadioPlaysTheInspectorsChannelsAndTheOggFilesOfItsFolderAndKeepsTheChannel()
	{
		string dir = PlayerRun.NewDir();
		Directory.CreateDirectory(Path.Combine(dir, "radio"));
		// The text file is there to show that only .ogg files become songs; the later check that
		// every song name is one of the two oggs depends on it.
		foreach (string datei in new[] { "Trommeln.ogg", "Savanne.ogg", "liesmich.txt" }) File.WriteAllText(Path.Combine(dir, "radio", datei), "");
		// page 5, the own music, then each song's end (a clip of 1 s and 2 s after it)
		string[] seiten = PlayerRun.Flug(dir, ZumRadio.Concat(new[] { "show" }).Concat(Mal(4, "axis NaviSeite 1", "wait 0.1")).Concat(Mal(4, "show", "wait 3")).ToArray()).Split("Radio_BG").Skip(1).ToArray();
		// Splitting at "Radio_BG" and skipping the first part leaves one element per radio render,
		// so seiten[0] is the first show, still on the inspector's first station.
		Assert.Contains("Label \"Station 1\"", seiten[0]);
		Assert.Contains("Label \"Sender 1 Lied", seiten[0]);
		// seiten[1] to seiten[4] are the four renders 3 s apart after switching to the own music;
		// the label at 17,497 holds each one's current song name.
		string[] lieder = seiten.Skip(1).Select(s => Regex.Match(s, "Label \"([^\"]*)\" at 17,497").Groups[1].Value).ToArray();
		Assert.All(seiten.Skip(1), s => Assert.Contains("Label \"Own music\"", s));
		Assert.All(lieder, l => Assert.Contains(l, new[] { "Trommeln.ogg", "Savanne.ogg" }));
		// Assert.All's index is counted in lieder.Skip(1), so lieder[i] is the song just before l:
		// each song must differ from the one before it.
		Assert.All(lieder.Skip(1), (l, i) => Assert.NotEqual(lieder[i], l));

		// A second run in the same directory opens the radio page on the own music again, so the
		// channel chosen in the first run is kept.
		Assert.Contains("Label \"Own music\"", PlayerRun.Flug(dir, ZumRadio.Concat(new[] { "show" }).ToArray()));
	}

	[Fact]
	public void PastItsThresholdTheWorldMovesBackWithHiddenTilesAndTheHudsOffsetAndTheCloudsFollow()
	{
		// Climbing past 900 ft, the flight camera behind the plane is past the threshold: the world
		// moves back and the game stands while the terrain loads (6 s); tiles are shown within 12 km.
		// Once the stop is over and before the next shift may come, the plane is put 15 km north.
		string output = PlayerRun.Run(PlayerRun.NewDir(), ausgabe => PlayerRun.ZumFlug
			.Concat(new[] { "wait 9", "place z-FliegerStart at Terrain1", "axis Throttle 1 4", "wait 8", "axis Pitch -1 1" })
			.Concat(Mal(90, "wait 1", "show").TakeWhile(z => !ausgabe().Contains("Loading terrain...")))
			.Concat(new[] { "place z-FliegerStart at startbahn_O", "place z-FliegerStart at Lionceau", "place z-FliegerStart at Terrain1",
				"wait 7", "place Lionceau 0 700 15000", "wait 9.5", "show" }), Wolkenmitte);
		// teile[1] starts at the placement on Terrain1 before the climb, so it holds the tile's
		// position before the shift and, because the show loop ran until the label appeared, also
		// the loading label.
		string[] teile = output.Split("Placed z-FliegerStart at ");
		Assert.StartsWith("(-16000.0, 0.0, -15738.0)", teile[1]);
		Assert.Contains("Label \"Loading terrain...\"", teile[1]);
		// the camera's place is the new origin: the runway lies the way flown behind, the plane just ahead
		Assert.Matches("^\\(0\\.0, 0\\.0, -1[0-9]{3}\\.[0-9]\\)", teile[2]);
		// teile[3] is the plane: 270 to 299.9 up and 10 to 19.9 ahead of the new origin.
		Assert.Matches("^\\(0\\.0, 2[7-9][0-9]\\.[0-9], 1[0-9]\\.[0-9]\\)", teile[3]);
		// After the shift Terrain1 is no longer found, so its placement prints no "Placed" echo
		// and teile[3] runs on through the edge-of-map label.
		Assert.Contains("No object: Terrain1", teile[3]);
		// 15 km north of the new origin is more than 15.5 km north of the old one
		Assert.Contains("Label \"Edge of the map reached (north)!\"", teile[3]);
		// the cloud grid's middle cell holds the camera
		float[] mitte = Regex.Match(output, "Clouds' middle \\((.*), (.*)\\)").Groups.Values.Skip(1).Select(g => float.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		// Both offsets within 1 km means the cloud grid's middle is near the camera, that is, the
		// clouds followed the shift.
		Assert.All(mitte, d => Assert.InRange(d, -1000f, 1000f));
		Assert.DoesNotContain("Script error", output);
	}

	/// <summary>Where the cloud grid's middle lies from the flight camera, across the ground.</summary>
	static string Wolkenmitte()
	{
		CS_Cloud[] wolken = Object.FindObjectsOfType<CS_Cloud>();
		// The mean of all cloud positions, minus the camera position.
		Vector3 mitte = wolken.Aggregate(Vector3.zero, (s, w) => s + w.transform.position) / wolken.Length - Camera.main.transform.position;
		// Only x and z are kept, so the clouds' height above the camera does not count.
		return "Clouds' middle " + new Vector2(mitte.x, mitte.z);
	}

	[Fact]
	public void TheTilesDetailAndTheWaterFollowTheQualityLevelAndTheScreenshotMode()
	{
		// Fast gives pixel error 31, no shadows and low water; Beautiful gives 21, shadows and
		// high water; screenshot mode 2 gives 1, shadows and high water even at Fast.
		var faelle = new (QualityLevel stufe, int modus, float pixelFehler, bool schatten, TasharenWater.Quality wasser)[] {
			(QualityLevel.Fast, 0, 31f, false, TasharenWater.Quality.Low), (QualityLevel.Beautiful, 0, 21f, true, TasharenWater.Quality.High),
			(QualityLevel.Fast, 2, 1f, true, TasharenWater.Quality.High) };
		try
		{
			foreach (var fall in faelle)
			{
				// Each case starts from a reset loop, so the tiles and camera built for the case
				// before do not remain.
				EngineLoop.Reset();
				QualitySettings.currentLevel = fall.stufe;
				TerrainCulling.Screenshotmode = fall.modus;
				new GameObject("Kamera") { tag = "MainCamera" }.AddComponent<Camera>();
				// Sixteen tiles named Terrain1 to Terrain16, each with neighbours, a collider and
				// a terrain.
				Terrain[] kacheln = Enumerable.Range(1, 16).Select(i => new GameObject("Terrain" + i)).Select(go => { go.AddComponent<TerrainNeighbors>(); go.AddComponent<TerrainCollider>(); return go.AddComponent<Terrain>(); }).ToArray();
				TerrainCulling culling = new GameObject("Terrains").AddComponent<TerrainCulling>();
				culling.tWater = Enumerable.Range(0, 3).Select(i => new GameObject("Wasser").AddComponent<TasharenWater>()).ToArray();
				// 250 frames, that is 5 s at Sekunden's 50 frames per second.
				for (int i = 0; i < 250; i++) EngineLoop.Frame();
				Assert.All(kacheln, k => Assert.Equal((fall.pixelFehler, fall.schatten), (k.heightmapPixelError, k.castShadows)));
				Assert.All(culling.tWater, w => Assert.Equal(fall.wasser, w.quality));
			}
			// Checked after the last case, screenshot mode 2, the global LOD bias, shadow distance
			// and antialiasing are 2, 400 and 8.
			Assert.Equal((2f, 400f, 8), (QualitySettings.lodBias, QualitySettings.shadowDistance, QualitySettings.antiAliasing));
		}
		finally
		{
			// These statics outlive the test, so they are put back to Good, 1, 50, 0 and mode 0.
			QualitySettings.currentLevel = QualityLevel.Good;
			QualitySettings.lodBias = 1f;
			QualitySettings.shadowDistance = 50f;
			QualitySettings.antiAliasing = 0;
			TerrainCulling.Screenshotmode = 0;
			EngineLoop.Reset();
		}
	}

	[Fact]
	public void AboveTheirHeightTheRunwaysShowTheirFarDetailWithTheLightsRaisedAndTheRoadSortsBeforeThem()
	{
		// 130 m is 426.4 ft, taken in whole feet
		string output = PlayerRun.Flug(PlayerRun.NewDir(), FernDetail, "place Lionceau 0 131 0", "wait 0.1", "place z-FliegerStart at startbahn_O/Lichter",
			"place Lionceau 0 129.9 0", "wait 0.1", "place z-FliegerStart at startbahn_O/Lichter", "place Lionceau 0 131 0", "wait 0.1");
		string[] teile = output.Split("Placed z-FliegerStart at ");
		// At 131 m, above the threshold, the runway lights stand 0.6 up.
		Assert.StartsWith("(0.0, 0.6, 262.0)", teile[1]);
		// At 129.9 m, below it, the lights are back at ground level.
		Assert.StartsWith("(0.0, 0.0, 262.0)", teile[2]);
		// FernDetail's last print: all 17 runways show their far detail, and the road's render
		// queue is 2301.
		Assert.EndsWith("17 of 17, 2301\n", output.ReplaceLineEndings("\n"));
	}

	/// <summary>In the run: how many runways show LOD1 and not LOD0, and the road's render queue.</summary>
	static string FernDetail()
	{
		LBLOD[] bahnen = Object.FindObjectsOfType<LBLOD>();
		// A runway counts only if LOD1 is on and LOD0 is off.
		return bahnen.Count(b => b.LOD1.enabled && !b.LOD0.enabled) + " of " + bahnen.Length + ", " + GameObject.Find("Strasse").renderer.material.renderQueue;
	}

	[Fact]
	public void AHerdComesToTheSpawnPointNearThePlaneFleesFromItAndGoesWhenItLeaves()
	{
		// One placement command per pooled herd, so each phase prints where each herd is or "No
		// object".
		string[] herden = new[] { "giraffeViel", "zebraGazelle", "nashornViel", "zebraViel" }.Select(h => "place z-FliegerStart at Herde_" + h).ToArray();
		// Three phases: the plane at the runway, at its herd point, then back at startbahn_O.
		// Splitting at the plane's placements gives teile[1] to teile[3], one per phase.
		string[] teile = PlayerRun.Flug(PlayerRun.NewDir(), new[] { "place Lionceau at Landebahn_2", "wait 1" }.Concat(herden)
			.Concat(new[] { "place Lionceau at Landebahn_2_Herdenpunkt", "wait 3" }).Concat(herden)
			.Concat(new[] { "place Lionceau at startbahn_O", "wait 1" }).Concat(herden).ToArray()).Split("Placed Lionceau at ");
		// Only resolved herds echo "Placed", so each entry joins the positions of the herds that
		// are active in that phase.
		string[] orte = teile.Skip(1).Select(t => string.Join(" ", Regex.Matches(t, "Placed z-FliegerStart at (.*)").Select(m => m.Groups[1].Value))).ToArray();
		// one of the pool's herds, 40 m from the spawn point 150 m beside the runway, at (-3500, -10238)
		// after the first world shift
		Assert.Matches("^\\(-33[0-9]{2}\\.[0-9], 0\\.1, -10[12][0-9]{2}\\.[0-9]\\)$", orte[0]);
		// Between the first two phases the herd's position changed: it fled from the plane.
		Assert.NotEqual(orte[0], orte[1]);
		// With the plane back at startbahn_O, all four herds resolve to no object, so the herd is
		// gone.
		Assert.Equal(4, Regex.Matches(teile[3], "No object").Count);
		Assert.DoesNotContain("Script error", teile[0] + teile[1]);
	}

	[Fact]
	public void HerdPointsNearThePlaneAtOnceTakeEachAFreeHerdOfThePoolAndAPointLeftBehindFreesOnlyItsOwn()
	{
		// five spawn points by the plane for the pool's four herds, then two of them back to their runways
		string[] punkte = { "Landebahn_1", "Landebahn_2", "Buschbahn_1", "Buschbahn_2", "Buschbahn_3" };
		// All five herd points are put on the plane, then only the first two are sent back to
		// their runways.
		string output = PlayerRun.Flug(PlayerRun.NewDir(), Herdenpool, punkte.Select(b => "place " + b + "_Herdenpunkt at Lionceau")
			.Concat(new[] { "wait 2" }).Concat(punkte.Take(2).Select(b => "place " + b + "_Herdenpunkt at " + b)).Concat(new[] { "wait 1" }).ToArray());
		// the three points still near hold a herd each, heading for them; the fourth herd is free and gone
		string[] herden = output.ReplaceLineEndings("\n").TrimEnd().Split('\n').Last().Split("; ");
		// Ordinal sort puts "free" before "in use", which matches the order of the expected list.
		Assert.Equal(new[] { "free, inactive, held by 0" }.Concat(Enumerable.Repeat("in use, active, held by 1, heading there", 3)), herden.OrderBy(h => h));
		Assert.DoesNotContain("Script error", output);
	}

	/// <summary>In the run: each pooled herd's state, whether it is active, how many points near the plane hold it and whether it heads for its point.</summary>
	static string Herdenpool()
	{
		faunaController fauna = GameObject.Find("_Fauna").GetComponent<faunaController>();
		// Only herd points flagged inside the player radius count as near.
		animalPoint[] nah = Object.FindObjectsOfType<animalPoint>().Where(p => p.inPlayerRadius).ToArray();
		// Index i pairs each herd with its own entry in herdenZustand; "heading there" needs the
		// herd's target to be a near point that holds this same herd.
		return string.Join("; ", fauna.herdenObjekte.Select((h, i) => (fauna.herdenZustand[i] ? "in use" : "free") + (h.gameObject.activeSelf ? ", active" : ", inactive")
			+ ", held by " + nah.Count(p => p.getHerde() == h) + (nah.Contains(h.targetPosition) && h.targetPosition.getHerde() == h ? ", heading there" : "")));
	}

	[Fact]
	public void TheSkyTheCloudsAndTheTurbineFollowTheWeather()
	{
		EngineLoop.Reset();
		try
		{
			GameObject main = new GameObject("_MAIN");
			// The steering script is there, disabled, only to carry SkyboxAn.
			Aus(main.AddComponent<SteuerScript>()).SkyboxAn = true;
			SkyBoxController himmel = Aus(main.AddComponent<SkyBoxController>());
			himmel.SkyCam = new GameObject("SkyCam").AddComponent<Camera>();
			himmel.PersonCam = new GameObject("PersonCam").AddComponent<Camera>();
			foreach (Camera c in new[] { himmel.SkyCam, himmel.PersonCam }) c.gameObject.AddComponent<Skybox>();
			// Ten named materials, so weather n must show "Himmel" + n on both cameras.
			for (int i = 0; i < 10; i++) himmel.skyboxarray[i] = new Material { name = "Himmel" + i };
			GameObject vorlagen = new GameObject("Vorlagen");
			// The templates sit under an inactive parent, so FindObjectsOfType counts only the
			// spawned clones and not the two templates.
			vorlagen.SetActive(false);
			cloudController wolken = main.AddComponent<cloudController>();
			wolken.cloudPrefabsDense = new[] { new GameObject("Dicht") };
			wolken.cloudPrefabsLight = new[] { new GameObject("Leicht") };
			foreach (GameObject w in wolken.cloudPrefabsDense.Concat(wolken.cloudPrefabsLight)) { w.transform.parent = vorlagen.transform; w.AddComponent<CS_Cloud>(); }
			wolken.cloudWidth = 100;
			wolken.playerPosition = himmel.SkyCam.transform;
			wolken.cloudParent = new GameObject("Wolken");
			Windturbine rotor = new GameObject("Rotor").AddComponent<Windturbine>();
			rotor.startspeed = 10f;

			himmel.Set_Weather(8);
			Sekunden(4);
			Assert.Equal("Himmel8", himmel.SkyCam.GetComponent<Skybox>().material.name);
			Assert.Equal("Himmel8", himmel.PersonCam.GetComponent<Skybox>().material.name);
			Assert.Equal(280f, rotor.transform.localEulerAngles.z, 0);
			CS_Cloud[] sturm = Object.FindObjectsOfType<CS_Cloud>();
			// The storm gives nine clouds, all from the dense template, with core transparency 1.0
			// and outer transparency 0.5.
			Assert.Equal(9, sturm.Length);
			Assert.All(sturm, w => Assert.Equal((1.0, 0.5, "Dicht(Clone)"), Wolke(w)));

			himmel.Set_Weather(1);
			Sekunden(4);
			// Weather 1 sets the turbine's static multiplier to 2; the finally block puts it back
			// to 1.
			Assert.Equal(2, Windturbine.multip);
			Assert.All(Object.FindObjectsOfType<CS_Cloud>(), w => Assert.Equal((0.1, 0.2, "Leicht(Clone)"), Wolke(w)));
		}
		finally { Windturbine.multip = 1; EngineLoop.Reset(); }
	}

	[Fact]
	public void TheLightShinesAtNightAndTheWheelsRaiseDustOnlyOnTheTerrain()
	{
		string vorher = Directory.GetCurrentDirectory();
		// The test runs in a new directory and restores the old one in finally.
		Directory.SetCurrentDirectory(PlayerRun.NewDir());
		EngineLoop.Reset();
		try
		{
			Light lampe = new GameObject("Scheinwerfer").AddComponent<Light>();
			lampe.enabled = false;
			lampe.gameObject.AddComponent<Scheinwerfer>();
			GameObject boden = new GameObject("Terrain");
			// A 100 by 100 terrain at the origin, so a wheel at (50, 0.3, 50) stands over it.
			boden.AddComponent<Terrain>().terrainData.size = new Vector3(100f, 100f, 100f);
			boden.AddComponent<TerrainCollider>();
			BoxCollider bahn = new GameObject("Bahn").AddComponent<BoxCollider>();
			bahn.transform.position = new Vector3(200f, -0.5f, 0f);
			GameObject staub = new GameObject("Staub");
			staub.AddComponent<ParticleSystem>();
			staub.SetActive(false);
			GameObject rad = new GameObject("Rad");
			rad.transform.parent = new GameObject("Flugzeug").transform;
			rad.transform.position = new Vector3(50f, 0.3f, 50f);
			rad.AddComponent<WheelCollider>();
			rad.AddComponent<DustController>().dustPrefab = staub;
			Sekunden(0.5f);
			ParticleSystem wolke = rad.transform.GetChild(0).particleSystem;
			Assert.True(wolke.enableEmission);
			// The wheel's local offset is (50, 0.3, 50), so moving the root to (150, 0, -50) puts
			// it at (200, 0.3, 0), above the box runway. A 1 m box at y -0.5 has its top at 0, so
			// the wheel is off the terrain and the dust must stop.
			rad.transform.root.position = new Vector3(150f, 0f, -50f);
			Sekunden(0.5f);
			Assert.False(wolke.enableEmission);

			PlayerClass spieler = GameObject.Find("PlayerObject").GetComponent<PlayerClass>();
			// 22:00 turns the light on; 6:30 keeps it on; 7:00 turns it off.
			spieler.setUhrzeit(22, 0, true);
			Sekunden(1.5f);
			Assert.True(lampe.enabled);
			spieler.setUhrzeit(6, 30, true);
			Sekunden(5f);
			Assert.True(lampe.enabled);
			spieler.setUhrzeit(7, 0, true);
			Sekunden(5f);
			Assert.False(lampe.enabled);
		}
		finally { EngineLoop.Reset(); Directory.SetCurrentDirectory(vorher); }
	}

	[Fact]
	public void ADoorTheWalkerTouchesOpensAndShutsAfterItsTime()
	{
		EngineLoop.Reset();
		try
		{
			// The ground's top lies at y 0.5, where the hut stands.
			new GameObject("Boden").AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
			GameObject huette = new GameObject("Huette");
			huette.transform.position = new Vector3(0f, 0.5f, 0f);
			Animation tuerAnimation = huette.AddComponent<Animation>();
			GameObject tuer = new GameObject("Tuer") { tag = "doorClosed" };
			tuer.transform.parent = huette.transform;
			// The door is 3 m to the walker's right, at world (3, 1.6, 0).
			tuer.transform.localPosition = new Vector3(3f, 1.1f, 0f);
			tuer.AddComponent<BoxCollider>().size = new Vector3(0.1f, 2.2f, 1f);
			CharacterController geher = new GameObject("Pilot").AddComponent<CharacterController>();
			geher.transform.position = new Vector3(0f, 1.5f, 0f);
			geher.gameObject.AddComponent<collisions>();
			// At most 50 steps of 0.1 m each, stopping as soon as the door's tag changes; 5 m is
			// enough to reach a door 3 m away.
			for (int i = 0; i < 50 && tuer.tag == "doorClosed"; i++) { geher.Move(Vector3.right * 0.1f); EngineLoop.Frame(); }
			Assert.Equal("doorOpened", tuer.tag);
			Assert.True(tuerAnimation.IsPlaying("opening"));
			// Moved back 3 m from the door, the walker no longer touches it, so after 3 s (150
			// frames) the door closes on its own.
			geher.transform.position = Vector3.zero;
			Sekunden(3f);
			Assert.Equal("doorClosed", tuer.tag);
			Assert.True(tuerAnimation.IsPlaying("closing"));
		}
		finally { EngineLoop.Reset(); }
	}

	[Fact]
	public void StandingAnimalsPlayTheirClipsAndTheFlocksFollowTheFlownPlane()
	{
		EngineLoop.Reset();
		// A fixed seed makes the random choices the same on every run.
		UnityEngine.Random.seed = 1;
		try
		{
			StandAnimalController nashorn = new GameObject("Nashorn").AddComponent<StandAnimalController>();
			nashorn.aliveAnimation = "2HitAttack";
			nashorn.deathAnimation = "death";
			for (int i = 0; i < 3; i++) nashorn.tierLODs[i] = new GameObject("LOD" + i).AddComponent<Animation>();
			Animator hueter = new GameObject("Hueter").AddComponent<Animator>();
			nashorn.menschenReaktion[0] = hueter;
			nashorn.live();
			// The alive clip plays on all three LODs, at speed 0.75.
			Assert.All(nashorn.tierLODs, a => Assert.True(a.IsPlaying("2HitAttack") && a["2HitAttack"].speed == 0.75f));
			Assert.True(hueter.GetCurrentAnimatorStateInfo(0).IsName("Aktion"));
			nashorn.die();
			Assert.All(nashorn.tierLODs, a => Assert.True(a.IsPlaying("death")));
			Assert.True(hueter.GetCurrentAnimatorStateInfo(0).IsName("Reaktion"));

			SimpleStandAnimalController nilpferd = new GameObject("Nilpferd").AddComponent<SimpleStandAnimalController>();
			nilpferd.Animationen = new[] { "idle", "yawn" };
			nilpferd.tierLODs = new[] { new GameObject("LOD").AddComponent<Animation>() };
			PlaneChanger planeChanger = Aus(new GameObject("startbahn_O").AddComponent<PlaneChanger>());
			planeChanger.aktflugzeug = Aus(new GameObject("Cessna").AddComponent<Aircraft>());
			birdPlaneManager voegel = new GameObject("Voegel").AddComponent<birdPlaneManager>();
			voegel.planeChngr = planeChanger;
			for (int i = 0; i < 6; i++) voegel.fc[i] = new GameObject("Schwarm").AddComponent<FlockController>();
			Sekunden(1.5f);
			// After 1.5 s every flock spawns around the current plane's transform.
			Assert.All(voegel.fc, f => Assert.Same(planeChanger.aktflugzeug.transform, f._spawnCenter));
			planeChanger.aktflugzeug = Aus(new GameObject("Unity").AddComponent<Aircraft>());
			// After the plane is swapped, 60 s later the flocks follow the new plane, and the
			// hippo has reached its second clip.
			Sekunden(60f);
			Assert.All(voegel.fc, f => Assert.Same(planeChanger.aktflugzeug.transform, f._spawnCenter));
			Assert.True(nilpferd.tierLODs[0].IsPlaying("yawn"));
		}
		finally { EngineLoop.Reset(); }
	}

	/// <summary>A cloud's transparencies, core and outer, and its prefab.</summary>
	static (double, double, string) Wolke(CS_Cloud w) { return (System.Math.Round(w.CoreParticleTransparency, 3), System.Math.Round(w.NonCoreParticleTransparency, 3), w.name); }

	/// <summary>A component that is there but does not run.</summary>
	static T Aus<T>(T c) where T : Behaviour { c.enabled = false; return c; }

	/// <summary>
	/// 50 frames per simulated second; for example, 1.5 gives i &lt; 75, that is 75 frames.
	/// </summary>
	static void Sekunden(float s) { for (int i = 0; i < s * 50; i++) EngineLoop.Frame(); }
}
