using UnityEngine;

/// <summary>
/// Handles the aiming sight, the camera move into and out of target mode, ammunition and hits.
/// </summary>
public class ShootingController : MonoBehaviour {
	
	public Texture photoSight;
	public Texture gunSight;
	public Texture ammuTexture;
	public AudioClip[] AClips = new AudioClip[3];
	public float nearDistance = 5.0f;
	public float nearHeight = 3.0f;
	public float nearTargetHeight = 1.5f;
	public float farDistance = 2.5f;
	public float farHeight = 3.0f;
	public float farTargetHeight = 2.0f;
	public float sightSize = 64.0f;
	public float cursorTime = 2.0f;
	public int ammuCount = 5;
	public ThirdPersonControllerLock_C ctrlScript;
	public Transform spine;
	public Camera thirdPersCam;

	private float lerpTime;
	private float mousePositionX, mousePositionY;
	private float sightPosX, sightPosY;
	private Texture sightTexture;
	private bool gunOrPhoto = true;
	private string trefferObjekt = string.Empty;
	private float camDistanceN, camHeightN, camtargetHeightN;
	private bool targetMode;
	private bool munitionLimitiert;
	private int munitionsLimit;
	private AudioSource SoundSource;
	private bool gesperrt, umwegSchuss;

	void Awake()
	{
		SoundSource = (AudioSource)gameObject.AddComponent("AudioSource");
		ctrlScript = GetComponent<ThirdPersonControllerLock_C>();

		// The sight starts centred horizontally with its bottom edge on the screen centre line.
		// For example, 1920x1080 with size 64 gives x 928 and y 476.
		sightPosX = (Screen.width - sightSize) * 0.5f;
		sightPosY = (Screen.height - (sightSize * 2)) * 0.5f;

		// The current camera values become the first lerp target, so the camera holds still until
		// target mode changes.
		camDistanceN = ctrlScript.distance;
		camHeightN = ctrlScript.height;
		camtargetHeightN = ctrlScript.addTargetHeight;
	}

	public void resetShootingController() 
	{
		umwegSchuss = false;
		trefferObjekt = string.Empty;
	}

	public void setSperrStatus(bool neuerSperrstatus) {gesperrt = neuerSperrstatus;}

	public void setMunitionsLimit(int neuesLimit, bool neuerZustand)
	{
		munitionsLimit = neuesLimit;
		// The limit is rounded up to a multiple of 4, then one clip of 4 is loaded. For example,
		// 10/4 is integer 2, giving 12: ammuCount 4, reserve 8, getRestmunition 12.
		if(munitionsLimit%4!=0) 
		{
			munitionsLimit = Mathf.RoundToInt(munitionsLimit/4)*4+4;
		}

		ammuCount = 4;
		munitionsLimit -= 4;
		munitionLimitiert = neuerZustand;
	}

	public int getRestmunition() 
	{
		return ammuCount+munitionsLimit;
	}

	/// <summary>
	/// Matches the tag recorded by the last hit; resetShootingController clears it.
	/// </summary>
	public bool checkTreffer(string pruefName) 
	{
		if(pruefName == trefferObjekt) {return true;}
		return false;
	}

	public void loeseSchussAus() 
	{
		// The queued shot fires in a later Update, once target mode is active and the camera has
		// settled.
		umwegSchuss =true;
	}

