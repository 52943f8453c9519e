// What the missions need beyond the markers: the parts of the walk targets the state machines
// reach into (the drop box, the injured, the single animals) and, in terrain2, the animals the
// photo and hunting missions spawn at the runways.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The walk targets' parts: the drop box falls (Rigidbody, collider); the injured people play
	/// their pose on an Animator, the injured animals through TierVerletzungsController; the single
	/// animals of the photo and hunting missions are tagged Animal with a collider for the shot and
	/// a StandAnimalController on three LODs (the angry rhino attacks with "2HitAttack", the angry
	/// crocodile with "biteHigh": the clips that StandAnimalController slows).
	/// </summary>
	static void Missionsziele(LaufZielPfeilClass ziel)
	{
		ziel.abwurfObjekt.AddComponent<Rigidbody>();
		ziel.abwurfObjekt.AddComponent<BoxCollider>();
		foreach (GameObject mensch in new[] { ziel.verletze, ziel.verletzterForscher, ziel.verletzterJaeger, ziel.verletzterKrieger, ziel.verletzterSchamane,
			ziel.verletzterHueter1, ziel.verletzterHueter2, ziel.verletzterMechaniker, ziel.verletzterTourist1, ziel.verletzterTourist2 })
			mensch.AddComponent<Animator>();
		foreach (GameObject tier in new[] { ziel.verletzterElefant, ziel.verletztesZebra, ziel.verletzteGiraffe, ziel.verletzteGazelle })
		{
			TierVerletzungsController verletzung = tier.AddComponent<TierVerletzungsController>();
			verletzung.tier = tier.AddComponent<Animation>();
			verletzung.deathAnimation = "Liegen";
			verletzung.aliveAnimation = "Stehen";
		}
		foreach (GameObject tier in new[] { ziel.loewe, ziel.krokodil, ziel.nilpferd, ziel.wuetendesNashorn, ziel.wuetenderLoewe, ziel.wuetendesKrokodil })
		{
			tier.tag = "Animal";
			BoxCollider koerper = tier.AddComponent<BoxCollider>();
			koerper.center = new Vector3(0f, 1f, 0f);
			koerper.size = new Vector3(2f, 2f, 4f);
			StandAnimalController stand = tier.AddComponent<StandAnimalController>();
			stand.aliveAnimation = tier == ziel.wuetendesNashorn ? "2HitAttack" : tier == ziel.wuetendesKrokodil ? "biteHigh" : "Leben";
			stand.deathAnimation = "Sterben";
			for (int i = 0; i < 3; i++) stand.tierLODs[i] = Neu("LOD" + i, tier.transform, Vector3.zero).AddComponent<Animation>();
		}
	}

	/// <summary>
	/// The pilot's animator controller: the gun and the camera in hand lead to the states in which
	/// AnimController turns the sight on.
	/// </summary>
	static RuntimeAnimatorController PilotAnimation()
	{
		RuntimeAnimatorController steuerung = new RuntimeAnimatorController { name = "Pilot" };
		steuerung.boolStates["GunUse"] = "WeaponInstant";
		steuerung.boolStates["PhotoUse"] = "Photo";
		return steuerung;
	}

	/// <summary>
	/// The photo and hunting missions' animals in "_Fauna": the herd prefabs by
	/// BuschEnums.herdenwahl 0..14 (three animals each, tagged Animal once a mission spawns them)
	/// and, under "Missionspunkte", a spawn point "&lt;runway&gt;_Spawnpoint" 60 m beside each
	/// runway's plane place, 40 m beyond its farthest walk place, with two path points leading
	/// away. The spawn points are kept for missions (inMission), so they spawn only the herd a
	/// mission gives them.
	/// </summary>
	static void Missionstiere(faunaController fauna)
	{
		GameObject vorlagen = Neu("Herdenvorlagen", fauna.transform, Vector3.zero);
		vorlagen.SetActive(false);
		GameObject tier = Neu("Tier", vorlagen.transform, Vector3.zero);
		CharacterController koerper = tier.AddComponent<CharacterController>();
		koerper.center = new Vector3(0f, 1.5f, 0f);
		koerper.height = 3f;
		koerper.radius = 1.5f;
		for (int i = 0; i < 3; i++) Neu("LOD" + i, tier.transform, Vector3.zero).AddComponent<Animation>();
		tier.AddComponent<AnimalController>();
		fauna.herdPrefabs = new herdController[15];
		for (int i = 0; i < 15; i++)
		{
			fauna.herdPrefabs[i] = Neu(((BuschEnums.herdenwahl)i).ToString(), vorlagen.transform, Vector3.zero).AddComponent<herdController>();
			fauna.herdPrefabs[i].herdSize = 3;
			fauna.herdPrefabs[i].herdenTyp = i;
			fauna.herdPrefabs[i].animalPrefabs = new[] { tier };
		}

		GameObject punkte = Neu("Missionspunkte", fauna.transform, Vector3.zero);
		foreach (string bahn in Bahnnamen)
		{
			Vector3 ort = GameObject.Find(bahn + "/Flugzeugplatz").transform.position + new Vector3(60f, 0f, 0f);
			GameObject punkt = Neu(bahn + "_Spawnpoint", punkte.transform, Vector3.zero);
			punkt.transform.position = ort;
			punkt.AddComponent<animalPoint>().inMission = true;
			Neu("Punkt0", punkt.transform, Vector3.zero);
			Neu("Punkt1", punkt.transform, new Vector3(100f, 0f, 0f));
		}
	}
}
