/*
 * Drives scenario start-up and the in-game keys for the menu, help and getting in and out of the
 * aircraft. Start resets the static progress value and, 0.1 seconds later, StartSteuerung loads
 * AuslaufTerrain and picks a weather system. It then starts the matching Nuaj or UniStorm scene
 * asynchronously, switches the skybox and cloud components and schedules the terrain2 load. Update
 * polls those loads and raises Startfortschritt through SetzeLadeSchirm, which never lowers it;
 * RadioScript waits on that value. Once it reaches 100, Update also handles keys in
 * TastaturBefehle.
 */
using UnityEngine;

public class SteuerScript : MonoBehaviour {
	
	Vector3 save_pos;
    Quaternion save_rot;

	public KameraSteuerung kameraSteuerung;
	public PilotScript pilotScript;
	public PlaneChanger planeChanger;
	public GameObject GPlane;

	public AsyncOperation AOperation1;
	public AsyncOperation AOperation2;
	public AsyncOperation AOperation3;
	
	// 0 = Nuaj, 1 = Unistorm, 2 = Skybox
	public int Wetter_System;

	// Terrainkonfiguration
	public bool Nuajan = false;
	public bool UnistormAn = false;
	public bool Terrainan = false;
	public bool SkyboxAn = false;
	public bool CloudSystemAn = false;
	
	public static bool Terraingeladen = false;
	bool Nuajgeladen = false;
	
	public MissionController missionController;

	public MenueScript menueScript;
	
	static public int Startfortschritt = 0; //Prozess zum Starten des Szenarios standardmäßig 0 = von vorn 
	
	public HilfeScript hilfeScript;

	static public float Speerzeit = 0;

	[HideInInspector]
	public bool UniStormgeladen = false;

	public bool istAusgestiegen = false;
			
	void Start () {
		Startfortschritt = 0;
		Terraingeladen = false;
		// 9 marks the weather system as not yet chosen; StartSteuerung runs 0.1 seconds later and
		// keeps any other value set meanwhile, for example from the config file.
		Wetter_System = 9;
		
		Invoke ("StartSteuerung",0.1f);
		
	}

	void StartSteuerung () {
		Application.LoadLevelAdditive ("AuslaufTerrain");

		GameObject MenueObject = GameObject.Find ("Main_Menue");
		if (MenueObject != null) {
			menueScript = (MenueScript)MenueObject.GetComponent("MenueScript");
			menueScript.im_Spiel = true;
		}
		
		if (Wetter_System == 9) {
			Wetter_System = WaehleWetterSystem();
		}
			
		GameObject QuelleObjekt = GameObject.Find ("z-FliegerStart");
		save_pos = QuelleObjekt.transform.position;
		save_rot = QuelleObjekt.transform.rotation;
		// A value other than 0, 1 or 2 leaves all three flags as they were.
		switch (Wetter_System) {
		case 0:
			Nuajan = true;
			UnistormAn = false;
			SkyboxAn = false;
			break;
		
		case 1:
			Nuajan = false;
			UnistormAn = true;
			SkyboxAn = false;
			break;
	
		case 2:
			Nuajan = false;
			UnistormAn = false;
			SkyboxAn = true;
			break;
		}

		PlayerClass playerClass;
		if (GameObject.Find ("PlayerObject") == null) {
			GameObject player = new GameObject();
			player.name = "PlayerObject";
			playerClass = (PlayerClass) player.AddComponent("PlayerClass");
			playerClass.initPlayerData(0);
		} else {
			playerClass = (PlayerClass) GameObject.Find ("PlayerObject").GetComponent("PlayerClass");
		}
		playerClass.initWetterSystem (Wetter_System);
		
		if (Nuajan && !UnistormAn) {
			CloudSystemAn = false;
			LoadNuajLevel ();
		}

		if (UnistormAn && !Nuajan) {
			LoadUniStormLevel();
		}

		if (SkyboxAn) {
			kameraSteuerung.SkyCam.GetComponent<Skybox>().enabled = true;
			kameraSteuerung.PersonCam.GetComponent<Skybox>().enabled = true;
			gameObject.GetComponent<SkyBoxController>().enabled = true;
		} else {
			kameraSteuerung.SkyCam.GetComponent<Skybox>().enabled = false;
			kameraSteuerung.PersonCam.GetComponent<Skybox>().enabled = false;
			gameObject.GetComponent<SkyBoxController>().enabled = false;
		}

		if (CloudSystemAn) {
			transform.GetComponent<cloudController>().enabled = true;
		} else {
			transform.GetComponent<cloudController>().enabled = false;
		}

				
		if (Terrainan) {
			Invoke ("LadeLevel", 0.1f);
		}
	}

