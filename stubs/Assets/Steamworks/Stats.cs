// Stand-in for the Steam stats service that AchievementClass finds on "SteamObject": it keeps the
// player's mission counters and unlocked achievements, as the service does, in the file Stats.txt
// in the working directory: one "name=value" line per counter and an "Achievement=number" line per
// unlock, read when it wakes and written by SetAllStat and SetAchivment. SetAchivment also prints
// the unlock.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Stats : MonoBehaviour
{
	public int MISSION_COMPLETE, MISSION_SUCCESS, MISSION_FAIL, MISSION_CRASHFREE;
	public int MISSION_LIONCEAU, MISSION_CESSNA, MISSION_UNITY, MISSION_COMMANDER;
	public int MISSION_DROP, MISSION_OBJ, MISSION_PERSON, MISSION_SHOOT, MISSION_FOTO, MISSION_MEDIC;
	public int MISSION_FIRE, MISSION_FIRE_FAIL, MISSION_TRANS;
	public bool[] achievementsFreigeschaltet = new bool[37];

	const string Datei = "Stats.txt";

	void Awake()
	{
		if (!File.Exists(Datei)) return;
		foreach (string zeile in File.ReadAllLines(Datei))
		{
			string[] teile = zeile.Split('=');
			int wert = int.Parse(teile[1]);
			if (teile[0] == "Achievement") achievementsFreigeschaltet[wert] = true;
			else GetType().GetField(teile[0]).SetValue(this, wert);
		}
	}

	public void SetAllStat()
	{
		List<string> zeilen = new List<string>();
		foreach (var feld in GetType().GetFields())
			if (feld.FieldType == typeof(int)) zeilen.Add(feld.Name + "=" + feld.GetValue(this));
		for (int i = 0; i < achievementsFreigeschaltet.Length; i++)
			if (achievementsFreigeschaltet[i]) zeilen.Add("Achievement=" + i);
		File.WriteAllLines(Datei, zeilen);
	}

	public void SetAchivment(int nummer)
	{
		achievementsFreigeschaltet[nummer] = true;
		Debug.Log("Achievement " + nummer + " freigeschaltet");
		SetAllStat();
	}
}
