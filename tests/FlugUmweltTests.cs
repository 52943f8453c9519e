// The world around the flight in Flug: world shift and terrain, fauna, the weather's look, radio,
// screenshots and the door.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Edelweiss.CloudSystem;
using Xunit;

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
		Assert.Equal(new[] { "screen0001.png", "screen0002.png" }, Directory.GetFiles(Path.Combine(dir, "save")).Select(Path.GetFileName).OrderBy(n => n));
	}

	[Fact]
	public void TheRadioPlaysTheInspectorsChannelsAndTheOggFilesOfItsFolderAndKeepsTheChannel()
	{
		string dir = PlayerRun.NewDir();
		Directory.CreateDirectory(Path.Combine(dir, "radio"));
		foreach (string datei in new[] { "Trommeln.ogg", "Savanne.ogg", "liesmich.txt" }) File.WriteAllText(Path.Combine(dir, "radio", datei), "");
		// page 5, the own music, then each song's end (a clip of 1 s and 2 s after it)
		string[] seiten = PlayerRun.Flug(dir, ZumRadio.Concat(new[] { "show" }).Concat(Mal(4, "axis NaviSeite 1", "wait 0.1")).Concat(Mal(4, "show", "wait 3")).ToArray()).Split("Radio_BG").Skip(1).ToArray();
		Assert.Contains("Label \"Station 1\"", seiten[0]);
		Assert.Contains("Label \"Sender 1 Lied", seiten[0]);
		string[] lieder = seiten.Skip(1).Select(s => Regex.Match(s, "Label \"([^\"]*)\" at 17,497").Groups[1].Value).ToArray();
		Assert.All(seiten.Skip(1), s => Assert.Contains("Label \"Own music\"", s));
		Assert.All(lieder, l => Assert.Contains(l, new[] { "Trommeln.ogg", "Savanne.ogg" }));
		Assert.All(lieder.Skip(1), (l, i) => Assert.NotEqual(lieder[i], l));

		Assert.Contains("Label \"Own music\"", PlayerRun.Flug(dir, ZumRadio.Concat(new[] { "show" }).ToArray()));
	}

	[Fact]
	public void PastItsThresholdTheWorldMovesBackWithHiddenTilesAndTheHudsOffsetFollows()
	{
		// The flight camera is placed by hand; tiles are shown within 12 km of it. The stick held back keeps the
		// stopped plane from diving into the ground.
		string output = PlayerRun.Flug(PlayerRun.NewDir(), "place Lionceau 0 400 12000", "place UniStormCamera 0 405 11980", "wait 0.5",
			"place z-FliegerStart at Terrain1", "wait 4", "show", "place z-FliegerStart at Lionceau", "axis Pitch -1 17",
			"place Lionceau 0 100 -15000", "place UniStormCamera 0 105 -15020", "wait 1", "place z-FliegerStart at Terrain2", "place z-FliegerStart at Terrain16",
			"place Lionceau 0 100 4000", "wait 0.1", "show");
		string[] teile = output.Split("Placed z-FliegerStart at ");
		Assert.Contains("No object: Terrain1", teile[0]);
		Assert.Contains("Label \"Loading terrain...\"", teile[0]);
		Assert.Matches("^\\(0\\.0, 3[0-9]{2}\\.[0-9], [0-9]{1,2}\\.[0-9]\\)", teile[1]);
		// the hidden tile moved with the rest
		Assert.StartsWith("(-8000.0, 0.0, -27980.0)", teile[2]);
		Assert.Contains("No object: Terrain16", teile[2]);
		// 4 km north of the new origin is 16 km north of the old one
		Assert.Contains("Label \"Edge of the map reached (north)!\"", teile[2]);
		Assert.DoesNotContain("Script error", output);
	}

	[Fact]
	public void TheTilesDetailAndTheWaterFollowTheQualityLevelAndTheScreenshotMode()
	{
		var faelle = new (QualityLevel stufe, int modus, float pixelFehler, bool schatten, TasharenWater.Quality wasser)[] {
			(QualityLevel.Fast, 0, 31f, false, TasharenWater.Quality.Low), (QualityLevel.Beautiful, 0, 21f, true, TasharenWater.Quality.High),
			(QualityLevel.Fast, 2, 1f, true, TasharenWater.Quality.High) };
		try
		{
			foreach (var fall in faelle)
			{
				EngineLoop.Reset();
				QualitySettings.currentLevel = fall.stufe;
				TerrainCulling.Screenshotmode = fall.modus;
				new GameObject("Kamera") { tag = "MainCamera" }.AddComponent<Camera>();
				Terrain[] kacheln = Enumerable.Range(1, 16).Select(i => new GameObject("Terrain" + i)).Select(go => { go.AddComponent<TerrainNeighbors>(); go.AddComponent<TerrainCollider>(); return go.AddComponent<Terrain>(); }).ToArray();
				TerrainCulling culling = new GameObject("Terrains").AddComponent<TerrainCulling>();
				culling.tWater = Enumerable.Range(0, 3).Select(i => new GameObject("Wasser").AddComponent<TasharenWater>()).ToArray();
				for (int i = 0; i < 250; i++) EngineLoop.Frame();
				Assert.All(kacheln, k => Assert.Equal((fall.pixelFehler, fall.schatten), (k.heightmapPixelError, k.castShadows)));
				Assert.All(culling.tWater, w => Assert.Equal(fall.wasser, w.quality));
			}
			Assert.Equal((2f, 400f, 8), (QualitySettings.lodBias, QualitySettings.shadowDistance, QualitySettings.antiAliasing));
		}
		finally
		{
			QualitySettings.currentLevel = QualityLevel.Good;
			QualitySettings.lodBias = 1f;
			QualitySettings.shadowDistance = 50f;
			QualitySettings.antiAliasing = 0;
			TerrainCulling.Screenshotmode = 0;
			EngineLoop.Reset();
		}
	}

	[Fact]
	public void AHerdComesToTheSpawnPointNearThePlaneFleesFromItAndGoesWhenItLeaves()
	{
		string[] herden = new[] { "giraffeViel", "zebraGazelle", "nashornViel", "zebraViel" }.Select(h => "place z-FliegerStart at Herde_" + h).ToArray();
		string[] teile = PlayerRun.Flug(PlayerRun.NewDir(), new[] { "place Lionceau at Landebahn_2", "wait 1" }.Concat(herden)
			.Concat(new[] { "place Lionceau at Landebahn_2_Herdenpunkt", "wait 3" }).Concat(herden)
			.Concat(new[] { "place Lionceau at startbahn_O", "wait 1" }).Concat(herden).ToArray()).Split("Placed Lionceau at ");
		string[] orte = teile.Skip(1).Select(t => string.Join(" ", Regex.Matches(t, "Placed z-FliegerStart at (.*)").Select(m => m.Groups[1].Value))).ToArray();
		// one of the pool's herds, 40 m from the spawn point 150 m beside the runway at (-3500, -10500)
		Assert.Matches("^\\(-33[0-9]{2}\\.[0-9], 0\\.1, -10[45][0-9]{2}\\.[0-9]\\)$", orte[0]);
		Assert.NotEqual(orte[0], orte[1]);
		Assert.Equal(4, Regex.Matches(teile[3], "No object").Count);
		Assert.DoesNotContain("Script error", teile[0] + teile[1]);
	}

	[Fact]
	public void AfterACancelledMissionTheSpawnPointSpawnsThePoolsHerdsAgain()
	{
		EngineLoop.Reset();
		try
		{
			// the flown plane and the pilot where faunaController finds them; the herd prefab with one kind of animal
			PlaneChanger planeChanger = Aus(new GameObject("startbahn_O").AddComponent<PlaneChanger>());
			planeChanger.aktflugzeug = Aus(new GameObject("Flugzeug").AddComponent<Aircraft>());
			Aus(new GameObject("_MAIN").AddComponent<SteuerScript>()).pilotScript = Aus(new GameObject("Pilot").AddComponent<PilotScript>());
			GameObject vorlagen = new GameObject("Vorlagen");
			vorlagen.SetActive(false);
			GameObject tier = new GameObject("Tier");
			tier.transform.parent = vorlagen.transform;
			tier.AddComponent<CharacterController>();
			tier.AddComponent<AnimalController>();
			GameObject herde = new GameObject("Herde");
			herde.transform.parent = vorlagen.transform;
			herde.AddComponent<BoxCollider>().isTrigger = true;
			herdController vorlage = herde.AddComponent<herdController>();
			vorlage.herdSize = 2;
			vorlage.animalPrefabs = new[] { tier };

			faunaController fauna = new GameObject("_Fauna").AddComponent<faunaController>();
			fauna.herdenObjekte = new[] { Object.Instantiate(vorlage) };
			fauna.herdenObjekte[0].name = "Poolherde";
			fauna.herdenZustand = new bool[1];
			fauna.herdenTyp = new int[1];
			GameObject punkt = new GameObject("Spawnpoint");
			punkt.transform.parent = new GameObject("Gruppe").transform;
			punkt.transform.parent.parent = fauna.transform;
			punkt.transform.position = new Vector3(0f, 0f, 2000f);
			foreach (float z in new[] { 0f, 30f })
			{
				GameObject wegpunkt = new GameObject("Wegpunkt");
				wegpunkt.transform.parent = punkt.transform;
				wegpunkt.transform.localPosition = new Vector3(0f, 0f, z);
			}
			animalPoint spawnpunkt = punkt.AddComponent<animalPoint>();
			Sekunden(3);

			spawnpunkt.setAnimalMission(vorlage, 0);
			planeChanger.aktflugzeug.transform.position = punkt.transform.position;
			Sekunden(1);
			Assert.NotNull(GameObject.Find("MISSIONSHERDE"));
			spawnpunkt.cancelMission();
			planeChanger.aktflugzeug.transform.position = Vector3.zero;
			Sekunden(1);
			Assert.Null(GameObject.Find("MISSIONSHERDE"));
			planeChanger.aktflugzeug.transform.position = punkt.transform.position;
			Sekunden(1);
			Assert.NotNull(GameObject.Find("Poolherde"));
		}
		finally { EngineLoop.Reset(); }
	}

	[Fact]
	public void TheSkyTheCloudsAndTheTurbineFollowTheWeather()
	{
		EngineLoop.Reset();
		try
		{
			GameObject main = new GameObject("_MAIN");
			Aus(main.AddComponent<SteuerScript>()).SkyboxAn = true;
			SkyBoxController himmel = Aus(main.AddComponent<SkyBoxController>());
			himmel.SkyCam = new GameObject("SkyCam").AddComponent<Camera>();
			himmel.PersonCam = new GameObject("PersonCam").AddComponent<Camera>();
			foreach (Camera c in new[] { himmel.SkyCam, himmel.PersonCam }) c.gameObject.AddComponent<Skybox>();
			for (int i = 0; i < 10; i++) himmel.skyboxarray[i] = new Material { name = "Himmel" + i };
			GameObject vorlagen = new GameObject("Vorlagen");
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
			Assert.Equal(9, sturm.Length);
			Assert.All(sturm, w => Assert.Equal((1.0, 0.5, "Dicht(Clone)"), Wolke(w)));

			himmel.Set_Weather(1);
			Sekunden(4);
			Assert.Equal(2, Windturbine.multip);
			Assert.All(Object.FindObjectsOfType<CS_Cloud>(), w => Assert.Equal((0.1, 0.2, "Leicht(Clone)"), Wolke(w)));
		}
		finally { Windturbine.multip = 1; EngineLoop.Reset(); }
	}

	[Fact]
	public void TheLightShinesAtNightAndTheWheelsRaiseDustOnlyOnTheTerrain()
	{
		string vorher = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(PlayerRun.NewDir());
		EngineLoop.Reset();
		try
		{
			Light lampe = new GameObject("Scheinwerfer").AddComponent<Light>();
			lampe.enabled = false;
			lampe.gameObject.AddComponent<Scheinwerfer>();
			GameObject boden = new GameObject("Terrain");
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
			rad.transform.root.position = new Vector3(150f, 0f, -50f);
			Sekunden(0.5f);
			Assert.False(wolke.enableEmission);

			PlayerClass spieler = GameObject.Find("PlayerObject").GetComponent<PlayerClass>();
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
			new GameObject("Boden").AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
			GameObject huette = new GameObject("Huette");
			huette.transform.position = new Vector3(0f, 0.5f, 0f);
			Animation tuerAnimation = huette.AddComponent<Animation>();
			GameObject tuer = new GameObject("Tuer") { tag = "doorClosed" };
			tuer.transform.parent = huette.transform;
			tuer.transform.localPosition = new Vector3(3f, 1.1f, 0f);
			tuer.AddComponent<BoxCollider>().size = new Vector3(0.1f, 2.2f, 1f);
			CharacterController geher = new GameObject("Pilot").AddComponent<CharacterController>();
			geher.transform.position = new Vector3(0f, 1.5f, 0f);
			geher.gameObject.AddComponent<collisions>();
			for (int i = 0; i < 50 && tuer.tag == "doorClosed"; i++) { geher.Move(Vector3.right * 0.1f); EngineLoop.Frame(); }
			Assert.Equal("doorOpened", tuer.tag);
			Assert.True(tuerAnimation.IsPlaying("opening"));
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
			Assert.All(voegel.fc, f => Assert.Same(planeChanger.aktflugzeug.transform, f._spawnCenter));
			planeChanger.aktflugzeug = Aus(new GameObject("Unity").AddComponent<Aircraft>());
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

	static void Sekunden(float s) { for (int i = 0; i < s * 50; i++) EngineLoop.Frame(); }
}