	void LoadUniStormLevel () {
		AOperation3 = Application.LoadLevelAdditiveAsync("uniStormLevel"); 
	}

	void LoadNuajLevel () {
		AOperation1 = Application.LoadLevelAdditiveAsync ("NuajLevel");
	}

	void LadeLevel () {
		AOperation2 = Application.LoadLevelAdditiveAsync ("terrain2");
	}
	
		

	void Update () {
		if (Startfortschritt < 100) {

		} else {
			TastaturBefehle ();
		}

		// Terrain completion jumps progress straight to 70 and hides GPlane; since SetzeLadeSchirm
		// never lowers the value, a later weather stage at 10 then changes nothing.
		if (Terraingeladen == false && Terrainan &&( AOperation2 != null) && AOperation2.isDone) {
			GPlane.SetActive(false);
			Terraingeladen = true;
			SetzeLadeSchirm(70);
		}

		if (Nuajgeladen == false && Nuajan && (AOperation1 != null) && AOperation1.isDone) {
			Nuajgeladen = true;
			KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.Nuaj_FlugCam;
			SetzeLadeSchirm (10);
		}

		if (UniStormgeladen == false && UnistormAn && (AOperation3 != null) && AOperation3.isDone) {
			UniStormgeladen=true;
			KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.UniStorm_FlugCam;
			GameObject.Find ("Directional light").SetActive(false);
			SetzeLadeSchirm(10);
		}

		// With the skybox there is no Nuaj or UniStorm scene to wait for, so the weather stage
		// counts as done once StartSteuerung has chosen it.
		if (SkyboxAn) {
			SetzeLadeSchirm (10);
		}

		// Stage 10 starts the timed steps: 20 now, 30 after 0.2 seconds, then 40, 50, 60 and 70
		// every 0.4 seconds, where SetzeWeiter stops. If the terrain reaches 70 first, progress
		// never equals 10 and this step is skipped.
		if (Startfortschritt == 10) {
			Startfortschritt = 20;
			Invoke ("SetzeWeiter",0.2f);
		}

	}


	/// <summary>
	/// Raises Startfortschritt to Wert but never lowers it: with progress at 30, a call with 10
	/// does nothing and one with 70 sets 70.
	/// </summary>
	static public void SetzeLadeSchirm (int Wert) {
		if (Startfortschritt <= Wert) {
			Startfortschritt = Wert;
		}
	}

	void SetzeWeiter () {
		if (Startfortschritt < 70) {
		SetzeLadeSchirm (Startfortschritt + 10);
		Invoke ("SetzeWeiter", 0.4f);
		}
	}

	void TastaturBefehle() {
		// The menu key is ignored while a mission choice is pending or help is shown; pausing puts
		// the menu on screen 0, resuming on screen 99.
		if (missionController.mussWaehlen == false && Input.GetButtonDown ("menu") && hilfeScript.sichtbar == false) {

			if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused) {
				GameStateClass.resumeGame();
				if (menueScript != null) {
					menueScript.im_Spiel = true;
					menueScript.Schirm = 99;
				}
			} else {
				GameStateClass.pauseGame();
				if (menueScript != null) {
					menueScript.im_Spiel = true;
					menueScript.Schirm = 0;
					menueScript.SetClasses (planeChanger.playerClass, missionController);
				}
			}
		
		}

		if ((Time.realtimeSinceStartup > Speerzeit) &&
			(GameStateClass.getGameState() != GameStateClass.Gamestate.paused) && Input.GetButtonDown ("Action")) {
			EinAussteigen();
		} 


