// The flight scene Flug and the scenes it adds: AuslaufTerrain, NuajLevel, uniStormLevel, terrain2
// (the world part, runways and terrain, is in FlugWelt.cs).
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The flight scene. Objects are made in the order their Starts must run: the pilot and the
	/// planes first (KameraSteuerung.Start hides the pilot), then "startbahn_O", then "_MAIN" with
	/// SteuerScript before Settings.
	/// </summary>
	static void Flug()
	{
		Konfiguration();
		GameObject lichtObjekt = new GameObject("Directional light");
		Light sonne = lichtObjekt.AddComponent<Light>();
		sonne.type = LightType.Directional;

		// Kameras: die Flugkamera, die Kamera des Piloten und die Detailkamera
		GameObject skyCam = Kamera("SkyMainCamera");
		skyCam.AddComponent<Skybox>();
		FloatingOrigin skyOrigin = skyCam.AddComponent<FloatingOrigin>();
		GameObject personCam = new GameObject("PersonCam");
		personCam.AddComponent<Camera>();
		personCam.AddComponent<Skybox>();
		GameObject detailCam = new GameObject("DetailCam");
		detailCam.AddComponent<Camera>();

		PilotScript pilot = Pilot(personCam);
		Flugzeug[] flugzeuge = new Flugzeug[4];
		for (int i = 0; i < 4; i++) flugzeuge[i] = Flugzeug.Bauen(i);

		// Die Startbahn mit der Missionssteuerung und dem Flugzeugwechsel
		LandebahnClass startbahn = Landebahn("startbahn_O", 0, Vector3.zero, 1f);
		GameObject startObjekt = startbahn.gameObject;
		MissionController missionController = startObjekt.AddComponent<MissionController>();
		startObjekt.AddComponent<MissionsReaderClass>();
		MissionsGUI missionsGUI = startObjekt.AddComponent<MissionsGUI>();
		startObjekt.AddComponent<MissionsBedingungen>();
		startObjekt.AddComponent<TutorialReader>();
		startObjekt.AddComponent<FlightTimer>();
		startObjekt.AddComponent<CountDownTimer>();
		CrashMelder crashMelder = startObjekt.AddComponent<CrashMelder>();
		Zeitung zeitung = startObjekt.AddComponent<Zeitung>();
		zeitung.ZGrafiken = new Texture2D[15];
		Blanks(zeitung);
		missionsGUI.zeitung = zeitung;
		PlaneChanger planeChanger = startObjekt.AddComponent<PlaneChanger>();
		startbahn.landeHelferObjekte = new Transform[9];
		Zielbahnen(startbahn);
		Missionsobjekte(startbahn);

		planeChanger.startbahn = startbahn;
		planeChanger.crashmelder = crashMelder;
		planeChanger.missionsGUI = missionsGUI;
		for (int i = 0; i < 4; i++) flugzeuge[i].Eintragen(planeChanger, i);
		FlugHangar(flugzeuge, planeChanger, pilot, missionsGUI, zeitung);
		missionController.crashmelder = crashMelder;
		missionController.planeChanger = planeChanger;
		missionController.shootingController = pilot.GetComponent<ShootingController>();
		missionController.animController = pilot.GetComponent<AnimController>();
		missionController.actionController = pilot.GetComponent<ActionController>();
		new GameObject("MissionsHolder");
		new GameObject("z-FliegerStart");
		GameObject gPlane = new GameObject("GPlane");

		// Die Anzeigen: Flug-HUD und PDA mit Karte und Radio
		FlugGUI flugGUI = new GameObject("FlugGUI").AddComponent<FlugGUI>();
		flugGUI.planeChanger = planeChanger;
		flugGUI.pilotScript = pilot;
		flugGUI.missionsGUI = missionsGUI;
		GameObject pdaObjekt = new GameObject("PDA");
		mapController karte = pdaObjekt.AddComponent<mapController>();
		RadioScript radio = pdaObjekt.AddComponent<RadioScript>();
		PDA pda = pdaObjekt.AddComponent<PDA>();
		Blanks(pda);
		pda.missionsController = missionController;
		pda.radio = radio;
		Radio(radio);
		Karte(karte, planeChanger, pilot);

		// "_MAIN": SteuerScript, dann Settings, die Kamerasteuerung, Himmel, Uhr, Hilfe und die Bildrate
		GameObject main = new GameObject("_MAIN");
		SteuerScript steuerScript = main.AddComponent<SteuerScript>();
		Settings settings = main.AddComponent<Settings>();
		KameraSteuerung kameraSteuerung = main.AddComponent<KameraSteuerung>();
		SkyBoxController skyBox = main.AddComponent<SkyBoxController>();
		for (int i = 0; i < skyBox.skyboxarray.Length; i++) skyBox.skyboxarray[i] = new Material { name = "Himmel " + i };
		skyBox.SkyCam = skyCam.GetComponent<Camera>();
		skyBox.PersonCam = personCam.GetComponent<Camera>();
		skyBox.sunlight = sonne;
		skyBox.Lichfaktor = 1f;
		skyBox.enabled = false;
		cloudController wolken = main.AddComponent<cloudController>();
		wolken.enabled = false;
		HilfeScript hilfe = main.AddComponent<HilfeScript>();
		Blanks(hilfe);
		ClockClass uhr = main.AddComponent<ClockClass>();
		uhr.wetterController = main.AddComponent<WetterControllerClass>();
		main.AddComponent<FPS>();

		steuerScript.kameraSteuerung = kameraSteuerung;
		steuerScript.pilotScript = pilot;
		steuerScript.planeChanger = planeChanger;
		steuerScript.GPlane = gPlane;
		steuerScript.missionController = missionController;
		steuerScript.hilfeScript = hilfe;
		settings.steuerScript = steuerScript;
		settings.flugGUI = flugGUI;
		List<ControlSurface> flossen = new List<ControlSurface>();
		foreach (Flugzeug f in flugzeuge)
		{
			flossen.Add(f.heckflosse);
			if (f.heckflosse2 != null) flossen.Add(f.heckflosse2);
		}
		settings.tailFins = flossen.ToArray();
		settings.steerableNosewheels = System.Array.ConvertAll(flugzeuge, f => f.bugrad);
		kameraSteuerung.SkyCam = skyCam;
		kameraSteuerung.PersonCam = personCam;
		kameraSteuerung.DetailCam = detailCam;
		planeChanger.steuerScript = steuerScript;
		flugGUI.steuerScript = steuerScript;
		pilot.steuerScript = steuerScript;
		skyOrigin.pilotScript = pilot;
		skyOrigin.mapC = karte;
		Umwelt(main);
	}

	/// <summary>
	/// Content/Config.txt as the game ships it beside its data, in the working directory where
	/// Settings reads it; a file already there is kept.
	/// </summary>
	static void Konfiguration()
	{
		string ziel = Path.Combine("Content", "Config.txt");
		if (File.Exists(ziel)) return;
		Directory.CreateDirectory("Content");
		File.Copy(Path.Combine(Resources.Root, "..", "Content", "Config.txt"), ziel);
	}

	/// <summary>A flight camera: tagged MainCamera, with the four dummies the target arrows use.</summary>
	static GameObject Kamera(string name)
	{
		GameObject go = new GameObject(name);
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		foreach (string dummy in new[] { "Cnt1_detectionDummy", "Cnt2_detectionDummy", "Pilot_detectionDummy", "Pilot_detectionDummy2" })
			Neu(dummy, go.transform, Vector3.zero);
		return go;
	}

	/// <summary>A new object under parent (or at the root) at the local position.</summary>
	internal static GameObject Neu(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// "Model_Pilot": controller, pilot, animation and shooting scripts, the bones AnimController
	/// finds by path (each hand with five fingers of three joints, the left arm with two
	/// children) and the gadgets.
	/// </summary>
	static PilotScript Pilot(GameObject personCam)
	{
		GameObject go = Neu("Model_Pilot", null, new Vector3(-6f, 0.1f, -250f));
		go.AddComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
		go.AddComponent<Animator>().runtimeAnimatorController = PilotAnimation();
		Transform spine2 = Kette(go.transform, "Reference", "Hips", "Spine", "Spine1", "Spine2");
		Transform rechteHand = Kette(spine2, "RightShoulder", "RightArm", "RightForeArm", "RightHand");
		Transform linkeHand = Kette(spine2, "LeftShoulder", "LeftArm", "LeftForeArm", "LeftHand");
		foreach (Transform hand in new[] { rechteHand, linkeHand })
			for (int i = 0; i < 5; i++) Kette(hand, "Finger" + i, "Finger" + i + "_1", "Finger" + i + "_2");
		Neu("LeftArmRoll", linkeHand.parent.parent, Vector3.zero);

		ThirdPersonControllerLock_C steuerung = go.AddComponent<ThirdPersonControllerLock_C>();
		steuerung.cameraTransform = personCam.transform;
		PilotScript pilot = go.AddComponent<PilotScript>();
		AnimController anim = go.AddComponent<AnimController>();
		anim.gun = Neu("Gewehr", rechteHand, Vector3.zero);
		anim.photo = Neu("Kamera", rechteHand, Vector3.zero);
		anim.backpack0 = Neu("Rucksack0", spine2, Vector3.zero);
		anim.backpack1 = Neu("Rucksack1", spine2, Vector3.zero);
		anim.handTransform = rechteHand;
		anim.spineTransform = spine2;
		go.AddComponent<ActionController>().animScript = anim;
		ShootingController schiessen = go.AddComponent<ShootingController>();
		schiessen.photoSight = Texture2D.Blank("photoSight");
		schiessen.gunSight = Texture2D.Blank("gunSight");
		schiessen.ammuTexture = Texture2D.Blank("ammuTexture");
		schiessen.AClips = new[] { new AudioClip { name = "Foto" }, new AudioClip { name = "Schuss" }, new AudioClip { name = "Leer" } };
		schiessen.spine = spine2;
		schiessen.thirdPersCam = personCam.GetComponent<Camera>();
		return pilot;
	}

	/// <summary>Nested children, each under the one before; returns the last.</summary>
	static Transform Kette(Transform parent, params string[] namen)
	{
		foreach (string name in namen) parent = Neu(name, parent, Vector3.zero).transform;
		return parent;
	}

	/// <summary>The radio's four channels, two named songs each.</summary>
	static void Radio(RadioScript radio)
	{
		AudioClip[][] sender = new AudioClip[4][];
		for (int s = 0; s < 4; s++)
			sender[s] = new[] { new AudioClip { name = "Sender " + (s + 1) + " Lied 1", length = 180f }, new AudioClip { name = "Sender " + (s + 1) + " Lied 2", length = 200f } };
		radio.channel_1 = sender[0];
		radio.channel_2 = sender[1];
		radio.channel_3 = sender[2];
		radio.channel_4 = sender[3];
	}

	/// <summary>
	/// The PDA's map: the whole world of 32 km, four zoom steps, the mission markers; blanks of a
	/// map's size, the map 1024 pixels square and the icons 32.
	/// </summary>
	static void Karte(mapController karte, PlaneChanger planeChanger, PilotScript pilot)
	{
		karte.planeChanger = planeChanger;
		karte.activePerson = pilot.transform;
		karte.realMapWidth = 32000f;
		karte.realMapLength = 32000f;
		karte.zoomFactors = new[] { 1f, 2f, 4f, 8f };
		karte.zoomFactorNew = 1f;
		karte.mapObjects = Object.FindObjectsOfType<mapIndikator>();
		karte.mapObjectIcons = new Texture2D[karte.mapObjects.Length];
		for (int i = 0; i < karte.mapObjects.Length; i++) karte.mapObjectIcons[i] = Texture2D.Blank(karte.mapObjects[i].name, 32);
		karte.planeIcon = Texture2D.Blank("planeIcon", 32);
		karte.personIcon = Texture2D.Blank("personIcon", 32);
		karte.mapTexture = Texture2D.Blank("mapTexture", 1024);
	}

	/// <summary>
	/// The mission markers: "MissionsZiel" and "Landehelfer_0".."_8" with their arrows, the walk
	/// targets "Laufziel" (under "LaufzielMover", which the missions move to the runway's walk
	/// place; with every object LaufZielPfeilClass switches and the drop zone "Abwurfzonenobjekt")
	/// and "FlugzeugLaufziel", and "IndikatorObjekt" with its flames at the walk target's fire.
	/// </summary>
	static void Missionsobjekte(LandebahnClass startbahn)
	{
		Zielpfeil("MissionsZiel", null, new Vector3(0f, 20f, 0f));
		for (int i = 0; i < 9; i++)
			startbahn.landeHelferObjekte[i] = Zielpfeil("Landehelfer_" + i, null, new Vector3(0f, 300f, 300f * (i + 1))).transform;

		LaufZielPfeilClass laufziel = Laufzielpfeil("Laufziel");
		laufziel.transform.parent = new GameObject("LaufzielMover").transform;
		GameObject zone = Zielpfeil("Abwurfzonenobjekt", laufziel.transform, Vector3.zero);
		zone.AddComponent<AbwurfzonenClass>();
		BoxCollider zonenRaum = zone.AddComponent<BoxCollider>();
		zonenRaum.isTrigger = true;
		zonenRaum.size = new Vector3(200f, 400f, 200f);
		laufziel.abwurfzone = zone;
		foreach (FieldInfo f in typeof(LaufZielPfeilClass).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(GameObject) && f.GetValue(laufziel) == null) f.SetValue(laufziel, Neu(f.Name, laufziel.transform, Vector3.zero));
		Missionsziele(laufziel);
		Laufzielpfeil("FlugzeugLaufziel");

		GameObject indikator = new GameObject("IndikatorObjekt");
		FeuerHerd herd = indikator.AddComponent<FeuerHerd>();
		for (int i = 0; i < herd.feuerObjekte.Length; i++) herd.feuerObjekte[i] = Neu("Feuer" + i, laufziel.feuer.transform, Vector3.zero);
		indikator.AddComponent<IndikatorClass>().feuerHerd = herd;
	}

	/// <summary>A target on foot: renderer, map marker and LaufZielPfeilClass with its marker.</summary>
	static LaufZielPfeilClass Laufzielpfeil(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<mapIndikator>();
		LaufZielPfeilClass pfeil = go.AddComponent<LaufZielPfeilClass>();
		pfeil.zielPfeil = Marker(go.transform);
		return pfeil;
	}

	/// <summary>A flight target: renderer, map marker and ZielPfeilClass with its marker.</summary>
	static GameObject Zielpfeil(string name, Transform parent, Vector3 position)
	{
		GameObject go = Neu(name, parent, position);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<mapIndikator>();
		go.AddComponent<ZielPfeilClass>().zielPfeil = Marker(go.transform);
		return go;
	}

	/// <summary>The marker shown at a target: a TargetMarker with a renderer.</summary>
	static TargetMarker Marker(Transform parent)
	{
		GameObject go = Neu("Marker", parent, Vector3.zero);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TargetMarker>();
	}

	/// <summary>The Nuaj sky: "NuajObj" with "Orchestrator" and its controller, and "NuajMainCamera".</summary>
	static void NuajLevel()
	{
		GameObject nuaj = new GameObject("NuajObj");
		Neu("Orchestrator", nuaj.transform, Vector3.zero).AddComponent<NuajOrchestrator>();
		nuaj.AddComponent<NuajController>();
		Kamera("NuajMainCamera").AddComponent<FloatingOrigin>();
	}

	/// <summary>
	/// UniStorm: "UniStormPrefab_C" with "UniStormSystemEditor" (the weather system, its controller
	/// and sounds) and "WeatherSystems/Sun_Moon", and "UniStormCamera".
	/// </summary>
	static void UniStormLevel()
	{
		GameObject prefab = new GameObject("UniStormPrefab_C");
		GameObject system = Neu("UniStormSystemEditor", prefab.transform, Vector3.zero);
		UniStormWeatherSystem_C uniStorm = system.AddComponent<UniStormWeatherSystem_C>();
		uniStorm.rainSound = Neu("rainSound", system.transform, Vector3.zero);
		uniStorm.windSound = Neu("windSound", system.transform, Vector3.zero);
		uniStorm.windSnowSound = Neu("windSnowSound", system.transform, Vector3.zero);
		foreach (GameObject ton in new[] { uniStorm.rainSound, uniStorm.windSound, uniStorm.windSnowSound }) ton.AddComponent<AudioSource>();
		Neu("Sun_Moon", Neu("WeatherSystems", system.transform, Vector3.zero).transform, Vector3.zero).AddComponent<Light>();
		GameObject kamera = Kamera("UniStormCamera");
		kamera.AddComponent<FloatingOrigin>();
		system.AddComponent<UnistormController>().uniCam = kamera.transform;
	}

	/// <summary>
	/// One of the four planes (0 Lionceau, 1 Cessna, 2 Unity, 3 Commander with two engines and two
	/// tail fins), set up as the flight-physics stand-ins' headers say: on the root Aircraft,
	/// Rigidbody, FlugzeugClass, FlugzeugHeadClass, LandingGear and the body's collider (its
	/// bottom at the root); a ControlSurface per surface (the wings on Roll, the tail fins on Yaw,
	/// the elevator on Pitch), the engines, the nose wheel and a WheelBrake at each main wheel's
	/// hub; the six crash colliders, clear of the ground even at the most nose-up pitch on the
	/// wheels, the nose's reaching down to 0.1 m over the underside, so that a dive nose first hits
	/// the ground with it; the pilot's door, the centres of gravity and the smoke. Plane 0 stands on
	/// the start runway, the others are parked inactive where PlaneChanger parks them.
	/// </summary>
	internal class Flugzeug
	{
		static readonly string[] Namen = { "Lionceau", "Cessna", "Unity", "Commander" };
		static readonly float[] Massen = { 700f, 1100f, 1600f, 2600f };
		static readonly float[] Drehzahlen = { 2400f, 2600f, 2700f, 2800f };
		internal const float Bodenhoehe = 0.1f;

		internal Aircraft aircraft;
		internal FlugzeugHeadClass kopf;
		internal Engine motor, motor2;
		internal ControlSurface fluegelLinks, fluegelRechts, heckflosse, heckflosse2, hoehenruder;
		internal SteerableNosewheel bugrad;
		internal WheelBrake bremseLinks, bremseRechts;
		internal GameObject schwerpunkt;
		internal Transform grundPunkt, verschoben, zweitVerschoben;
		internal ParticleEmitter rauch;

		internal static Flugzeug Bauen(int id)
		{
			Flugzeug f = new Flugzeug();
			GameObject go = Neu(Namen[id], null, id == 0 ? new Vector3(0f, Bodenhoehe, -250f) : new Vector3(13.62f, 31.5f, -803f));
			Transform t = go.transform;
			BoxCollider rumpf = go.AddComponent<BoxCollider>();
			rumpf.center = new Vector3(0f, 0.9f, 0f);
			rumpf.size = new Vector3(1.6f, 1.8f, 7f);
			go.AddComponent<Rigidbody>().mass = Massen[id];
			f.aircraft = go.AddComponent<Aircraft>();
			// so the idling engine does not roll the plane away
			f.aircraft.rollingResistance = 0.6f;
			FlugzeugClass klasse = go.AddComponent<FlugzeugClass>();
			f.kopf = go.AddComponent<FlugzeugHeadClass>();
			klasse.fliegerName = Namen[id];
			klasse.flugzeugMaterial = new Material { name = Namen[id] };
			klasse.landingGear = go.AddComponent<LandingGear>();
			Blanks(klasse);

			if (id == 3)
			{
				f.motor = Teil<Engine>("MotorLinks", t, new Vector3(-2.5f, 1.2f, 1f));
				f.motor2 = Teil<Engine>("MotorRechts", t, new Vector3(2.5f, 1.2f, 1f));
			}
			else f.motor = Teil<Engine>("Motor", t, new Vector3(0f, 1f, 3.2f));
			foreach (Engine m in new[] { f.motor, f.motor2 }) if (m != null) m.MaxRPM = Drehzahlen[id];
			f.fluegelLinks = Ruder("FluegelLinks", t, new Vector3(-3f, 1.6f, 0f), "Roll", Vector3.back, 30f);
			f.fluegelRechts = Ruder("FluegelRechts", t, new Vector3(3f, 1.6f, 0f), "Roll", Vector3.back, 30f);
			f.heckflosse = Ruder("Heckflosse", t, new Vector3(0f, 2f, -3.2f), "Yaw", Vector3.up, 20f);
			if (id == 3) f.heckflosse2 = Ruder("Heckflosse2", t, new Vector3(0.8f, 2f, -3.2f), "Yaw", Vector3.up, 20f);
			f.hoehenruder = Ruder("Hoehenruder", t, new Vector3(0f, 1.8f, -3.4f), "Pitch", Vector3.right, 30f);
			f.bugrad = Teil<SteerableNosewheel>("Bugrad", t, new Vector3(0f, 0.4f, 2.8f));
			f.bremseLinks = Teil<WheelBrake>("RadLinks", t, new Vector3(-1.2f, 0.4f, 0.5f));
			f.bremseRechts = Teil<WheelBrake>("RadRechts", t, new Vector3(1.2f, 0.4f, 0.5f));

			string[] crashNamen = { "Crash_Nase", "Crash_Heck", "Crash_FluegelLinks", "Crash_FluegelRechts", "Crash_Dach", "Crash_Bauch" };
			Vector3[] crashOrte = { new Vector3(0f, 0.8f, 3.6f), new Vector3(0f, 2.2f, -3.4f), new Vector3(-5.5f, 1.6f, 0f), new Vector3(5.5f, 1.6f, 0f), new Vector3(0f, 2.1f, 0.5f), new Vector3(0f, 0.9f, 0f) };
			Vector3[] crashGroessen = { new Vector3(1f, 1.4f, 0.6f), new Vector3(0.4f, 0.4f, 0.4f), new Vector3(1f, 0.4f, 1.5f), new Vector3(1f, 0.4f, 1.5f), new Vector3(1.2f, 0.4f, 2f), new Vector3(1f, 0.3f, 2f) };
			for (int i = 0; i < 6; i++)
			{
				BoxCollider box = Teil<BoxCollider>(crashNamen[i], t, crashOrte[i]);
				box.size = crashGroessen[i];
				box.isTrigger = true;
				klasse.crashCollider[i] = box.gameObject.AddComponent<CrashCollider>();
			}

			f.aircraft.PilotPunkt = Neu("PilotPunkt", t, new Vector3(-2f, 1f, 0.5f));
			f.aircraft.flugzeugHeadClass = f.kopf;
			f.kopf.FlugzeugBereich = go;
			f.kopf.CockpitBereich = Neu("Cockpit", t, new Vector3(0f, 1.2f, 0.5f));
			f.kopf.CockpitBereich.SetActive(false);
			f.kopf.CockpitAus = new GameObject[0];
			f.kopf.FlugzeugCam = Neu("FlugzeugCam", t, new Vector3(0f, 3f, -12f));
			f.kopf.CockpitCam = Neu("CockpitCam", f.kopf.CockpitBereich.transform, Vector3.zero);
			f.schwerpunkt = Neu("Schwerpunkt", t, new Vector3(0f, 0.9f, 0f));
			f.grundPunkt = Neu("SchwerpunktGrund", t, new Vector3(0f, 0.9f, 0f)).transform;
			f.verschoben = Neu("SchwerpunktHinten", t, new Vector3(0f, 0.9f, -1.5f)).transform;
			f.zweitVerschoben = Neu("SchwerpunktSeite", t, new Vector3(0.8f, 0.9f, 0f)).transform;
			f.rauch = Teil<ParticleEmitter>("Rauch", t, new Vector3(0f, 1f, 3f));
			f.rauch.gameObject.SetActive(false);
			if (id != 0) go.SetActive(false);
			return f;
		}

		static T Teil<T>(string name, Transform parent, Vector3 position) where T : Component
		{
			return Neu(name, parent, position).AddComponent<T>();
		}

		static ControlSurface Ruder(string name, Transform parent, Vector3 position, string achse, Vector3 drehachse, float drehrate)
		{
			ControlSurface ruder = Teil<ControlSurface>(name, parent, position);
			ruder.airAxis = achse;
			ruder.groundAxis = achse;
			ruder.turnAxis = drehachse;
			ruder.turnRate = drehrate;
			return ruder;
		}

		/// <summary>Hands this plane's parts to PlaneChanger's arrays at index i.</summary>
		internal void Eintragen(PlaneChanger pc, int i)
		{
			pc.flugzeuge[i] = aircraft;
			pc.fliegerHead[i] = kopf;
			pc.engines[i] = motor;
			pc.secondengines[i] = motor2;
			pc.lWing[i] = fluegelLinks;
			pc.rWing[i] = fluegelRechts;
			pc.heckflosse[i] = heckflosse;
			pc.zweitHeckflosse[i] = heckflosse2;
			pc.ruder[i] = hoehenruder;
			pc.gravityCenter[i] = schwerpunkt;
			pc.centerGrundPunkt[i] = grundPunkt;
			pc.centerVerschoben[i] = verschoben;
			pc.centerZweitverschiebung[i] = zweitVerschoben;
			pc.bremseLinks[i] = bremseLinks;
			pc.bremseRechts[i] = bremseRechts;
			pc.rauchEffekt[i] = rauch;
			pc.tempV[i] = Bodenhoehe;
		}
	}
}
