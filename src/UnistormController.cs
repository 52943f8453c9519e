/*
 * Wraps the UniStorm component on the same object. It pins the weather to a fixed state, keeps the
 * weather system over the camera, and turns fog off every frame. It also maps weather indices to
 * forecaster codes and scales the day length. Start also makes sure a PlayerObject with a
 * PlayerClass exists and starts its weather system.
 */
using UnityEngine;

public class UnistormController : MonoBehaviour {

	public Transform uniCam;
	UniStormWeatherSystem_C uniStormScript;
    public string dText;

    
	// Use this for initialization
	void Start () {
        uniStormScript = transform.GetComponent<UniStormWeatherSystem_C>();
        uniStormScript.staticWeather = true;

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
	
	// Update is called once per frame
	void Update () {
		if (RenderSettings.fog) {
			RenderSettings.fog = false;
		}
		if (uniStormScript != null) {
			// Follows the camera in x and z but keeps the current height.
			uniStormScript.transform.parent.position = new Vector3 (uniCam.position.x, uniStormScript.transform.parent.position.y, uniCam.position.z);
		}
	}
	
	// GUI Funktion
	void OnGUI () {

		dText = uniStormScript.hourCounter + ":" + uniStormScript.minuteCounter + "Uhr - Tageslänge:" + uniStormScript.dayLength;
		dText += "\nWetter: ";
		

		// Forecaster codes from 1 to 13 map to names; other codes show no name.
		switch (uniStormScript.weatherForecaster) {
		case 1: dText += "Foggy"; break;
		case 2: dText += "Light Rain"; break;
		case 3: dText += "Thunder Storm"; break;
		case 4: dText +="Partly Cloudy 1"; break;
		case 5: dText += "Partly Cloudy 2"; break;
		case 6: dText += "Partly Cloudy 3"; break;
		case 7: dText += "Clear 1"; break;
		case 8: dText += "Clear 2"; break;
		case 9: dText += "Cloudy"; break;
		case 10: dText += "Butterflies"; break;
		case 11: dText += "Mostly Cloudy"; break;
		case 12: dText += "Heavy Rain"; break;
		case 13: dText +="Falling Leaves"; break;
		}

		if (Settings.DebugMode) {
		GUI.skin.label.fontSize = 15;
		Rect window = new Rect(Screen.width-250,0,250,400);
		GUI.Label(window,dText);
		}
		

	}
	
	void UpdateKeyboard() {
	}


    public void setStunden(int stunden, int minuten, float neuerZeitfaktor)
    {
		// 0.5 becomes 720.
		float laenge = neuerZeitfaktor * 60 * 24;
		uniStormScript.initUniStorm (stunden, minuten, laenge);
    }
	
	public void Set_Weather(int nr)
	{
		// Indices 2 and 3 both map to code 1. Indices outside 0–9 leave the forecaster unchanged
		// but still set the wind.
		switch (nr) {
		case 0: uniStormScript.weatherForecaster = 8; break;
		case 1: uniStormScript.weatherForecaster = 4; break;
		case 2: uniStormScript.weatherForecaster = 1; break;
		case 3: uniStormScript.weatherForecaster = 1; break;
		case 4: uniStormScript.weatherForecaster = 9; break;
		case 5: uniStormScript.weatherForecaster = 11; break;
		case 6: uniStormScript.weatherForecaster = 6; break;
		case 7: uniStormScript.weatherForecaster = 12; break;
		case 8: uniStormScript.weatherForecaster = 3; break;
		case 9: uniStormScript.weatherForecaster = 2; break;
		}
        
		Windturbine.Windspeed (nr);
	}
	/// <summary>
	/// Halving or doubling is clamped to [10, 3600], so 3600 made slower stays at 3600.
	/// </summary>
	void Set_Uhrzeit (bool schneller) {
		if (schneller) {
			uniStormScript.dayLength /= 2;
           
		} 
		if (!schneller) {
			uniStormScript.dayLength *= 2;
		}
		if (uniStormScript.dayLength <= 10) {
			uniStormScript.dayLength = 10;
		} else if (uniStormScript.dayLength >= 3600) {
			uniStormScript.dayLength = 3600;
		}
	}
}
