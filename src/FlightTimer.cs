/*
 * Measures game time since initTimer; updateTimer must be called to refresh timerCount, which
 * getTime rounds to seconds.
 */
using UnityEngine;

public class FlightTimer : MonoBehaviour
{
	protected float startTime;
	protected float timerCount;
	
	//========timer für den flug==========================
	public void initTimer()
	{
		timerCount = 0;
		startTime = Time.time;
	}
	
	public void updateTimer()
	{
		timerCount = Time.time - startTime;
	}
	
	public int getTime()
	{
		return Mathf.RoundToInt(timerCount);
	}
}