		if (Input.GetButtonDown ("help")) {
			// Help only opens when there is no menu or the menu is on screen 99.
			if (menueScript != null && menueScript.Schirm != 99) {
				return;
			}
			if (GameStateClass.getGameState() != GameStateClass.Gamestate.paused) {
				GameStateClass.pauseGame();
				hilfeScript.HilfeKlick(true);
			} else {
				GameStateClass.resumeGame();
				hilfeScript.HilfeKlick(false);
			}

		}
	}
	
	public void FlugzeugWechsel() {
		WechselFlugzeug (false);
	}

	/// <summary>
	/// Sets the aircraft's controls and the active camera for where the pilot is. Inside the
	/// aircraft the controls are on unless fuerHangar is true; outside they are off. Nuaj cameras
	/// win over UniStorm ones, each needs its scene loaded, and otherwise the plain camera is used.
	/// </summary>
	public void WechselFlugzeug(bool fuerHangar = false) {
		
		if (pilotScript.istImFlieger()) {
			if (fuerHangar == false){
				planeChanger.aktflugzeug.AircraftEnabled = true; planeChanger.aktflugzeug.EnableControl(true); 
			}
			else{
				planeChanger.aktflugzeug.AircraftEnabled = false; planeChanger.aktflugzeug.EnableControl(false); 
			}
			
			if (Nuajgeladen && Nuajan) {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.Nuaj_FlugCam;
			} else if (UnistormAn && UniStormgeladen) {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.UniStorm_FlugCam;
			} else {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.FlugCam;
			}
			
		} else {
			planeChanger.aktflugzeug.AircraftEnabled = false; planeChanger.aktflugzeug.EnableControl(false); 
			if (Nuajgeladen && Nuajan)  {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.Nuaj_PersonCam;
			} else if (UnistormAn && UniStormgeladen) {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.UniStorm_PersonCam;
			} else {
				KameraSteuerung.aktiveCam = (int)KameraSteuerung.AKTIVE_CAM.PersonCam;
			}
		}

	}

	public void EinAussteigen () {
		// Getting in or out is refused while the aircraft moves faster than 1 knot.
		if (planeChanger.aktflugzeug.GetAirspeedKnots () > 1) {
			return;
		}
		// The cockpit area is closed and the CockpitAus renderers shown on every call that passes
		// the speed check, even when the hangar check below then returns.
		if (planeChanger.aktflugzeug.flugzeugHeadClass.CockpitBereich.activeSelf) {
			planeChanger.aktflugzeug.flugzeugHeadClass.CockpitBereich.SetActive(false); 
			for (int i = 0; i < planeChanger.aktflugzeug.flugzeugHeadClass.CockpitAus.Length; i++) {
				planeChanger.aktflugzeug.flugzeugHeadClass.CockpitAus[i].renderer.enabled = true;  
				}
		}
		if (pilotScript.istImHangar ()) {
			return;
		}

		if (istAusgestiegen && !pilotScript.istImHangar()) {
			// Getting back in also needs einsteigCheck to pass.
			if (pilotScript.einsteigCheck(false) == false) {
				return;
			}
		}
	
		
		pilotScript.PilotPunkt = planeChanger.aktflugzeug.PilotPunkt;
		// The toggled flag decides the rigidbody: kinematic, so not moved by physics, while the
		// pilot is out.
		istAusgestiegen = !istAusgestiegen;
		if (!istAusgestiegen){
			planeChanger.aktflugzeug.rigidbody.isKinematic = false;
		}else{
			planeChanger.aktflugzeug.rigidbody.isKinematic = true;
		}
		pilotScript.EinAussteigen();
		

		// Runs last, so the camera and controls are chosen from the state after the change.
		WechselFlugzeug (false);
		
	}
	
	public void missionsEinsteigen () {
		if (pilotScript.istImHangar ()) {
			return;
		}
		
		
		pilotScript.PilotPunkt = planeChanger.aktflugzeug.PilotPunkt;
		istAusgestiegen = !istAusgestiegen;
		if (!istAusgestiegen){
			planeChanger.aktflugzeug.rigidbody.isKinematic = false;
			}else{
			planeChanger.aktflugzeug.rigidbody.isKinematic = true;
		}
		pilotScript.missionsEinsteigen();
		
		
		WechselFlugzeug (false);
		
	}

	/// <summary>
	/// Restores the spawn point's position and rotation saved by StartSteuerung, so that must have
	/// run first.
	/// </summary>
	void Reset_Scene() {
		GameObject Quelle = GameObject.Find ("z-FliegerStart");
		Quelle.transform.position = save_pos;
		Quelle.transform.rotation = save_rot;
	}

	int WaehleWetterSystem () {
		// Maps the quality level to a weather system: Fast and Fastest give 2; Simple, Good and
		// Beautiful give 1; Fantastic and any other level give 0.
		if (QualitySettings.currentLevel == QualityLevel.Fast || QualitySettings.currentLevel == QualityLevel.Fastest) { 
			return 2;
		} else if (QualitySettings.currentLevel == QualityLevel.Simple || QualitySettings.currentLevel == QualityLevel.Good || QualitySettings.currentLevel == QualityLevel.Beautiful) {
			return 1;
		} else if (QualitySettings.currentLevel == QualityLevel.Fantastic) {
			return 0;
		} else {
			return 0;
		}
	}

}