	// Update is called once per frame
	void Update()
	{

		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;						// Wurde der Screen angehalten?. Dann wird nichts berechnet

		if(lerpTime < 1.0f)														// Kameraposition aktualisieren.
		{
			// lerpTime grows by 0.5 per second and each step lerps from the current value, so the
			// camera eases in and lands exactly on the target after about 2 seconds.
			lerpTime += Time.deltaTime*0.5f;
			ctrlScript.distance = Mathf.Lerp(ctrlScript.distance, camDistanceN, lerpTime);
			ctrlScript.height = Mathf.Lerp(ctrlScript.height, camHeightN, lerpTime);
			ctrlScript.addTargetHeight = Mathf.Lerp(ctrlScript.addTargetHeight, camtargetHeightN, lerpTime);
		}
		else if(targetMode)														// Im Zielmodus den Cursor im Monitor halten.
                {
													// und Digicam-Zielsystem bedienen

			ctrlScript.follow = false;

			if(Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
			{
				// Mouse y counts bottom-up while the GUI rect counts top-down, so y is flipped and
				// the sight is centred on the cursor.
				sightPosX = Input.mousePosition.x - sightSize * 0.5f;
				sightPosY = (Screen.height - Input.mousePosition.y) - sightSize * 0.5f;
			} 
			else 
			{
				// Keys move the sight at Screen.width/cursorTime pixels per second on both axes,
				// crossing the width in cursorTime seconds.
				sightPosX += Input.GetAxis("Horizontal")*Time.deltaTime*Screen.width/cursorTime;
				sightPosY -= Input.GetAxis("Vertical")*Time.deltaTime*Screen.width/cursorTime;
			}

			// The clamp keeps the whole sight on screen. The turn below maps sight x to 20 degrees
			// at the centre, plus or minus 40 towards the edges; for example, x 1440 of 1920 gives
			// 40.
			sightPosX = Mathf.Clamp(sightPosX, 0.0f, Screen.width - sightSize * 1.0f);
			sightPosY = Mathf.Clamp(sightPosY, 0.0f, Screen.height - sightSize * 1.0f);
												// +X     => nach rechts
			ctrlScript.addRotY(20.0f + (sightPosX-(Screen.width*0.5f))*80.0f/Screen.width);


			if(Input.GetButtonDown("Fire1") || umwegSchuss) 	// Schüsse und Schussgeräusch aktivieren
			{
				umwegSchuss = false;

				// FireGun runs before the sound, so the sound sees the decremented count and stays
				// silent when no shot was fired (below 0). Photo shots use up the same ammunition.
				FireGun();

				SoundSource.volume = 1.0f * BP_Optionen.ELautf;
				if(gunOrPhoto)							// Schussgeräusche abspielen + Reststatus bewachen
				{
					if(ammuCount>=0 && !gesperrt) {SoundSource.PlayOneShot(AClips[1]);};
				}
				else
				{
					if(ammuCount>=0) {SoundSource.PlayOneShot(AClips[0]);}; 
				}
			}
		}
	}

	void LateUpdate()
	{
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;

		if(targetMode && lerpTime >= 1.0f)										// Kameraneigung im Zielmodus: Obwohl Kameraposition nach
		{
			// The sight term moves the amount from +20 at the top edge to about -10 at the bottom,
			// and the spine's current local z is added on top.
			spine.Rotate(0.0f, 0.0f, spine.localEulerAngles.z - (sightPosY*30.0f/Screen.height) + 20.0f);	// hinten ausgewichen wird, muss die Wirbelsäule der Hauptperson
        		}											// im Rotationswinkel angepasst werden, damit die Cursorsicht beibehalten 
	}												// wird.

	void OnGUI()
	{
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;

		if(targetMode && lerpTime >= 1.0f) {	
											// Cursor sichtbar machen
			GUI.DrawTexture(new Rect(sightPosX, sightPosY, sightSize, sightSize), sightTexture, ScaleMode.ScaleToFit);
		}
	}

	/// <summary>
	/// Only the flag is cleared; the camera targets and follow stay unchanged.
	/// </summary>
	public void resetTargetMode() {targetMode = false;}

	public void triggerTargetMode(bool sightOn, bool gun = true)					// Auslagerung der speziellen Kamerabedingungen im Target(Zielmodus)
	{

		// Acts only on a change of state, so per-frame calls do not restart the camera move.
		if(sightOn && !targetMode)
		{
			gunOrPhoto = gun;

			if(gun) {sightTexture = gunSight;}
			else {sightTexture = photoSight;}

			camDistanceN = farDistance;
			camHeightN = farHeight;
			camtargetHeightN = farTargetHeight;
			lerpTime = 0.0f;

			targetMode = true;
		}
		else if(!sightOn && targetMode)
		{
			lerpTime = 0.0f;

			camDistanceN = nearDistance;
			camHeightN = nearHeight;
			camtargetHeightN = nearTargetHeight;

			targetMode = false;
			ctrlScript.follow = true;
		}
	}

	public void FireGun() {
		// The shot that takes the count to 0 is the last of the clip; the next call goes below zero
		// and reloads 4, unless the limited reserve is used up, and then nothing fires any more.
		ammuCount--;

		if(ammuCount < 0) 
		{
			if(!munitionLimitiert)
			{
				ammuCount = 4;
            }
			else if(munitionsLimit != 0)
			{
				ammuCount = 4;
				munitionsLimit-=4;
			}
		}

		if(ammuCount < 0) {return;}
		if(gesperrt) {return;}

		RaycastHit hit;
		// The ray passes through the sight centre, converting the GUI y back to screen y.
		Ray ray = thirdPersCam.ScreenPointToRay(new Vector3(sightPosX+sightSize*0.5f, Screen.height-sightPosY-sightSize*0.5f,1000f));
		Debug.DrawRay(ray.origin, ray.direction*10, Color.red, 5f);
		if(Physics.Raycast(ray, out hit, 10000f))
		{
			if(hit.transform.gameObject.tag == "Animal")
			{
				// The hit is recorded for photo and gun alike; only the gun kills.
				trefferObjekt = "Animal";

				if(gunOrPhoto)
				{
					if(hit.transform.gameObject.GetComponent("AnimalController") != null)			// Richtigen Treffer zwischen dynamischen und statischen Tieren auswerten
					{
						AnimalController tAnimScript = (AnimalController)hit.transform.gameObject.GetComponent("AnimalController");
						tAnimScript.setState(AnimalController.animState.death);
                    }
					else
					{
						// Animal-tagged objects without an AnimalController must carry a
						// StandAnimalController.
						StandAnimalController tStandAnimScript = (StandAnimalController)hit.transform.gameObject.GetComponent("StandAnimalController");
						tStandAnimScript.die();
                    }
				}
			}
		}
	}
}
