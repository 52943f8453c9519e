/*
 * Runs one mission's flow: setters called during setup store the start and landing runways, the
 * plane and its engines, the target, walking-target and waypoint objects, and initStateMachine
 * then checks them, pulls the sibling timer, conditions, GUI and controller components, sets the
 * waypoint count from the start runway, parks the plane and marks the machine active. Protected
 * helpers measure the distance to currentZielObject, advance the flight timer, fire in-flight
 * events taken from the mission conditions, and switch arrows and map markers so that only the
 * current target shows. rueckflug swaps the two runways through the umparken coroutine and
 * reverses the waypoint order for a return leg. Success and failure are kept as flags that
 * missionAbgeschlossen, pruefeErfolg and missionAbgebrochen set and that callers poll through
 * istGescheitert and warErfolgreich.
 */
using UnityEngine;
using System.Collections;

public class MissionStateMachine : MonoBehaviour
{
	#region Member

	/// <summary>
	/// Reset to normal on every initStateMachine and handed out by getAbbruchgrund.
	/// </summary>
	protected BuschEnums.Abbruchgrund abbruchGrund = BuschEnums.Abbruchgrund.normal;
	protected GameObject startPunkt = null;
	protected GameObject zielPunkt = null;
	protected GameObject laufzielPunkt = null;
	protected GameObject flugzeugZielPunkt = null;
	/// <summary>
	/// The one target whose arrow is shown and to which zielDistance is measured; it is compared by
	/// reference with the waypoints, zielPunkt, laufzielPunkt, flugzeugZielPunkt and the drop-zone
	/// object.
	/// </summary>
	protected GameObject currentZielObject = null;
	/// <summary>
	/// Set to 0 by initStateMachine and read through getCurrentState; nothing in this class moves
	/// it on.
	/// </summary>
	protected int currentState = 0;
	protected bool finished = false;
	protected bool active = false;
	protected GameObject flugzeugDummy;
	protected GameObject zielDummy;
	protected GameObject laufzielDummy;
	protected bool hatTimer = false;
	/// <summary>
	/// Scale for the arrow markers: distances are divided by it, so it must be non-zero once
	/// markers are updated.
	/// </summary>
	protected float maxZielAbstand = 0;
	protected float zielDistance = 0;
	protected float maxLaufZielAbstand = 0;
	protected float laufzielDistance = 0;
	protected string missionsHinweis = "";
	/// <summary>
	/// Nine fixed slots, filled by addZwischenziel at index pos; updateSize and the rueckflug swaps
	/// read slots by index, so every slot they touch must already hold an object.
	/// </summary>
	protected GameObject[] zwischenziele = new GameObject[9];
	protected float[] zwischenzielAbstand = new float[9];
	/// <summary>
	/// Threshold for checkMaxDistance and checkMaxLaufDistance, taken from zwischenzielAbstand[0]
	/// in setZwischenzielCount and rueckflug.
	/// </summary>
	protected float currentMaxDistance = 0;
	protected Aircraft currentPlane;
	protected int engineCount = 0;
	protected FlightTimer flightTimer;
	protected CountDownTimer countDownTimer;
	protected LandebahnClass startbahn = null;
	protected LandebahnClass landebahn = null;
	protected float missionsZeit = 0;
	protected bool neustartErforderlich = false;
	protected bool ausgestiegenStatus = false;
	protected MissionsBedingungen missionsBedingungen = null;
	/// <summary>
	/// Stays -1 until setAbwurfzonenCounter stores a waypoint index.
	/// </summary>
	protected int abwurfzoneAnZwischenziel = -1;
	protected GameObject pilotModell = null;
	protected MissionsGUI missionsGUI;
	protected bool wartetAufErfolg = false;
	/// <summary>
	/// Absolute deadline in Time.time seconds, written by missionAbgeschlossen and read by
	/// pruefeErfolg.
	/// </summary>
	protected float erfolgsCountDown = 0;
	protected bool erfolgreich = false;
	protected bool gescheitert = false;
	protected bool mitCountdown = false;
	protected AbwurfzonenClass abwurfzone = null;
	protected bool inDerAbwurfzone = false;
	/// <summary>
	/// Cleared by the first setPlane call and never set again here.
	/// </summary>
	protected bool erstStart = true;
	protected BuschEnums.Interaktionsziel interaktionsZiel = BuschEnums.Interaktionsziel.landen;
	protected IndikatorClass indikator = null;
	/// <summary>
	/// When true, setZwischenzielCount leaves every waypoint map marker hidden; setStartObject
	/// clears it for each new mission.
	/// </summary>
	protected bool ohneZwischenpunkte = false;
	protected string pruefStringName;
	protected GameObject laufzielMover = null;
	/// <summary>
	/// Number of waypoints in use; setZwischenzielCount and rueckflug handle only 3, 5, 7 or 9.
	/// </summary>
	protected int zwischenzielCounter = 0;
	protected int currentZwischenziel = 0;
	/// <summary>
	/// Two slots; the second stays null for single-engine planes (see setEngines).
	/// </summary>
	protected Engine[] engines = new Engine[2];
	protected CrashMelder crashmelder = null;
	protected MissionController missionsController;
	protected int landebahnNummer = 0;
	protected SteuerScript tempSteuerscript = null;
	protected PlaneChanger tempPlanechanger = null;
	protected ShootingController sightScript;
	protected bool fotoGunReset = false;
	/// <summary>
	/// When set, einparken does not call missionsEinsteigen, so a pilot who is out of the plane
	/// stays outside after parking.
	/// </summary>
	bool hangarSchutz = false;
	/// <summary>
	/// False while umparken runs and set true only at the end of the rueckflug callback, so callers
	/// can wait on it.
	/// </summary>
	protected bool rueckflugBereit = false;
	/// <summary>
	/// Arrow components below are fetched on first use and then kept for the life of this
	/// component.
	/// </summary>
	private LaufZielPfeilClass laufzielPfeil = null;
	private LaufZielPfeilClass flugzeugLaufzielPfeil = null;
	private ZielPfeilClass abwurfLaufzielPfeil = null;
	#endregion
	

	#region Interface

