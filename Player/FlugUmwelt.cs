// The world around the flight in Flug beyond what the other scene files hold: screenshots, clouds,
// a wind turbine, a night light, a road, wheel dust, the hippos, the birds and a door; and the
// fauna of terrain2.
using System.Linq;
using UnityEngine;
using Edelweiss.CloudSystem;

public static partial class Scenes
{
	/// <summary>
	/// On "_MAIN": Screenshot (F9), and the cloud grid (on with UniStorm or the skybox: 3 by 3
	/// clouds 2 km apart at 1500 m around the flight camera, two dense and two light prefabs).
	/// Beside the start runway a wind turbine's "Rotor", a "Scheinwerfer" for the night, a road
	/// "Strasse" (StrassenRenderer) and the hut "Huette" whose "Tuer" (tagged doorClosed) opens when
	/// the pilot (collisions) walks into it. Dust at each plane's main wheels (a WheelCollider and
	/// DustController). Hippos by the water (SimpleStandAnimalController); six flocks follow the
	/// flown plane ("Voegel").
	/// </summary>
	static void Umwelt(GameObject main)
	{
		main.AddComponent<Screenshot>();
		SteuerScript steuerScript = main.GetComponent<SteuerScript>();
		GameObject vorlagen = new GameObject("Umweltvorlagen");
		vorlagen.SetActive(false);

		steuerScript.CloudSystemAn = true;
		cloudController wolken = main.GetComponent<cloudController>();
		wolken.cloudPrefabsDense = new[] { Wolke("WolkeDicht0", vorlagen.transform), Wolke("WolkeDicht1", vorlagen.transform) };
		wolken.cloudPrefabsLight = new[] { Wolke("WolkeLeicht0", vorlagen.transform), Wolke("WolkeLeicht1", vorlagen.transform) };
		wolken.cloudGridRadius = 1;
		wolken.cloudWidth = 2000;
		wolken.spawnHeight = 1500;
		wolken.cloudSpeedX = 3f;
		wolken.cloudSpeedZ = 1f;
		wolken.sunTransform = GameObject.Find("Directional light").transform;
		wolken.playerPosition = steuerScript.kameraSteuerung.SkyCam.transform;
		wolken.cloudParent = new GameObject("Wolken");

		Neu("Rotor", Neu("Windrad", null, new Vector3(150f, 0f, -200f)).transform, new Vector3(0f, 40f, 0f)).AddComponent<Windturbine>().startspeed = 20f;
		GameObject licht = Neu("Scheinwerfer", null, new Vector3(30f, 8f, -280f));
		Light lampe = licht.AddComponent<Light>();
		lampe.type = LightType.Spot;
		lampe.enabled = false;
		licht.AddComponent<Scheinwerfer>();
		GameObject strasse = Neu("Strasse", null, new Vector3(60f, 0f, -250f));
		strasse.AddComponent<MeshRenderer>();
		strasse.AddComponent<StrassenRenderer>();
		GameObject huette = Neu("Huette", null, new Vector3(-40f, 0f, -250f));
		huette.AddComponent<Animation>();
		GameObject tuer = Neu("Tuer", huette.transform, new Vector3(5f, 0f, 0f));
		tuer.tag = "doorClosed";
		BoxCollider tuerRahmen = tuer.AddComponent<BoxCollider>();
		tuerRahmen.center = new Vector3(0f, 1.1f, 0f);
		tuerRahmen.size = new Vector3(0.1f, 2.2f, 1f);
		steuerScript.pilotScript.gameObject.AddComponent<collisions>();

		GameObject staub = Neu("Staub", vorlagen.transform, Vector3.zero);
		staub.AddComponent<ParticleSystem>();
		foreach (Aircraft flugzeug in steuerScript.planeChanger.flugzeuge)
			foreach (WheelBrake rad in flugzeug.GetComponentsInChildren<WheelBrake>(true))
			{
				rad.gameObject.AddComponent<WheelCollider>().radius = rad.radius;
				rad.gameObject.AddComponent<DustController>().dustPrefab = staub;
			}

		SimpleStandAnimalController nilpferde = Neu("Nilpferde", null, new Vector3(-4000f, 0f, 5950f)).AddComponent<SimpleStandAnimalController>();
		nilpferde.Animationen = new[] { "idle", "idleEat", "yawn" };
		nilpferde.tierLODs = new Animation[2];
		for (int i = 0; i < 2; i++) nilpferde.tierLODs[i] = Neu("LOD" + i, nilpferde.transform, Vector3.zero).AddComponent<Animation>();

		birdPlaneManager voegel = new GameObject("Voegel").AddComponent<birdPlaneManager>();
		voegel.planeChngr = steuerScript.planeChanger;
		for (int i = 0; i < 6; i++) voegel.fc[i] = Neu("Schwarm" + i, voegel.transform, Vector3.zero).AddComponent<FlockController>();
	}

