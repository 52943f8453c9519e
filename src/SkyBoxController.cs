/*
 * Switches the skybox material on both cameras to match a weather index, shows the weather name in
 * the debug GUI, and sets sunlight intensity by hour. Update watches the public weatherType, so
 * any script or the inspector can change the weather by setting it. Start applies index 0 and
 * makes sure a PlayerObject exists with its weather system started.
 */
using UnityEngine;

public class SkyBoxController : MonoBehaviour {
	
	/// <summary>
	/// Indexed by the weather number; weatherType must stay within the array.
	/// </summary>
	public Material[] skyboxarray = new Material[10];
	public Camera SkyCam;
	public Camera PersonCam;
	public int weatherType;
	public string dText;
	/// <summary>
	/// The index that was last applied, compared against weatherType in Update.
	/// </summary>
	private int weatherTypeActive; 
	public float Lichfaktor;
	public Light sunlight;

	
	// Use this for initialization
	void Start () {
		Set_Weather (0);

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
		// Set_Weather writes weatherType back, so the two fields match afterwards.
		if (weatherType != weatherTypeActive) {
			Set_Weather (weatherType);
		}
		weatherTypeActive = weatherType;
	}

	void OnGUI () {

        // The names follow the order of skyboxarray.
        dText = "\nWetter: ";
        switch (weatherTypeActive)
        {
		    case 0: dText += "Clear"; break;
		    case 1: dText += "Glamour"; break;
		    case 2: dText += "Misty"; break;
		    case 3: dText += "Valley Mist"; break;
		    case 4: dText += "Cloudy"; break;
		    case 5: dText += "High Altitude Clouds"; break;
		    case 6: dText += "Summer Clouds"; break;
		    case 7: dText += "Light Rain"; break;
		    case 8: dText += "Storm"; break;
		    case 9: dText += "Stormy"; break;
        }

		if (Settings.DebugMode) {
		GUI.skin.label.fontSize = 15;
		Rect window = new Rect(Screen.width-250,0,250,400);
		GUI.Label(window,dText);
		}
		
	}
	
	void UpdateKeyboard() {
	}

    public void setMinuten(int minuten)
    {


    }

    /// <summary>
    /// Each hour from 0 to 24 picks a base intensity scaled by Lichfaktor; 15 gives 0.2744176 *
    /// Lichfaktor. Other values leave the intensity unchanged.
    /// </summary>
    public void setStunden(int stunden)
    {
        switch (stunden)
        {
            case 12: sunlight.intensity = 0.2444176f*Lichfaktor; break;
            case 13: sunlight.intensity = 0.2544176f*Lichfaktor; break;
            case 14: sunlight.intensity = 0.2644176f*Lichfaktor; break;
            case 15: sunlight.intensity = 0.2744176f*Lichfaktor; break;
            case 16: sunlight.intensity = 0.2644176f*Lichfaktor; break;
            case 17: sunlight.intensity = 0.1844176f*Lichfaktor; break;
            case 18: sunlight.intensity = 0.014176f*Lichfaktor; break;
            case 19: sunlight.intensity = 0.010417f*Lichfaktor; break;
            case 20: sunlight.intensity = 0.0084176f*Lichfaktor; break;
            case 21: sunlight.intensity = 0.0074176f*Lichfaktor; break;
            case 22: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 23: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 0:
            case 24: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 1: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 2: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 3: sunlight.intensity = 0.0054176f*Lichfaktor; break;
            case 4: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 5: sunlight.intensity = 0.0064176f*Lichfaktor; break;
            case 6: sunlight.intensity = 0.0105417f*Lichfaktor; break;
            case 7: sunlight.intensity = 0.1944176f*Lichfaktor; break;
            case 8: sunlight.intensity = 0.2044176f*Lichfaktor; break;
            case 9: sunlight.intensity = 0.2144176f*Lichfaktor; break;
            case 10: sunlight.intensity = 0.2244176f*Lichfaktor; break;
            case 11: sunlight.intensity = 0.2444176f*Lichfaktor; break;
        }
    }
	public void Set_Weather(int nr)
	{
		// Both cameras must have a Skybox component.
		SkyCam.GetComponent<Skybox>().material = skyboxarray[nr];
		PersonCam.GetComponent<Skybox>().material = skyboxarray[nr];
		weatherType = nr;
		// The same index also sets the wind speed.
		Windturbine.Windspeed (nr);
	}
}