	public void setMissionsBedingungen(MissionsBedingungen neueBedingungen)
	{
		missionsBedingungen = neueBedingungen;
	}

	public void setCrashmelder(CrashMelder neuerCrashmelder)
	{
		crashmelder = neuerCrashmelder;
	}

	/// <summary>
	/// Each mission's setup begins here. The machine may be the last mission's of its type, so
	/// what that one's setup switched on is cleared before this one's sets it again.
	/// </summary>
	public void setStartObject(GameObject neuesStartobject)
	{
		startPunkt = neuesStartobject;
		ohneZwischenpunkte = false;
		hangarSchutz = false;
	}

	public void setStartbahn(LandebahnClass neueStartbahn)
	{
		startbahn = neueStartbahn;
	}

	public void setFlugzeugLaufziel(GameObject neuesLaufziel)
	{
		flugzeugZielPunkt = neuesLaufziel;
	}

	protected void resetFotoGun()
	{
		if (pilotModell != null)
		{
			// ac is used without a null check further down, so the pilot model needs an
			// ActionController whenever an AnimController is present.
			ActionController ac = ((ActionController)pilotModell.GetComponent("ActionController"));
			if (sightScript == null)
			{
				sightScript = ((ShootingController)pilotModell.GetComponent("ShootingController"));
			}

			AnimController animscript = ((AnimController)pilotModell.GetComponent("AnimController"));
			// The reset runs only when an AnimController exists; without it nothing changes and
			// fotoGunReset stays as it was.
			if (animscript != null)
			{
				sightScript.resetShootingController();
				animscript.setSperrStatus(true);
				sightScript.setSperrStatus(true);
				sightScript.resetTargetMode();
				sightScript.ctrlScript.follow = true;
				animscript.gunUse = false;
				animscript.photoUse = false;
				ac.setAction(0);
				animscript.gadget = AnimController.gadgetType.nothing;
				fotoGunReset = true;

				// Stops any pending Invoke or InvokeRepeating of this method on this behaviour, so
				// a repeated schedule ends after the first successful reset.
				CancelInvoke("resetFotoGun");
			}

		}
		else
		{
			// With no pilot cached the call only looks the pilot up; a later call performs the
			// reset.
			getPilot();
		}
	}

	public void setLandebahn(LandebahnClass neueLandebahn, int laufzielWahl, int zwischenzielWahl)
	{
		// startbahn must already be set, because it is used below when the landing runway has
		// waypoints.
		landebahn = neueLandebahn;

		landebahnNummer = landebahn.nummer;

		// The mover is found by name once and cached for later missions.
		if (laufzielMover == null)
		{
			laufzielMover = GameObject.Find("LaufzielMover");
		}
		// The mover is placed at entry 0 before the switch, so an invalid choice or an empty
		// chosen slot leaves it there; this unconditional placement requires entry 0 to exist.
		// Example: laufzielWahl 1 with an empty slot 1 logs and keeps the entry-0 position.
		laufzielMover.transform.position = landebahn.laufPositionen[0].position;

		if (landebahn.hatZwischenpunkte)
		{
			// The waypoint layout is requested from the start runway, with the landing runway's
			// number, not from the landing runway.
			startbahn.setLandePositions(zwischenzielWahl, landebahn.nummer);
		}
		switch (laufzielWahl)
		{
			case 0:
				if (landebahn.laufPositionen[0] != null)
				{
					laufzielMover.transform.position = landebahn.laufPositionen[0].position;
				}
				else
				{
					Debug.Log("Gewuenschtes Laufziel 0 nicht vorhanden!");
				}
				break;
			case 1:
				if (landebahn.laufPositionen[1] != null)
				{
					laufzielMover.transform.position = landebahn.laufPositionen[1].position;
				}
				else
				{
					Debug.Log("Gewuenschtes Laufziel 1 nicht vorhanden!");
				}
				break;
			case 2:
				if (landebahn.laufPositionen[2] != null)
				{
					laufzielMover.transform.position = landebahn.laufPositionen[2].position;
				}
				else
				{
					Debug.Log("Gewuenschtes Laufziel 2 nicht vorhanden!");
				}
				break;
			default:
				Debug.Log("Ungueltiger Wert gewaehlt - setzt Standardbahn");
				break;
		}
	}

	public void zwischenZieleDeaktivieren()
	{
		ohneZwischenpunkte = true;
	}

	/// <summary>
	/// indikator is assigned only in initStateMachine, so this must run after it.
	/// </summary>
	public void initIndikator(int neuerStartwert, int neuerMaxWert, int neuerSchrittwert, bool istFeuerIndikator)
	{
		indikator.initIndikator(neuerStartwert, neuerMaxWert, neuerSchrittwert, istFeuerIndikator);
	}



