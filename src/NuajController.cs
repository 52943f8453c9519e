/*
 * Drives a Nuaj orchestrator found by name. It advances the time of day, cross-fades weather
 * presets, and provides setters for weather, clock, time speed, wind and cloud speed. Start makes
 * sure a PlayerObject with a PlayerClass exists and starts its weather system. Time advances only
 * after setStunden has been called.
 */
using UnityEngine;

public class NuajController : MonoBehaviour
{
	NuajOrchestrator Orch;

	public string dText;

	bool timeReady = false;

	/// <summary>
	/// In-game hours per real second, since it scales deltaTime into TimeOfDay. 0.01 is 36 in-game
	/// seconds per real second.
	/// </summary>
	float ZeitMulti = 0.01f;

	void Start ()
	{
		Orch = GameObject.Find ("Orchestrator").GetComponent ("NuajOrchestrator") as NuajOrchestrator;

		PlayerClass ply;
		if (GameObject.Find ("PlayerObject") == null) {
			GameObject player = new GameObject ();
			player.name = "PlayerObject";
			ply = player.AddComponent ("PlayerClass") as PlayerClass;
			ply.initPlayerData (0);

		} else {
			ply = GameObject.Find ("PlayerObject").GetComponent ("PlayerClass") as PlayerClass;
		}

		ply.startWetterSystem ();
	}

	void Update ()
	{
		if (timeReady) {
			UpdateZeit ();
		}

		UpdateWetter ();
	}

	void OnGUI ()
	{
		if (Settings.DebugMode) {
			// TimeOfDay is treated as hours; 13.75 displays as 13:45.
			int stunde = (int)(Orch.TimeOfDay % 24);
			float minfl = Orch.TimeOfDay - (int)Orch.TimeOfDay;
			int minute = Mathf.RoundToInt (minfl * 60);

			dText = "org: " + Orch.TimeOfDay + " ->" + stunde + ":" + minute + " Uhr" + " - ZeitFaktor:" + ZeitMulti.ToString ();
			dText += "\nWetter: " + Orch.m_WeatherTypeTarget + ":" + Orch.m_WeatherBalance;
			dText += "\nWind: " + Orch.WindForce;

			GUI.skin.label.fontSize = 15;
			GUI.Label (new Rect (Screen.width - 250, 0, 250, 400), dText);
		}
	}

	void UpdateKeyboard ()
	{
	}

	void UpdateZeit ()
	{
		Orch.TimeOfDay += Time.deltaTime * ZeitMulti;
		Orch.UpdateTime ();
	}

	void UpdateWetter ()
	{
		float ueberblendProSekunde = 0.02f;

		// The balance rises by 0.02 per second, so a fade takes 50 seconds. In the frame after it
		// reaches 1, the source becomes the target and the fade ends.
		if (Orch.m_WeatherTypeTarget != Orch.m_WeatherTypeSource) {
			if (Orch.m_WeatherBalance == 1) {
				Orch.m_WeatherTypeSource = Orch.m_WeatherTypeTarget;
			} else {
				Orch.m_WeatherBalance += Time.deltaTime * ueberblendProSekunde;

				if (Orch.m_WeatherBalance > 1)
					Orch.m_WeatherBalance = 1;
				Orch.UpdatePreset ();
			}
		}
	}

	void Set_Windst (bool mehr)
	{
        
		// Steps of 0.05, applied only while below 0.5; decreasing stops at 0.
		if (mehr && Orch.WindForce < 0.5f) {
			Orch.WindForce += 0.05f;
		}
		if (!mehr && Orch.WindForce > 0) {
			Orch.WindForce -= 0.05f;
			if (Orch.WindForce < 0)
				Orch.WindForce = 0;
		}


	}

	void Set_Windri (bool mehr)
	{
        
		// Steps of 0.1, kept to about plus or minus 4.
		if (mehr && Orch.WindDirectionAngle < 4f) {
			Orch.WindDirectionAngle += 0.1f;
		}
		if (!mehr && Orch.WindDirectionAngle >= -4f) {
			Orch.WindDirectionAngle -= 0.1f;
		}
	}

	/// <summary>
	/// Restarts the fade from 0. Indices outside 0–9 keep the previous target but still set the
	/// wind speed.
	/// </summary>
	public void Set_Weather (int nr)
	{
		Orch.m_WeatherBalance = 0;

		switch (nr) {
		case 0:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.CLEAR;
			break;
		case 1:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.GLAMOUR;
			break;
		case 2:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.THICK_FOG;
			break;
		case 3:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.VALLEY_MIST;
			break;
		case 4:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.CLOUDY;
			break;
		case 5:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.HIGH_ALTITUDE_CLOUDS;
			break;
		case 6:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.SUMMER_CLOUDS;
			break;
		case 7:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.LIGHT_RAIN;
			break;
		case 8:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.STORM;
			break;
		case 9:
			Orch.m_WeatherTypeTarget = NuajOrchestrator.WEATHER_PRESETS.STORMY;
			break;
		}

		Windturbine.Windspeed (nr);

		Orch.UpdatePreset ();
	}

	public void setStunden (int stunden, int minuten)
	{
		// 14 hours and 30 minutes becomes 14.5.
		float zeit = stunden + (minuten / 60f);

		Orch.TimeOfDay = zeit;

		timeReady = true;
	}

	public void setZeitfaktor (float neuerZeitfaktor)
	{
		// Larger factors slow the clock; a factor of 1.5 gives 0.01.
		ZeitMulti = 0.015f / neuerZeitfaktor;
	}

	void Set_Uhrzeit (bool schneller)
	{
		if (schneller) {
			ZeitMulti += 0.01f;
           
		}
		if (!schneller) {
			ZeitMulti -= 0.01f;
		}
	}

	/// <summary>
	/// Increasing doubles the multiplier while it is below 121, so 1 can reach 128. Decreasing
	/// halves it while it is above 2, with a floor of 1.
	/// </summary>
	void Set_WolkenSpeed (bool schneller)
	{
		if (schneller && Nuaj.NuajTime.ms_TimeMultiplier < 121f) {
			Nuaj.NuajTime.ms_TimeMultiplier *= 2f;
		}
		if (!schneller && Nuaj.NuajTime.ms_TimeMultiplier > 2f) {
			Nuaj.NuajTime.ms_TimeMultiplier /= 2f;
			if (Nuaj.NuajTime.ms_TimeMultiplier < 1) {
				Nuaj.NuajTime.ms_TimeMultiplier = 1;
			}
		}
	}
}
