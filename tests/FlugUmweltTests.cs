// The world around the flight in Flug: world shift and terrain, fauna, the weather's look, radio,
// screenshots and the door.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FlugUmweltTests
{
	/// <summary>From the first start through the loading of Flug (9 s), then the lines.</summary>
	static string Flug(string dir, params string[] zeilen)
	{
		string[] hin = { "wait 5", "click OK", "wait 1", "click Start game", "wait 1", "click Profile 1", "wait 9" };
		return PlayerRun.Run(dir, hin.Concat(zeilen).ToArray());
	}

	/// <summary>The lines n times over.</summary>
	static string[] Mal(int n, params string[] zeilen) { return Enumerable.Repeat(zeilen, n).SelectMany(z => z).ToArray(); }

	/// <summary>The PDA's radio page: the fourth category.</summary>
	static readonly string[] ZumRadio = Mal(4, "axis NaviKat 1", "wait 0.1");

	[Fact]
	public void F9SavesNumberedScreenshots()
	{
		string dir = PlayerRun.NewDir();
		Flug(dir, "key f9", "wait 0.1", "key f9", "wait 0.1");
		Assert.Equal(new[] { "screen0001.png", "screen0002.png" }, Directory.GetFiles(Path.Combine(dir, "save")).Select(Path.GetFileName).OrderBy(n => n));
	}

	[Fact]
	public void TheRadioPlaysTheInspectorsChannelsAndTheOggFilesOfItsFolderAndKeepsTheChannel()
	{
		string dir = PlayerRun.NewDir();
		Directory.CreateDirectory(Path.Combine(dir, "radio"));
		foreach (string datei in new[] { "Trommeln.ogg", "Savanne.ogg", "liesmich.txt" }) File.WriteAllText(Path.Combine(dir, "radio", datei), "");
		// page 5, the own music, then each song's end (a clip of 1 s and 2 s after it)
		string[] seiten = Flug(dir, ZumRadio.Concat(new[] { "show" }).Concat(Mal(4, "axis NaviSeite 1", "wait 0.1")).Concat(Mal(4, "show", "wait 3")).ToArray()).Split("Radio_BG").Skip(1).ToArray();
		Assert.Contains("Label \"Station 1\"", seiten[0]);
		Assert.Contains("Label \"Sender 1 Lied", seiten[0]);
		string[] lieder = seiten.Skip(1).Select(s => Regex.Match(s, "Label \"([^\"]*)\" at 17,497").Groups[1].Value).ToArray();
		Assert.All(seiten.Skip(1), s => Assert.Contains("Label \"Own music\"", s));
		Assert.All(lieder, l => Assert.Contains(l, new[] { "Trommeln.ogg", "Savanne.ogg" }));
		Assert.All(lieder.Skip(1), (l, i) => Assert.NotEqual(lieder[i], l));

		Assert.Contains("Label \"Own music\"", Flug(dir, ZumRadio.Concat(new[] { "show" }).ToArray()));
	}

	[Fact]
	public void PastItsThresholdTheWorldMovesBackWithHiddenTilesAndTheHudsOffsetFollows()
	{
		// The flight camera is placed by hand; tiles are shown within 12 km of it.
		string output = Flug(PlayerRun.NewDir(), "place Lionceau 0 400 12000", "place UniStormCamera 0 405 11980", "wait 0.5",
			"place z-FliegerStart at Terrain1", "wait 2", "show", "place z-FliegerStart at Lionceau", "wait 17",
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
		string[] teile = Flug(PlayerRun.NewDir(), new[] { "place Lionceau at Landebahn_2", "wait 1" }.Concat(herden)
			.Concat(new[] { "place Lionceau at Landebahn_2_Spawnpoint", "wait 3" }).Concat(herden)
			.Concat(new[] { "place Lionceau at startbahn_O", "wait 1" }).Concat(herden).ToArray()).Split("Placed Lionceau at ");
		string[] orte = teile.Skip(1).Select(t => string.Join(" ", Regex.Matches(t, "Placed z-FliegerStart at (.*)").Select(m => m.Groups[1].Value))).ToArray();
		// one of the pool's herds, 40 m from the spawn point 150 m beside the runway at (-3500, -10500)
		Assert.Matches("^\\(-33[0-9]{2}\\.[0-9], 0\\.1, -10[45][0-9]{2}\\.[0-9]\\)$", orte[0]);
		Assert.NotEqual(orte[0], orte[1]);
		Assert.Equal("", orte[2]);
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

	/// <summary>A component that is there but does not run.</summary>
	static T Aus<T>(T c) where T : Behaviour { c.enabled = false; return c; }

	static void Sekunden(float s) { for (int i = 0; i < s * 50; i++) EngineLoop.Frame(); }
}
