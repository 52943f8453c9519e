// Stand-in for the UniStorm weather asset's system script: its clock (hour and minute, one game day
// lasting dayLength seconds), the forecast code and the three weather sounds. Draws no sky.
using UnityEngine;

public class UniStormWeatherSystem_C : MonoBehaviour
{
	public int weatherForecaster = 7;
	public bool staticWeather;
	public int hourCounter;
	public int minuteCounter;
	public float dayLength = 1440f;
	public GameObject rainSound;
	public GameObject windSound;
	public GameObject windSnowSound;

	float minutenRest;

	public void initUniStorm(int stunde, int minute, float tagesLaenge)
	{
		hourCounter = stunde;
		minuteCounter = minute;
		dayLength = tagesLaenge;
		minutenRest = 0f;
	}

	void Update()
	{
		if (dayLength <= 0f) return;
		minutenRest += Time.deltaTime * 1440f / dayLength;
		while (minutenRest >= 1f)
		{
			minutenRest -= 1f;
			if (++minuteCounter >= 60) { minuteCounter = 0; hourCounter = (hourCounter + 1) % 24; }
		}
	}
}
