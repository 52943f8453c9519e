// Stand-in for the Steam stats service that AchievementClass finds on "SteamObject": it holds the
// mission counters and the unlocked achievements in memory. SetAllStat has nothing to send them to;
// SetAchivment marks the achievement and prints its unlock.
using UnityEngine;

public class Stats : MonoBehaviour
{
	public int MISSION_COMPLETE, MISSION_SUCCESS, MISSION_FAIL, MISSION_CRASHFREE;
	public int MISSION_LIONCEAU, MISSION_CESSNA, MISSION_UNITY, MISSION_COMMANDER;
	public int MISSION_DROP, MISSION_OBJ, MISSION_PERSON, MISSION_SHOOT, MISSION_FOTO, MISSION_MEDIC;
	public int MISSION_FIRE, MISSION_FIRE_FAIL, MISSION_TRANS;
	public bool[] achievementsFreigeschaltet = new bool[37];

	public void SetAllStat()
	{
	}

	public void SetAchivment(int nummer)
	{
		achievementsFreigeschaltet[nummer] = true;
		Debug.Log("Achievement " + nummer + " freigeschaltet");
	}
}