	/// <summary>
	/// Stores which waypoint carries the drop zone and moves the walking arrow's drop-zone object
	/// to that waypoint's position; laufzielPunkt and the slot at neueAbwurfposition must already
	/// be set.
	/// </summary>
	public void setAbwurfzonenCounter(int neueAbwurfposition)
	{
		abwurfzoneAnZwischenziel = neueAbwurfposition;
		if (laufzielPfeil == null)
		{
			laufzielPfeil = ((LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass"));
		}
		laufzielPfeil.abwurfzone.transform.position = zwischenziele[neueAbwurfposition].transform.position;
	}

	protected void checkAbwurfzone()
	{
		// inDerAbwurfzone keeps the result of the drop-zone component's own check until the next
		// call.
		inDerAbwurfzone = abwurfzone.checkAbwurfzone();
	}

	/// <summary>
	/// Also replaces flugzeugDummy, so distance checks follow the new plane immediately;
	/// initStateMachine sets it again from currentPlane.
	/// </summary>
	public void setPlane(Aircraft playerAircraft)
	{
		if (erstStart)
		{
			erstStart = false;
		}
		currentPlane = playerAircraft;
		flugzeugDummy = playerAircraft.gameObject;
	}
	public bool istGescheitert()
	{
		return gescheitert;
	}

	public bool warErfolgreich()
	{
		return erfolgreich;
	}

	public void showMessage(string message, float dauer = 3.5f)
	{
		missionsGUI.showMessage(message, dauer);
	}

	protected void showDauerMessage(string message)
	{
		missionsGUI.showDauerMessage(message);
	}

	protected void hideDauerMessage()
	{
		missionsGUI.hideDauerMessage();
	}

	/// <summary>
	/// A wait of exactly 0 marks success at once; any other value starts a delay. Example: at
	/// Time.time 100 with wartezeit 5 the deadline is 105, and the first pruefeErfolg after that
	/// reports success.
	/// </summary>
	public void missionAbgeschlossen(float wartezeit)
	{
		if (wartezeit == 0)
		{
			gescheitert = false;
			wartetAufErfolg = false;
			erfolgreich = true;
		}
		else
		{
			erfolgsCountDown = Time.time + wartezeit;
			wartetAufErfolg = true;
			erfolgreich = false;
			gescheitert = false;
		}
	}
	protected void pruefeErfolg()
	{
		// Only the deadline is tested, not wartetAufErfolg, so callers check that flag first; with
		// the initial deadline of 0 any call marks success.
		if (Time.time > erfolgsCountDown)
		{
			erfolgreich = true;
			gescheitert = false;
			wartetAufErfolg = false;
		}
	}

	/// <summary>
	/// Failure clears a pending delayed success, so a later pruefeErfolg cannot be reached through
	/// wartetAufErfolg.
	/// </summary>
	public void missionAbgebrochen()
	{
		gescheitert = true;
		wartetAufErfolg = false;
		erfolgreich = false;
	}

	public void istAusgestiegen()
	{
		// This flag is read by rueckflug, which puts the pilot back in, and by
		// checkZwischenpfeilSichtbarkeit, which hides arrows while the pilot is out of the plane.
		ausgestiegenStatus = true;
	}

	public void istEingestiegen()
	{
		ausgestiegenStatus = false;
	}

	/// <summary>
	/// Puts the plane on the start runway's positioning object, leaves target mode on the pilot's
	/// shooting controller, puts the pilot back in unless this is a restart or hangarSchutz is set,
	/// and stops the plane.
	/// </summary>
	void einparken(bool neustart)
	{
		currentPlane.transform.position = startbahn.flugzeugPositionator.transform.position;
		// The rotation is rebuilt from its Euler angles, so the plane takes the positioning
		// object's orientation.
		currentPlane.transform.rotation = Quaternion.Euler(startbahn.flugzeugPositionator.transform.rotation.eulerAngles);
		if (tempSteuerscript == null)
		{
			// The control script is looked up on the "_MAIN" object once and cached.
			tempSteuerscript = ((SteuerScript)GameObject.Find("_MAIN").GetComponent("SteuerScript"));
		}
		if (pilotModell != null)
		{
			if (sightScript == null)
			{
				sightScript = ((ShootingController)pilotModell.GetComponent("ShootingController"));
			}

			sightScript.triggerTargetMode(false, true);
		}

		if (!neustart)
		{
			// Re-entry happens only on a normal start while the control script reports the pilot
			// outside; with neustart true the pilot's state is left alone.
			if (tempSteuerscript.istAusgestiegen)
			{
				if (!hangarSchutz)
				{
					tempSteuerscript.missionsEinsteigen();
				}
			}
		}
		flugzeugStoppen();
	}

	/// <summary>
	/// Stops the plane through the three reset calls on the PlaneChanger found on "startbahn_O",
	/// which is cached after the first lookup.
	/// </summary>
	protected void flugzeugStoppen()
	{
		if (tempPlanechanger == null)
		{
			tempPlanechanger = ((PlaneChanger)GameObject.Find("startbahn_O").GetComponent("PlaneChanger"));
		}
		tempPlanechanger.resetEngines();
		tempPlanechanger.resetWings();
		tempPlanechanger.resetRigid();
	}

	public void setHangarschutz()
	{
		hangarSchutz = true;
	}

	protected IEnumerator umparken(System.Action onComplete)
	{
		// The runway swap happens at once, but onComplete runs 0.2 seconds later; in between
		// rueckflugBereit stays false and the old landing runway is already the start runway.
		rueckflugBereit = false;
		LandebahnClass tempLandebahn = startbahn;
		startbahn = landebahn;
		landebahn = tempLandebahn;
		flugzeugStoppen();
		yield return new WaitForSeconds(0.2f);
		onComplete();
	}

	/// <summary>
	/// planeEngines must hold at least two entries when newEnginecount is above 1; otherwise the
	/// second slot is left empty.
	/// </summary>
	public void setEngines(Engine[] planeEngines, int newEnginecount)
	{
		// Entry 0 is always read, so planeEngines must hold at least one engine.
		engines[0] = planeEngines[0];
		engineCount = newEnginecount;
		engines[1] = engineCount > 1 ? planeEngines[1] : null;
	}

	public void setCountdown(bool neueCountdownEinstellung)
	{
		mitCountdown = neueCountdownEinstellung;
	}

	public bool hatCountdown()
	{
		return mitCountdown;
	}

	public void setZielObject(GameObject neuesZielobject, float newMaxZielAbstand)
	{
		// Both the target and the "MissionsZiel" dummy are moved to 20 units above the landing
		// runway, so the target's own position is overridden; landebahn must be set first.
		zielDummy = GameObject.Find("MissionsZiel");
		zielPunkt = neuesZielobject;
		zielDummy.transform.position = zielPunkt.transform.position;
		zielDummy.transform.parent = zielPunkt.transform;

		Vector3 zielpos = landebahn.transform.position;
		zielpos.y += 20;
		zielDummy.transform.position = zielpos;
		zielPunkt.transform.position = zielpos;

		// newMaxZielAbstand becomes the divisor for arrow marker sizes and the landing radius used
		// in checkLandemeldung.
		maxZielAbstand = newMaxZielAbstand;
		currentZielObject = zielPunkt;
	}

	public void setLaufzielObject(GameObject neuesLaufzielObject, float neuerMaxLaufzielAbstand)
	{
		// Finds the same-named dummy as setZielObject and parents it under zielPunkt, so
		// setZielObject must have run before this.
		laufzielDummy = GameObject.Find("MissionsZiel");
		laufzielPunkt = neuesLaufzielObject;
		laufzielDummy.transform.position = zielPunkt.transform.position;
		laufzielDummy.transform.parent = zielPunkt.transform;
		maxLaufZielAbstand = neuerMaxLaufzielAbstand;
	}

	/// <summary>
	/// Strict comparison in knots. Example: target 60 with tolerance 5 accepts 64.9 but not 65 or
	/// 55.
	/// </summary>
	protected bool checkPlaneSpeed(float zielSpeed, float toleranz)
	{
		if (Mathf.Abs(zielSpeed - currentPlane.GetAirspeedKnots()) < toleranz)
		{
			return true;
		}
		return false;
	}

	public IndikatorClass getIndikator()
	{
		return indikator;
	}

	public BuschEnums.Abbruchgrund getAbbruchgrund()
	{
		return abbruchGrund;
	}



	public virtual void initStateMachine()
	{
		// These checks only log; execution continues, and later lines dereference landebahn,
		// startbahn and currentPlane.
		if (startPunkt == null)
		{
			Debug.Log("Startpunkt setzen!");
		}
		if (zielPunkt == null)
		{
			Debug.Log("Zielpunkt setzen!");
		}
		if (currentPlane == null)
		{
			Debug.Log("Flugzeug setzen!");
		}
		if (engines[0] == null)
		{
			Debug.Log("Ersten Motor setzen!");
		}
		if (engineCount == 2)
		{
			if (engines[1] == null)
			{
				Debug.Log("Zweiten Motor setzen!");
			}
		}
		rueckflugBereit = false;
		abbruchGrund = BuschEnums.Abbruchgrund.normal;
		// The conditions object given through setMissionsBedingungen is initialised here and is
		// then replaced by the component on this GameObject, so a non-null one must have been set
		// before this call.
		missionsBedingungen.initBedingungen();
		erfolgreich = false;
		wartetAufErfolg = false;
		gescheitert = false;
		flightTimer = ((FlightTimer)gameObject.GetComponent("FlightTimer"));
		countDownTimer = ((CountDownTimer)gameObject.GetComponent("CountDownTimer"));
		missionsBedingungen = (MissionsBedingungen)gameObject.GetComponent("MissionsBedingungen");
		missionsGUI = (MissionsGUI)gameObject.GetComponent("MissionsGUI");
		missionsController = (MissionController)gameObject.GetComponent("MissionController");
		// landebahn and its positioning object must be set before init, because the controller
		// receives that object as the landing point.
		missionsController.setLandepunkt(landebahn.flugzeugPositionator);
		indikator = ((IndikatorClass)GameObject.Find("IndikatorObjekt").GetComponent("IndikatorClass"));
		flugzeugDummy = currentPlane.gameObject;
		flightTimer.initTimer();
		countDownTimer.initTimer();
		// setZwischenzielCount must come before checkZwischenpfeile, since it sets
		// zwischenzielCounter and makes waypoint 0 the current target that the arrows follow.
		setZwischenzielCount(startbahn.getAnzahlLandehelfer());
		checkZwischenpfeile();
		// Parking runs after the timers are initialised and always as a normal start, so a pilot
		// who is outside is put back in unless hangarSchutz is set.
		einparken(false);
		missionsGUI.resetMessages();
		// active is set last, once every reference above has been filled.
		currentState = 0;
		finished = false;
		active = true;
	}

	public void getPilot()
	{
		pilotModell = GameObject.Find("Model_Pilot");
	}

	/// <summary>
	/// Withdraws five of the in-flight events through the PlaneChanger; ueberlast and motorschaden
	/// are not among them.
	/// </summary>
	public void resetStatemachine()
	{
		if (tempPlanechanger == null)
		{
			tempPlanechanger = ((PlaneChanger)GameObject.Find("startbahn_O").GetComponent("PlaneChanger"));
		}
		tempPlanechanger.eventZuruecknehmen(BuschEnums.Ereignisse.feuer, true);
		tempPlanechanger.eventZuruecknehmen(BuschEnums.Ereignisse.lastverschiebung, true);
		tempPlanechanger.eventZuruecknehmen(BuschEnums.Ereignisse.leistungsabfall, true);
		tempPlanechanger.eventZuruecknehmen(BuschEnums.Ereignisse.luftloch, true);
		tempPlanechanger.eventZuruecknehmen(BuschEnums.Ereignisse.ruderschaden, true);
	}
	#endregion

	#region Core
	/// <summary>
	/// Hides all nine "Landehelfer_" objects with their arrows and map markers, the drop-zone arrow
	/// if one exists, and the map markers of the walking target and the final target; each helper
	/// object must be in the scene.
	/// </summary>
	protected void disablePfeile(bool laufziele)
	{
		ZielPfeilClass zielPfeil;
		mapIndikator minf;

		GameObject go;

		for (int i = 0; i < 9; i++)
		{
			go = GameObject.Find("Landehelfer_" + i);
			zielPfeil = ((ZielPfeilClass)go.GetComponent("ZielPfeilClass"));
			go.renderer.enabled = false;
			zielPfeil.enabled = false;
			zielPfeil.gameObject.renderer.enabled = false;
			zielPfeil.zielPfeil.gameObject.renderer.enabled = false;
			zielPfeil.zielPfeil.enabled = false;
			minf = ((mapIndikator)go.GetComponent("mapIndikator"));
			minf.showOnMap = false;
		}
		// The drop zone is optional; it is searched by name and cached once found.
		if (abwurfzone == null)
		{
			if (GameObject.Find("Abwurfzonenobjekt") != null)
			{
				abwurfzone = ((AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass"));
			}
		}
		if (abwurfzone != null)
		{
			go = abwurfzone.gameObject;
			zielPfeil = ((ZielPfeilClass)go.GetComponent("ZielPfeilClass"));
			go.renderer.enabled = false;
			zielPfeil.enabled = false;
			zielPfeil.gameObject.renderer.enabled = false;
			zielPfeil.zielPfeil.switchRenderState(false);
			zielPfeil.zielPfeil.enabled = false;
		}
		minf = ((mapIndikator)laufzielPunkt.GetComponent("mapIndikator"));
		minf.showOnMap = false;

		minf = ((mapIndikator)zielPunkt.GetComponent("mapIndikator"));
		minf.showOnMap = false;
	}
	/// <summary>
	/// Order matters: the distance is measured first, then the timer advances and arrow visibility
	/// is set, and only then are the conditions asked for an event at the new flight time.
	/// </summary>
	protected void updateStats()
	{
		if (tempPlanechanger == null)
		{
			tempPlanechanger = ((PlaneChanger)GameObject.Find("startbahn_O").GetComponent("PlaneChanger"));
		}
		calculateDistance();
		flightTimer.updateTimer();
		checkZwischenpfeilSichtbarkeit();
		// At most one event is applied per call; its arguments are passed to the PlaneChanger as
		// given.
		BuschEnums.Ereignisse ereignis = missionsBedingungen.checkEvent(flightTimer.getTime());
		switch (ereignis)
		{
			case BuschEnums.Ereignisse.ruhigerflug:
				break;
			case BuschEnums.Ereignisse.leistungsabfall:
				tempPlanechanger.leistungsAbfall(10, 60);
				break;
			case BuschEnums.Ereignisse.feuer:
				tempPlanechanger.feuer(10, 60);
				break;
			case BuschEnums.Ereignisse.lastverschiebung:
				tempPlanechanger.ladungVeschoben(3, 7);
				break;
			case BuschEnums.Ereignisse.luftloch:
				tempPlanechanger.luftloch(1, 5);
				break;
			case BuschEnums.Ereignisse.ueberlast:
				tempPlanechanger.ueberlast();
				break;
			case BuschEnums.Ereignisse.motorschaden:
				tempPlanechanger.motorschaden();
				break;
			case BuschEnums.Ereignisse.ruderschaden:
				tempPlanechanger.ruderAusfall(-1, 5, 10);
				break;
			default:
				break;
		}

	}

	/// <summary>
	/// pos must lie in 0 to 8; the distance stored with it becomes currentMaxDistance when that
	/// slot is the first waypoint.
	/// </summary>
	public void addZwischenziel(GameObject zwischenziel, int pos, float neuerAbstand)
	{
		zwischenziele[pos] = zwischenziel;
		zwischenzielAbstand[pos] = neuerAbstand;
	}

	/// <summary>
	/// Scales the current target's marker by zielDistance divided by maxZielAbstand. Example: 600
	/// units away with a maximum of 1200 gives 0.5. The drop zone always gets 1.
	/// </summary>
	protected void updateSize()
	{
		if (laufzielPfeil == null)
		{
			laufzielPfeil = ((LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass"));
		}
		if (flugzeugLaufzielPfeil == null)
		{
			flugzeugLaufzielPfeil = ((LaufZielPfeilClass)flugzeugZielPunkt.GetComponent("LaufZielPfeilClass"));
		}
		ZielPfeilClass zielPfeil;

		for (int i = 0; i < 9; i++)
		{
			// All nine slots are read, so every slot must hold an object with a ZielPfeilClass,
			// even beyond zwischenzielCounter.
			zielPfeil = ((ZielPfeilClass)zwischenziele[i].GetComponent("ZielPfeilClass"));
			if (zwischenziele[i] == currentZielObject)
			{
				zielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
			}
		}
		zielPfeil = ((ZielPfeilClass)zielPunkt.GetComponent("ZielPfeilClass"));

		if (currentZielObject == zielPunkt)
		{
			zielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
		}

		if (abwurfzone == null)
		{
			if (GameObject.Find("Abwurfzonenobjekt") != null)
			{
				abwurfzone = ((AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass"));
			}
		}
		else
		{
			zielPfeil = ((ZielPfeilClass)abwurfzone.gameObject.GetComponent("ZielPfeilClass"));
		}

		if ((abwurfzone != null) && (currentZielObject == abwurfzone.gameObject))
		{
			zielPfeil.zielPfeil.updateMarker(1);
		}

		if (currentZielObject == laufzielPunkt)
		{
			laufzielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
		}
		if (currentZielObject == flugzeugZielPunkt)
		{
			flugzeugLaufzielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
		}
	}

	/// <summary>
	/// Prepares the return leg: waypoint 0 becomes the current target again, the pilot is put back
	/// into the plane if outside, and the runways are swapped through umparken before the callback
	/// rebuilds the targets.
	/// </summary>
	protected void rueckflug()
	{
		currentZwischenziel = 0;
		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel + 1);
		// EinAussteigen is called only while the pilot is flagged as outside, so the pilot ends up
		// inside.
		if (ausgestiegenStatus)
		{
			PilotScript ps = (PilotScript)pilotModell.GetComponent("PilotScript");
			ps.EinAussteigen();
		}
		StartCoroutine(umparken(delegate()
			{
				ZielPfeilClass zpc;
				Vector3 tmp;
				// Positions of waypoint i and waypoint n-1-i are exchanged for every i below n/2,
				// so the route runs backwards while each object keeps its slot. Example: with 5
				// waypoints 0 and 4 swap, 1 and 3 swap, and 2 stays.
				switch (zwischenzielCounter)
				{
					case 3:
						tmp = zwischenziele[0].transform.position;
						zwischenziele[0].transform.position = zwischenziele[2].transform.position;
						zwischenziele[2].transform.position = tmp;
						break;
					case 5:
						tmp = zwischenziele[0].transform.position;
						zwischenziele[0].transform.position = zwischenziele[4].transform.position;
						zwischenziele[4].transform.position = tmp;
						tmp = zwischenziele[1].transform.position;
						zwischenziele[1].transform.position = zwischenziele[3].transform.position;
						zwischenziele[3].transform.position = tmp;
						break;
					case 7:
						tmp = zwischenziele[0].transform.position;
						zwischenziele[0].transform.position = zwischenziele[6].transform.position;
						zwischenziele[6].transform.position = tmp;
						tmp = zwischenziele[1].transform.position;
						zwischenziele[1].transform.position = zwischenziele[5].transform.position;
						zwischenziele[5].transform.position = tmp;
						tmp = zwischenziele[2].transform.position;
						zwischenziele[2].transform.position = zwischenziele[4].transform.position;
						zwischenziele[4].transform.position = tmp;
						break;
					case 9:
						tmp = zwischenziele[0].transform.position;
						zwischenziele[0].transform.position = zwischenziele[8].transform.position;
						zwischenziele[8].transform.position = tmp;
						tmp = zwischenziele[1].transform.position;
						zwischenziele[1].transform.position = zwischenziele[7].transform.position;
						zwischenziele[7].transform.position = tmp;
						tmp = zwischenziele[2].transform.position;
						zwischenziele[2].transform.position = zwischenziele[6].transform.position;
						zwischenziele[6].transform.position = tmp;
						tmp = zwischenziele[3].transform.position;
						zwischenziele[3].transform.position = zwischenziele[5].transform.position;
						zwischenziele[5].transform.position = tmp;
						break;
					default:
						break;
				}
				// The stored distances are not swapped, so slot 0 keeps its own threshold after
				// the reversal.
				currentMaxDistance = zwischenzielAbstand[0];
				for (int i = 0; i < zwischenzielCounter; i++)
				{
					zpc = ((ZielPfeilClass)zwischenziele[i].GetComponent("ZielPfeilClass"));
					zpc.enabled = true;
				}
				if (abwurfzone == null)
				{
					if (GameObject.Find("Abwurfzonenobjekt") != null)
					{
						abwurfzone = ((AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass"));
					}
				}
				else
				{
					zpc = ((ZielPfeilClass)abwurfzone.gameObject.GetComponent("ZielPfeilClass"));
					zpc.enabled = true;
				}
				zpc = ((ZielPfeilClass)zielPunkt.GetComponent("ZielPfeilClass"));
				zpc.enabled = true;

				currentZwischenziel = 0;
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel + 1);
				currentZielObject = zwischenziele[0];


				// After the swap landebahn is the former start runway, so the final target moves
				// to 20 units above it.
				Vector3 zielpos = landebahn.transform.position;
				zielpos.y += 20;
				zielDummy.transform.position = zielpos;
				zielPunkt.transform.position = zielpos;

				// The arrows are refreshed before rueckflugBereit is raised, so waiting callers
				// see the new current target.
				checkZwischenpfeile();
				rueckflugBereit = true;
				return;
			}
			)
		);
	}

	/// <summary>
	/// Sets the waypoint count and the map markers on the start runway's landing helpers: all nine
	/// are hidden, the walking target is hidden and the final target shown, then the first n
	/// helpers are shown for n of 3, 5, 7 or 9 unless ohneZwischenpunkte is set.
	/// </summary>
	private void setZwischenzielCount(int neuerCount)
	{
		zwischenzielCounter = neuerCount;
		mapIndikator minf;
		for (int i = 0; i < 9; i++)
		{
			minf = ((mapIndikator)startbahn.landeHelferObjekte[i].GetComponent("mapIndikator"));
			minf.showOnMap = false;
		}
		minf = ((mapIndikator)laufzielPunkt.GetComponent("mapIndikator"));
		minf.showOnMap = false;

		minf = ((mapIndikator)zielPunkt.GetComponent("mapIndikator"));
		minf.showOnMap = true;


		switch (zwischenzielCounter)
		{
			case 3:
				minf = ((mapIndikator)startbahn.landeHelferObjekte[0].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[1].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[2].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}

				minf = ((mapIndikator)startbahn.landeHelferObjekte[3].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[4].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[5].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[6].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[7].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[8].GetComponent("mapIndikator"));
				minf.showOnMap = false;

				break;

			case 5:
				minf = ((mapIndikator)startbahn.landeHelferObjekte[0].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[1].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[2].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[3].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[4].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[5].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[6].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[7].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[8].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				break;

			case 7:
				minf = ((mapIndikator)startbahn.landeHelferObjekte[0].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[1].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[2].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[3].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[4].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[5].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[6].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[7].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				minf = ((mapIndikator)startbahn.landeHelferObjekte[8].GetComponent("mapIndikator"));
				minf.showOnMap = false;
				break;
			case 9:
				minf = ((mapIndikator)startbahn.landeHelferObjekte[0].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[1].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[2].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[3].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[4].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[5].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[6].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[7].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				minf = ((mapIndikator)startbahn.landeHelferObjekte[8].GetComponent("mapIndikator"));
				if (!ohneZwischenpunkte)
				{
					minf.showOnMap = true;
				}
				break;
			// Any other count shows no helper and only logs when waypoints are enabled, but
			// waypoint 0 still becomes the current target below.
			default:
				if(!ohneZwischenpunkte){
					Debug.Log("Unzulaessige Anzahl an Zwischenzielen! "+zwischenzielCounter);
				}
				break;
		}
		// zwischenziele[0] must be filled before this runs, or the distance measurement has no
		// target.
		currentZielObject = zwischenziele[0];
		currentMaxDistance = zwischenzielAbstand[0];
	}

	/// <summary>
	/// Time getters read the two timer components, which are only assigned in initStateMachine.
	/// </summary>
	public float getTime()
	{
		return flightTimer.getTime();
	}
	public string getZeitString()
	{
		return Hilfsfunktionen.getZeitFormatiert(flightTimer.getTime());
	}
	public float getRestTime()
	{
		return countDownTimer.getCountdown();
	}
	public string getRestTimeString()
	{
		return Hilfsfunktionen.getZeitFormatiert(countDownTimer.getCountdown());
	}

	protected void calculateDistance()
	{
		// Straight-line distance in world units, height included, so altitude above the target
		// counts toward it.
		zielDistance = Vector3.Distance(flugzeugDummy.transform.position, currentZielObject.transform.position);
	}

	/// <summary>
	/// Updates laufzielDistance only when the current target is the walking target or the plane
	/// target; for any other target the previous value is kept.
	/// </summary>
	protected void calculateLaufDistance()
	{
		if (pilotModell != null)
		{
			if (laufzielPfeil == null)
			{
				laufzielPfeil = ((LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass"));
			}
			if (flugzeugLaufzielPfeil == null)
			{
				flugzeugLaufzielPfeil = ((LaufZielPfeilClass)flugzeugZielPunkt.GetComponent("LaufZielPfeilClass"));
			}
			if (currentZielObject == laufzielPunkt)
			{
				// For the walking target the distance is measured to the arrow's active object,
				// not to laufzielPunkt itself.
				laufzielDistance = Vector3.Distance(pilotModell.transform.position, laufzielPfeil.getActiveObject().transform.position);
			}
			if (currentZielObject == flugzeugZielPunkt)
			{
				laufzielDistance = Vector3.Distance(pilotModell.transform.position, currentZielObject.transform.position);
			}
		}
		else
		{
			// Without a pilot the call only looks the pilot up, and the distance stays unchanged
			// this time.
			getPilot();
		}
	}

	public int getCurrentState()
	{
		return currentState;
	}

	/// <summary>
	/// Arrows get hangarIgnore when the pilot is out of the plane or in the hangar, and
	/// cockpitIgnore when the plane's camera index is 0; the same flags go to each active waypoint,
	/// the final target and the drop zone.
	/// </summary>
	protected void checkZwischenpfeilSichtbarkeit()
	{
		ZielPfeilClass zielPfeil;
		bool hangarCheck = false, ansichtsCheck = false;
		if (pilotModell != null)
		{
			PilotScript ps = (PilotScript)pilotModell.GetComponent("PilotScript");
			hangarCheck = ps.istImHangar();
		}
		else
		{
			// Until the pilot is found, hangarCheck stays false for this call.
			getPilot();
		}

		if (currentPlane.CurrentCameraIndex == 0)
		{
			ansichtsCheck = true;
		}
		else
		{
			ansichtsCheck = false;
		}

		for (int i = 0; i < zwischenzielCounter; i++)
		{
			zielPfeil = ((ZielPfeilClass)zwischenziele[i].GetComponent("ZielPfeilClass"));
			if (!ausgestiegenStatus && !hangarCheck)
			{
				zielPfeil.hangarIgnore = false;
			}
			else
			{
				zielPfeil.hangarIgnore = true;
			}
			if (!ansichtsCheck)
			{
				zielPfeil.cockpitIgnore = false;
			}
			else
			{
				zielPfeil.cockpitIgnore = true;
			}
		}
		zielPfeil = ((ZielPfeilClass)zielPunkt.GetComponent("ZielPfeilClass"));
		if (!ausgestiegenStatus && !hangarCheck)
		{
			zielPfeil.hangarIgnore = false;
		}
		else
		{
			zielPfeil.hangarIgnore = true;
		}
		if (!ansichtsCheck)
		{
			zielPfeil.cockpitIgnore = false;
		}
		else
		{
			zielPfeil.cockpitIgnore = true;
		}


		// Until a drop zone exists, zielPfeil still refers to the final target's arrow, and the flags
		// below are reapplied to that arrow.
		if (abwurfzone == null)
		{
			if (GameObject.Find("Abwurfzonenobjekt") != null)
			{
				abwurfzone = ((AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass"));
			}
		}
		else
		{
			zielPfeil = ((ZielPfeilClass)abwurfzone.gameObject.GetComponent("ZielPfeilClass"));
		}
		if (!ausgestiegenStatus && !hangarCheck)
		{
			zielPfeil.hangarIgnore = false;
		}
		else
		{
			zielPfeil.hangarIgnore = true;
		}
		if (!ansichtsCheck)
		{
			zielPfeil.cockpitIgnore = false;
		}
		else
		{
			zielPfeil.cockpitIgnore = true;
		}
	}
	/// <summary>
	/// Shows exactly the arrow of currentZielObject and hides the others among the active
	/// waypoints, the final target, the walking target, the plane target and the drop zone.
	/// </summary>
	protected void checkZwischenpfeile()
	{
		ZielPfeilClass zielPfeil;
		for (int i = 0; i < zwischenzielCounter; i++)
		{
				zielPfeil = ((ZielPfeilClass)zwischenziele[i].GetComponent("ZielPfeilClass"));
				if (zwischenziele[i] == currentZielObject)
				{
					zwischenziele[i].renderer.enabled = true;
					zielPfeil.enabled = true;
					// Markers are scaled by the current distance over maxZielAbstand; the walking
					// and plane targets use laufzielDistance instead.
					zielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
					zielPfeil.gameObject.renderer.enabled = true;
					zielPfeil.zielPfeil.gameObject.renderer.enabled = true;
					zielPfeil.zielPfeil.enabled = true;
				}
				else
				{
					zwischenziele[i].renderer.enabled = false;
					zielPfeil.enabled = false;
					zielPfeil.gameObject.renderer.enabled = false;
					zielPfeil.zielPfeil.gameObject.renderer.enabled = false;
					zielPfeil.zielPfeil.enabled = false;
				}
		}
		zielPfeil = ((ZielPfeilClass)zielPunkt.GetComponent("ZielPfeilClass"));

		if (currentZielObject == zielPunkt)
		{
			zielPunkt.renderer.enabled = true;
			zielPfeil.enabled = true;
			zielPfeil.zielPfeil.updateMarker(zielDistance / maxZielAbstand);
			zielPfeil.gameObject.renderer.enabled = true;
			zielPfeil.zielPfeil.gameObject.renderer.enabled = true;
			zielPfeil.zielPfeil.enabled = true;
		}
		else
		{
			zielPunkt.renderer.enabled = false;
			zielPfeil.enabled = false;
			zielPfeil.gameObject.renderer.enabled = false;
			zielPfeil.zielPfeil.gameObject.renderer.enabled = false;
			zielPfeil.zielPfeil.enabled = false;
		}
		if (laufzielPfeil == null)
		{
			laufzielPfeil = ((LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass"));
		}
		if (flugzeugLaufzielPfeil == null)
		{
			flugzeugLaufzielPfeil = ((LaufZielPfeilClass)flugzeugZielPunkt.GetComponent("LaufZielPfeilClass"));
		}

		// The drop-zone arrow and the drop-zone component come from the same named object and are
		// cached separately.
		if (abwurfLaufzielPfeil == null)
		{
			if (GameObject.Find("Abwurfzonenobjekt") != null)
			{
				abwurfLaufzielPfeil = ((ZielPfeilClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("ZielPfeilClass"));
			}
		}
		if (currentZielObject == laufzielPunkt)
		{
			laufzielPunkt.renderer.enabled = true;
			laufzielPfeil.enabled = true;
			laufzielPfeil.zielPfeil.updateMarker(laufzielDistance / maxZielAbstand);
			laufzielPfeil.gameObject.renderer.enabled = true;
			laufzielPfeil.zielPfeil.gameObject.renderer.enabled = true;
			laufzielPfeil.zielPfeil.enabled = true;
		}
		else
		{
			laufzielPunkt.renderer.enabled = false;
			laufzielPfeil.enabled = false;
			laufzielPfeil.gameObject.renderer.enabled = false;
			laufzielPfeil.zielPfeil.gameObject.renderer.enabled = false;
			laufzielPfeil.zielPfeil.enabled = false;
		}
		if (currentZielObject == flugzeugZielPunkt)
		{
			flugzeugZielPunkt.renderer.enabled = true;
			flugzeugLaufzielPfeil.enabled = true;
			flugzeugLaufzielPfeil.zielPfeil.updateMarker(laufzielDistance / maxZielAbstand);
			flugzeugLaufzielPfeil.gameObject.renderer.enabled = true;
			flugzeugLaufzielPfeil.zielPfeil.gameObject.renderer.enabled = true;
			flugzeugLaufzielPfeil.zielPfeil.enabled = true;
		}
		else
		{
			flugzeugZielPunkt.renderer.enabled = false;
			flugzeugLaufzielPfeil.enabled = false;
			flugzeugLaufzielPfeil.gameObject.renderer.enabled = false;
			flugzeugLaufzielPfeil.zielPfeil.gameObject.renderer.enabled = false;
			flugzeugLaufzielPfeil.zielPfeil.enabled = false;
		}
		if (abwurfzone == null)
		{
			if (GameObject.Find("Abwurfzonenobjekt") != null)
			{
				abwurfzone = ((AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass"));
			}
		}
		if (abwurfzone != null)
		{
			if (currentZielObject == abwurfzone.gameObject)
			{
				abwurfzone.gameObject.renderer.enabled = true;
				abwurfLaufzielPfeil.enabled = true;
				// The drop-zone marker always uses the fixed size 1, independent of distance.
				abwurfLaufzielPfeil.zielPfeil.updateMarker(1);
				abwurfLaufzielPfeil.gameObject.renderer.enabled = true;
				abwurfLaufzielPfeil.zielPfeil.switchRenderState(true);
				abwurfLaufzielPfeil.zielPfeil.enabled = true;
			}
			else
			{
				abwurfzone.gameObject.renderer.enabled = false;
				abwurfLaufzielPfeil.enabled = false;
				abwurfLaufzielPfeil.gameObject.renderer.enabled = false;
				abwurfLaufzielPfeil.zielPfeil.switchRenderState(false);
				abwurfLaufzielPfeil.zielPfeil.enabled = false;
			}
		}

	}

	/// <summary>
	/// Inclusive test against the current waypoint threshold. Example: with currentMaxDistance 300,
	/// a distance of exactly 300 passes.
	/// </summary>
	protected bool checkMaxLaufDistance()
	{
		if (laufzielDistance <= currentMaxDistance)
		{
			return true;
		}
		return false;
	}
	protected bool checkMaxDistance()
	{
		if (zielDistance <= currentMaxDistance)
		{
			return true;
		}
		return false;
	}
	public string getHinweisText()
	{
		return missionsHinweis;
	}

	public float getZielDistance()
	{
		return zielDistance;
	}
	public float getLaufzielDistance()
	{
		return laufzielDistance;
	}

	/// <summary>
	/// The parameter hides the field of the same name, so the caller chooses which runway's
	/// thresholds apply: runway 5 uses 1200, 2000 and 1650, any other uses 2000, 1000 and 310.
	/// </summary>
	protected void checkLandemeldung(int landebahnNummer)
	{
		float maxAbstand = 0;
		float hoheUeber = 0;
		float niedrigeHohe = 0;
		switch (landebahnNummer)
		{
			case 5:
				maxAbstand = 1200;
				hoheUeber = 2000;
				niedrigeHohe=1650;
				break;
			default:
				maxAbstand = 2000;
				hoheUeber = 1000;
				niedrigeHohe=310;
				break;
		}

		// Outside maxAbstand no message is shown at all.
		if (zielDistance < maxAbstand)
		{
			if (missionsController.checkBodenkontakt())
			{
				// On the ground but farther than maxZielAbstand, messages depend on engine state
				// and RPM; between 500 and 800 RPM with the engine running nothing is shown.
				if (getZielDistance() > maxZielAbstand)
				{
					if (engines[0].CurrentEngineState == Engine.EngineState.Off)
					{
						missionsController.showLandemeldung(6);
					}
					else if (currentPlane.GetEngineRPM() < 500)
					{
						missionsController.showLandemeldung(7);
					}
					else if (currentPlane.GetEngineRPM() > 800)
					{
						missionsController.showLandemeldung(8);
					}

				}
				else
				{
					// On the ground within maxZielAbstand, RPM above 401.5 gives message 5,
					// otherwise 3.
					if (currentPlane.GetEngineRPM() > 401.5f)
					{
						missionsController.showLandemeldung(5);
					}
					else
					{
						missionsController.showLandemeldung(3);
					}
				}
			}
			else
			{
				// In the air, above half of maximum RPM, the altitude picks message 0 or 1.
				if (currentPlane.GetEngineRPM() > currentPlane.GetEngineRPMMax() / 2)
				{
					if (currentPlane.GetAltitude() > hoheUeber)
					{
						missionsController.showLandemeldung(0);
					}
					else
					{
						missionsController.showLandemeldung(1);
					}
				}
				else
				{
					// In the air at half of maximum RPM or less, message 2 is shown above
					// hoheUeber and message 4 only between niedrigeHohe and hoheUeber with RPM
					// above 401.5. Example: default runway, altitude 500, RPM 450 of 2000 gives
					// message 4.
					if (currentPlane.GetAltitude() > hoheUeber)
					{
						missionsController.showLandemeldung(2);
					}
					else
					{
						if (currentPlane.GetAltitude() > niedrigeHohe&&currentPlane.GetEngineRPM()>401.5f)//Minimaler RPM-Wert bei laufendem Motor
						{
							missionsController.showLandemeldung(4);
						}
					}
				}
			}

		}

	}
	#endregion
}
