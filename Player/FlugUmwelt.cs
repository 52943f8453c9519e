// The world around the flight in Flug beyond what the other scene files hold: screenshots and the
// fauna of terrain2.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static partial class Scenes
{
	/// <summary>
	/// Screenshot on F9 on "_MAIN".
	/// </summary>
	static void Umwelt(GameObject main)
	{
		main.AddComponent<Screenshot>();
	}

	/// <summary>The kinds of animal in the herds, as the herds' names hold them.</summary>
	static readonly string[] Tierarten = { "elefant", "gazelle", "giraffe", "zebra", "nashorn" };

	/// <summary>
	/// The herds on "_Fauna": the missions' 15 herd prefabs in BuschEnums.herdenwahl order (types
	/// 0..14, 6 animals for "Viel", else 3 or 4), a pool of four herds made from them ("Herde_" and
	/// the prefab's name), and under
	/// "_Fauna/Spawnpunkte" each target runway's "&lt;runway&gt;_Spawnpoint" 150 m beside its middle
	/// with three waypoints 40 m around it.
	/// </summary>
	static void Fauna(faunaController fauna)
	{
		GameObject vorlagen = new GameObject("Tiervorlagen");
		vorlagen.SetActive(false);
		GameObject[] tiere = Tierarten.Select(art => Tier(art, vorlagen.transform)).ToArray();
		fauna.herdPrefabs = new herdController[15];
		for (int k = 0; k < 15; k++)
		{
			string name = ((BuschEnums.herdenwahl)k).ToString();
			GameObject go = Neu(name, vorlagen.transform, Vector3.zero);
			go.AddComponent<BoxCollider>().isTrigger = true;
			herdController herde = go.AddComponent<herdController>();
			herde.herdenTyp = k;
			herde.animalPrefabs = tiere.Where((t, i) => name.ToLower().Contains(Tierarten[i])).ToArray();
			herde.herdSize = name.EndsWith("Viel") ? 6 : 2 + herde.animalPrefabs.Length;
			fauna.herdPrefabs[k] = herde;
		}
		int[] pool = { 4, 8, 11, 13 };
		fauna.herdenObjekte = new herdController[pool.Length];
		for (int i = 0; i < pool.Length; i++)
		{
			fauna.herdenObjekte[i] = (herdController)Object.Instantiate(fauna.herdPrefabs[pool[i]]);
			fauna.herdenObjekte[i].name = "Herde_" + fauna.herdPrefabs[pool[i]].name;
		}
		fauna.herdenZustand = new bool[pool.Length];
		fauna.herdenTyp = new int[pool.Length];

		Transform punkte = Neu("Spawnpunkte", fauna.transform, Vector3.zero).transform;
		foreach (string bahn in Bahnnamen)
		{
			Transform punkt = Neu(bahn + "_Spawnpoint", punkte, Vector3.zero).transform;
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
