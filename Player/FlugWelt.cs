// The world of the flight scene: the runways with their waypoint slots (in Flug) and the terrain
// scenes AuslaufTerrain and terrain2.
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Names of the target runways by the missions' Zielbahn code 1..16.</summary>
	static readonly string[] Bahnnamen = {
		"Landebahn_1", "Landebahn_2", "Buschbahn_1", "Buschbahn_2", "Buschbahn_3", "Buschbahn_4", "Buschbahn_5",
		"Buschbahn_6", "Buschbahn_7", "Buschbahn_8", "Buschbahn_9", "Buschbahn_10", "Buschbahn_11",
		"Buschbahn_12", "Buschbahn_13", "Buschbahn_14" };

	/// <summary>The first part of the slot arrays' names on the start runway's LandebahnClass, by code.</summary>
	static readonly string[] Slotnamen = {
		"landebahnEins", "landebahnZwei", "buschbahnEins", "buschbahnZwei", "buschbahnDrei", "buschbahnVier",
		"buschbahnFuenf", "buschbahnSechs", "buschbahnSieben", "buschbahnAcht", "buschbahnNeun", "buschbahnZehn",
		"buschbahnElf", "buschbahnZwoelf", "buschbahnDreizehn", "buschbahnVierzehn" };

	/// <summary>
	/// A runway along z: its surface at the object's position (the collider below it, hoehe deep),
	/// the plane's place 250 before its middle and three places to walk to beside that, on the
	/// runway 12, 16 and 20 m from it; its detail by altitude: the renderers "LOD0" and "LOD1"
	/// (off) that LBLOD swaps, and the "Lichter" that LB2LOD raises.
	/// </summary>
	static LandebahnClass Landebahn(string name, int nummer, Vector3 position, float hoehe)
	{
		GameObject go = Neu(name, null, position);
		BoxCollider flaeche = go.AddComponent<BoxCollider>();
		flaeche.center = new Vector3(0f, -hoehe / 2f, 0f);
		flaeche.size = new Vector3(40f, hoehe, 600f);
		LandebahnClass bahn = go.AddComponent<LandebahnClass>();
		bahn.nummer = nummer;
		bahn.hatZwischenpunkte = true;
		bahn.flugzeugPositionator = Neu("Flugzeugplatz", go.transform, new Vector3(0f, 0f, -250f));
		bahn.laufPositionen = new Transform[3];
		for (int i = 0; i < 3; i++) bahn.laufPositionen[i] = Neu("Laufplatz" + i, go.transform, new Vector3(12f + 4f * i, 0f, -250f)).transform;
		LBLOD lod = go.AddComponent<LBLOD>();
		lod.LOD0 = Neu("LOD0", go.transform, Vector3.zero).AddComponent<MeshRenderer>();
		lod.LOD1 = Neu("LOD1", go.transform, Vector3.zero).AddComponent<MeshRenderer>();
		lod.LOD1.enabled = false;
		Neu("Lichter", go.transform, Vector3.zero).AddComponent<LB2LOD>();
		return bahn;
	}

	/// <summary>
	/// The target runways on a 7 km grid around the start, Buschbahn_3 (code 5) on a plateau 500 m
	/// up. For every runway the start runway gets three routes there: direction 0 straight with 3
	/// waypoints, 1 bent left with 5, 2 bent right with 7, at 250 m over the way; the runway's fire
	/// place "_Feuer" is on the ground under direction 1's waypoint 3, where the fire missions'
	/// drop zone is.
	/// </summary>
	static void Zielbahnen(LandebahnClass startbahn)
	{
		for (int code = 1; code <= 16; code++)
		{
			bool berg = code == 5;
			Vector3 ort = new Vector3(-10500f + 7000f * ((code - 1) % 4), berg ? 500f : Flugzeug.Bodenhoehe, -10500f + 7000f * ((code - 1) / 4));
			LandebahnClass bahn = Landebahn(Bahnnamen[code - 1], code, ort, berg ? 500f : 1f);

			Vector3 quer = Vector3.Cross(Vector3.up, ort.normalized);
			for (int richtung = 0; richtung < 3; richtung++)
			{
				int anzahl = 3 + 2 * richtung;
				float bogen = new[] { 0f, 2000f, -2000f }[richtung];
				Transform[] slots = new Transform[9];
				for (int i = 0; i < anzahl; i++)
				{
					float t = (i + 1f) / (anzahl + 1f);
					Vector3 punkt = Vector3.Lerp(startbahn.transform.position, ort, t) + quer * bogen * Mathf.Sin(Mathf.PI * t);
					punkt.y += 250f;
					slots[i] = Neu("Wegpunkt" + richtung + "_" + i, bahn.transform, Vector3.zero).transform;
					slots[i].position = punkt;
				}
				string feld = Slotnamen[code - 1] + new[] { "_Eins", "_Zwei", "_Drei" }[richtung];
				typeof(LandebahnClass).GetField(feld).SetValue(startbahn, slots);
			}
			Vector3 feuer = bahn.transform.Find("Wegpunkt1_3").position;
			Neu(Bahnnamen[code - 1] + "_Feuer", bahn.transform, Vector3.zero).transform.position = new Vector3(feuer.x, 0f, feuer.z);
		}
	}

	/// <summary>The land beyond the map's tiles; nothing in it is looked up.</summary>
	static void AuslaufTerrain()
	{
	}

	/// <summary>
	/// The terrain: "Terrain1".."Terrain16", 8 km tiles tagged Terrain in a 4 by 4 grid from
	/// -16 km to 16 km at height 0, each with its neighbours; "Terrains" with the culling (tiles
	/// shown within 12 km, so all while the camera stays near the start) and three waters; and
	/// "_Fauna". The tiles are children of "Terrains", itself tagged Terrain, so that the world
	/// shift moves hidden tiles too and has the culling rebuild them; the fauna holds the free herds
	/// and the missions' animals.
	/// </summary>
	static void Terrain2()
	{
		GameObject terrains = new GameObject("Terrains");
		terrains.tag = "Terrain";
		TerrainCulling culling = terrains.AddComponent<TerrainCulling>();
		culling.layerMaskRay = -1;
		culling.maxTerrainVisibleDistance = 12000f;
		for (int i = 0; i < 3; i++) culling.tWater[i] = Neu("Wasser" + (i + 1), null, new Vector3(-4000f + 4000f * i, 0f, 6000f)).AddComponent<TasharenWater>();

		Terrain[] kacheln = new Terrain[16];
		for (int i = 0; i < 16; i++)
		{
			GameObject go = Neu("Terrain" + (i + 1), terrains.transform, new Vector3(-16000f + 8000f * (i % 4), 0f, -16000f + 8000f * (i / 4)));
			go.tag = "Terrain";
			kacheln[i] = go.AddComponent<Terrain>();
			kacheln[i].terrainData = new TerrainData { size = new Vector3(8000f, 600f, 8000f) };
			go.AddComponent<TerrainCollider>();
		}
		for (int i = 0; i < 16; i++)
		{
			TerrainNeighbors nachbarn = kacheln[i].gameObject.AddComponent<TerrainNeighbors>();
			if (i % 4 > 0) nachbarn.left = kacheln[i - 1];
			if (i % 4 < 3) nachbarn.right = kacheln[i + 1];
			if (i >= 4) nachbarn.bottom = kacheln[i - 4];
			if (i < 12) nachbarn.top = kacheln[i + 4];
		}

		faunaController fauna = new GameObject("_Fauna").AddComponent<faunaController>();
		Fauna(fauna);
		Missionstiere(fauna);
	}
}