	/// <summary>A cloud prefab.</summary>
	static GameObject Wolke(string name, Transform vorlagen)
	{
		GameObject go = Neu(name, vorlagen, Vector3.zero);
		go.AddComponent<CS_Cloud>();
		return go;
	}

	/// <summary>The kinds of animal in the pool's herds, as the herds' names hold them.</summary>
	static readonly string[] Tierarten = { "gazelle", "giraffe", "zebra", "nashorn" };

	/// <summary>
	/// The free herds on "_Fauna": a pool of four herds of BuschEnums.herdenwahl's types 4, 8, 11
	/// and 13 ("Herde_" and the type's name; 6 animals for "Viel", else two more than its kinds of
	/// animal), and under "_Fauna/Spawnpunkte" a spawn point "&lt;runway&gt;_Herdenpunkt" 150 m
	/// beside each target runway's middle with three waypoints 40 m around it. The missions' herd
	/// prefabs and spawn points follow (Missionstiere).
	/// </summary>
	static void Fauna(faunaController fauna)
	{
		GameObject vorlagen = new GameObject("Tiervorlagen");
		vorlagen.SetActive(false);
		GameObject[] tiere = Tierarten.Select(art => Tier(art, vorlagen.transform)).ToArray();
		int[] pool = { 4, 8, 11, 13 };
		fauna.herdenObjekte = new herdController[pool.Length];
		for (int i = 0; i < pool.Length; i++)
		{
			string name = ((BuschEnums.herdenwahl)pool[i]).ToString();
			GameObject go = new GameObject("Herde_" + name);
			go.AddComponent<BoxCollider>().isTrigger = true;
			herdController herde = go.AddComponent<herdController>();
			herde.herdenTyp = pool[i];
			herde.animalPrefabs = tiere.Where((t, k) => name.ToLower().Contains(Tierarten[k])).ToArray();
			herde.herdSize = name.EndsWith("Viel") ? 6 : 2 + herde.animalPrefabs.Length;
			fauna.herdenObjekte[i] = herde;
		}
		fauna.herdenZustand = new bool[pool.Length];
		fauna.herdenTyp = new int[pool.Length];

		Transform punkte = Neu("Spawnpunkte", fauna.transform, Vector3.zero).transform;
		foreach (string bahn in Bahnnamen)
		{
			Transform punkt = Neu(bahn + "_Herdenpunkt", punkte, Vector3.zero).transform;
			punkt.position = GameObject.Find(bahn).transform.position + new Vector3(150f, 0f, 0f);
			for (int i = 0; i < 3; i++) Neu("Wegpunkt" + i, punkt, Quaternion.Euler(0f, 120f * i, 0f) * new Vector3(0f, 0f, 40f));
			punkt.gameObject.AddComponent<animalPoint>();
		}
	}

	/// <summary>An animal prefab: a character controller with AnimalController and two LODs with their animations.</summary>
	static GameObject Tier(string art, Transform vorlagen)
	{
		GameObject go = Neu(char.ToUpper(art[0]) + art.Substring(1), vorlagen, Vector3.zero);
		go.AddComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
		for (int i = 0; i < 2; i++) Neu("LOD" + i, go.transform, Vector3.zero).AddComponent<Animation>();
		go.AddComponent<AnimalController>();
		return go;
	}
}
