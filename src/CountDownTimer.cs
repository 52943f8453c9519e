/*
 * Counts down from a set limit using the inherited elapsed time; startCountdown resets it and
 * updateCountdown must run each frame.
 */
using UnityEngine;

public class CountDownTimer : FlightTimer
{
	private float countDownLimit;
		//========timer für den flug, zählt rückwärt==========================
	public void initCountDown(float neuesLimit)
	{
		countDownLimit = neuesLimit;
	}
	
	public void startCountdown()
	{
		initTimer();
	}
	
	public void updateCountdown()
	{
		updateTimer();
	}
	
	public int getCountdown()
	{
		// A limit of 60 with 12.6 s elapsed gives 47; it goes negative after the limit.
		return Mathf.RoundToInt(countDownLimit - timerCount);
	}
	
	public bool istAbgelaufen()
	{
		if(timerCount > countDownLimit) return true;
		
		return false;
	}
}
