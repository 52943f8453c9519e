/*
 * Runs the forest fire mission as a numbered state machine built on MissionStateMachine. The
 * player flies waypoints to the drop zone (state 0), drops water until the indicator reports
 * status 2 (state 1) and flies the remaining waypoints (state 2). Next the player lands (state 3),
 * waits for the pilot to get out and confirm (state 4), flies back over waypoints once
 * rueckflugBereit is set (state 5) and lands again (state 6). State 7 ends with success and state
 * 8 with an abort. initStateMachine must run first; processStatemachine is then called repeatedly
 * to check the abort conditions and the current state.
 */
using UnityEngine;

public class WaldbrandStateMachine : MissionStateMachine {
	
	int wasserMenge;
	Vector3 feuerPosition;
	
	/// <summary>
	/// Until this time, which is set 3 seconds after the successful drop, waypoint and approach
	/// messages are not shown.
	/// </summary>
	float schutzZeit;
	
	private PilotScript pilot;
	/// <summary>
	/// Earliest Time.time for the next water drop; each drop moves it 5 seconds ahead.
	/// </summary>
	private float nextAbwurfzeit;
	
	
	public bool mitZwischenschritten = true;
	
	
	public WaldbrandStateMachine() {
		
		
	}
	
	
	
	public void initStateMachine(float neueMissionsZeit, int indikatorstaerke, int maxIndikatorstaerke, int indikatorSchritt, int neueWassermenge, bool zwischen) {	
		
		checkZwischenpfeile();
		
		
		//MISSIONSBEDINGUNGEN SETZEN
		missionsZeit = neueMissionsZeit;
		mitZwischenschritten = zwischen;
	
		if (startbahn==null) {
			Debug.Log("Startbahn setzen!" );}
		if (landebahn==null) {
			Debug.Log("Landebahn setzen!" );}
		
		
		fotoGunReset = false;
		// resetFotoGun runs first after 1 second and then every 7 seconds.
		InvokeRepeating("resetFotoGun",1f,7f);
		
		
		// The scene must contain objects named IndikatorObjekt and Abwurfzonenobjekt that carry
		// these components.
		indikator = (IndikatorClass)GameObject.Find("IndikatorObjekt").GetComponent("IndikatorClass");
		initIndikator(indikatorstaerke,maxIndikatorstaerke,indikatorSchritt,true);
		
		wasserMenge = neueWassermenge;
		
	
		
		//LAUFZIEL
		interaktionsZiel = BuschEnums.Interaktionsziel.feuer;
		// The walk-target arrow shows the fire target and starts at the waypoint holding the drop
		// zone. enterState(1) later moves it onto the fire itself.
		LaufZielPfeilClass tempPfeil =(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
		tempPfeil.activateOnly(interaktionsZiel);
		
		//an Startposition setzen:
		tempPfeil.getActiveObject().transform.position = zwischenziele[abwurfzoneAnZwischenziel].transform.position;
		
		//Abwurfzone
		abwurfzone =(AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass");
		disablePfeile(true);
		
		
		
		
		// The base init runs after the indicator, drop zone and arrows are set up. The countdown
		// starts only after that, with the mission time.
		base.initStateMachine();
		
		if (mitCountdown) {
			countDownTimer.initCountDown(missionsZeit);	
		}
		
		
	}
	
	
	
	
	
	public void resetZwischenziele() {
		zwischenzielCounter=0;
		currentZwischenziel=0;
		// Both counters restart at 0, while the hint shows the one-based number 1.
		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) +" " + (currentZwischenziel+1) ;
	}
	
	
	public void processStatemachine() {
		
		if (active && !finished) {
			updateStats();
			
			if (mitCountdown) {	
				countDownTimer.updateCountdown();	
			}
			
			checkTransition();
			
			
		}
	}
	
	
	
	
	private void checkTransition() {
		
		// Once the mission has failed or succeeded, no further checks run.
		if (gescheitert || erfolgreich) {return;}
	
		
		if (wartetAufErfolg) {pruefeErfolg();}	
			
		// Crash and timeout only count after 3 seconds of flight time. A crash, an expired
		// countdown or indicator status 1 each lead to abort state 8 with their own reason.
		if (flightTimer.getTime() > 3f && crashmelder.getCrashState()) {
			abbruchGrund = BuschEnums.Abbruchgrund.absturz;
			enterState(8);
		}	
		
		
		if (mitCountdown && !gescheitert && !erfolgreich && !wartetAufErfolg && flightTimer.getTime() > 3f && countDownTimer.istAbgelaufen()) {
			abbruchGrund = BuschEnums.Abbruchgrund.zeit;
			enterState(8);
		}
		
		if (!erfolgreich && !wartetAufErfolg && indikator.getStatus()==1) {
			abbruchGrund = BuschEnums.Abbruchgrund.feuer;
			enterState(8);
		}	
		
		
		
		
		
		switch (currentState) {
			
		case 0 :
			// Without waypoints the drop phase starts at once. Otherwise waypoints below
			// abwurfzoneAnZwischenziel are flown in order. For example, with
			// abwurfzoneAnZwischenziel 2, reaching waypoint 0 sets waypoint 1 as the target, and
			// reaching waypoint 1 enters state 1.
			if (ohneZwischenpunkte || (!mitZwischenschritten)) {
				
				enterState(1);	
				break;
			}
				
			else if (currentZwischenziel<abwurfzoneAnZwischenziel) {
				if (checkMaxDistance()) {
					if (ohneZwischenpunkte || (!mitZwischenschritten)) {return;}
					
					showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) + " " + BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f); 
					
					currentZwischenziel++;
					if (currentZwischenziel<abwurfzoneAnZwischenziel) {
						currentZielObject = zwischenziele[currentZwischenziel];
						currentMaxDistance = zwischenzielAbstand[currentZwischenziel];
						
						checkZwischenpfeile();
						
						
						
						missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) ;
					}
					
					else {enterState(1);}
					
				}
				else {updateSize();}		
				
			}
			else {enterState(1);}
			
				
			break;		
			
			
		case 1 :
			
			checkAbwurfzone();
			if (inDerAbwurfzone) {
				
				
				
				// A drop is allowed only after nextAbwurfzeit. While waiting, the hint shows the
				// rounded seconds left, e.g. 2.6 seconds shows as 3.
				if (Time.time>nextAbwurfzeit) {
					missionsHinweis = BP_Sprache.Text(80);
					showMessage(BP_Sprache.Text(80), 0.4f);
				}
				else {
					missionsHinweis = BP_Sprache.Text(81) + " " + Mathf.RoundToInt(nextAbwurfzeit-Time.time) + " " + BP_Sprache.Text(82) ;
				}
				
				// Each drop subtracts wasserMenge from the indicator. If the status is 2
				// afterwards, state 2 begins; any other status just reports the drop.
				if (Input.GetButtonDown("Action") && Time.time>nextAbwurfzeit) {
					nextAbwurfzeit = Time.time + 5f;
					indikator.subtrahieren(wasserMenge);
					
					if (indikator.getStatus() == 2) {
						showMessage(BP_Sprache.Text(83));
						schutzZeit = Time.time + 3f;
						enterState(2);
					}
					else {
						showMessage(BP_Sprache.Text(84));
					}
				}
				
				
			}
			else {
				updateSize();	
				missionsHinweis = BP_Sprache.Text(85);
			}

			break;
		
			
			
			
		case 2 :
			if (ohneZwischenpunkte || (!mitZwischenschritten)) {enterState(3);	break;}
			
			
			
			
			else if (currentZwischenziel < zwischenzielCounter) {
				// The first target in this state is still the drop zone set in enterState(1), at
				// index abwurfzoneAnZwischenziel, so reaching it is not announced. Later waypoints
				// up to zwischenzielCounter are announced.
				if (checkMaxDistance()) {
					
					if (currentZwischenziel!=abwurfzoneAnZwischenziel) {
						if (ohneZwischenpunkte|| (!mitZwischenschritten) ) {return;}
						
						if (Time.time>schutzZeit) {showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) + " " + BP_Sprache.Text(BuschTexte.MISSION_ERREICHT), 3.5f);}
					}
					
					currentZwischenziel++;
					if (currentZwischenziel < zwischenzielCounter) {
						
						currentZielObject = zwischenziele[currentZwischenziel];
						currentMaxDistance = zwischenzielAbstand[currentZwischenziel];
					
						checkZwischenpfeile();
						
						
						missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) ;
					}
					else {
						
						enterState(3);
					}
					
				}
				else {updateSize();}		
				
			}
			else {enterState(3);}
				
			break;
			
		case 3 :
			
			//Zur Landebahn zurück fliegen
			
			if (currentZielObject != zielPunkt) {
				currentZielObject = zielPunkt;
				checkZwischenpfeile();
			}
			
			// checkLandemeldung gets the runway number here and 0 on the return landing in state
			// 6.
			checkLandemeldung(landebahn.nummer);
			
			if (checkMaxDistance()) {
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
				
				// Landing counts only when the target is in range and checkPlaneSpeed(0,1f) holds.
				if (checkPlaneSpeed(0,1f)) {
					enterState(4);
				}
			}
			
			else {
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize();
			}
				
			
			
			break;
			
		case 4 : 
			
			//Warten, bis Spieler austeigt
			
			if (pilot==null) {getPilotScript();}
			
			// Nothing happens while the pilot is still in the plane. If no Model_Pilot object is
			// found, pilot stays null and the state goes on as if the pilot had got out.
			if (pilot!=null && !pilot.istImFlieger()) {return;}
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN);
		
			showDauerMessage(missionsHinweis);
			
			// Fire1 confirms unloading through leaveState(4), which starts the return and enters
			// state 5.
			if (Input.GetButton("Fire1")) {
				leaveState(4);						
			}
			
			
			break;
			
			
		case 5:
			if (ohneZwischenpunkte || (!mitZwischenschritten)) {enterState(6); break;}
			
			// Nothing progresses until rueckflugBereit is set. From then on, waypoints are flown
			// from currentZwischenziel up to zwischenzielCounter.
			if (rueckflugBereit) {
				
				missionsController.checkRueckflugMeldung(landebahnNummer);
				
				if (currentZwischenziel < zwischenzielCounter) {
				
					if (checkMaxDistance()) {
						showMessage(BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL) + " " + (currentZwischenziel+1) + " " + BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);
						
						currentZwischenziel++;
						if (currentZwischenziel < zwischenzielCounter) {
							currentZielObject = zwischenziele[currentZwischenziel];
							currentMaxDistance = zwischenzielAbstand[currentZwischenziel];
							
							checkZwischenpfeile();
							
							
							missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) ;
						}
						else {
							
							enterState(6);
						}
					}
					else {updateSize();}
				
				}
				else {enterState(6); break;}
			
			}

			break;
			
		case 6:
			if (currentZielObject != zielPunkt) {
				currentZielObject = zielPunkt;
				checkZwischenpfeile();
			}
			
			missionsController.checkRueckflugMeldung(landebahnNummer);
			
			checkLandemeldung(0);
			
			if (checkMaxDistance()) {
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
				// The return landing also needs rueckflugBereit before success.
				if (checkPlaneSpeed(0,1) && rueckflugBereit) {
					enterState(7);
				}
			}
			
			else {
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize();
			}
			
			break;
			
	
			
		}
		
	}
	
	
	/// <summary>
	/// Only state 4 has exit actions: rueckflug() is called before state 5 is entered.
	/// </summary>
	private void leaveState(int stateToLeave) {
		//leave Outline Bedingungen
		switch (stateToLeave) {
		case 4: 
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK));
			
			rueckflug();
			
			enterState(5);
			break;
				
		}
		
	}
	
	
	private void enterState(int neuerState) {
		
		currentState = neuerState;
		
		
		switch (neuerState) {
		case 0:
			break;
		
		
		case 1:
			//Waldbrand löschen
			
			missionsHinweis = BP_Sprache.Text(85);
			showMessage(BP_Sprache.Text(85));
			
			LaufZielPfeilClass tempPfeil =(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
			
			// Finds the fire by the landing runway's object name plus _Feuer. That object must
			// exist, because GameObject.Find returns null otherwise and the transform access
			// throws.
			feuerPosition = GameObject.Find(landebahn.gameObject.name + "_Feuer").transform.position;
			
			tempPfeil.getActiveObject().transform.position = feuerPosition;
			
			currentZielObject = abwurfzone.gameObject;
			
			checkZwischenpfeile();
			
			break;	
			
			
		case 2:
			//Unterstützung anfordern!
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel+1) ;
			
			tempPfeil =(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
			tempPfeil.deactivateAll();
			
			break;

		case 3: 
			//Landung einleiten
			
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
			if (Time.time>schutzZeit) {showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG));}
			
			
			// States 3 and 6 both switch the target to the landing point with maxZielAbstand and
			// make its arrow and renderer visible again.
			currentZielObject = zielPunkt;
			currentMaxDistance = maxZielAbstand;
			
			currentZielObject.GetComponent<Renderer>().enabled = true;
			ZielPfeilClass tempPfeilClass =(ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
			tempPfeilClass.enabled = true;
			tempPfeilClass.gameObject.GetComponent<Renderer>().enabled = true;
			
			checkZwischenpfeile();
			
			
			break;
			
		case 4:
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN);
						
			showDauerMessage(BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN));
			
			missionsController.starteAussteigMeldung(2);		
			break;
		
		
		
			
		case 5: 
			
			//on Ground zurückfliegen
			
			
			break;
				
		case 6:
			
			//Landung einleiten
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG));
			
			
			currentZielObject = zielPunkt;
			currentMaxDistance = maxZielAbstand;
			
			currentZielObject.GetComponent<Renderer>().enabled = true;
			tempPfeilClass =(ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
			tempPfeilClass.enabled = true;
			tempPfeilClass.gameObject.GetComponent<Renderer>().enabled = true;
			
			checkZwischenpfeile();
			
			break;

		case 7:
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH);
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH));
			missionAbgeschlossen(3f);

			break;

		case 8 :
			switch (abbruchGrund) {
				
			case BuschEnums.Abbruchgrund.feuer:
				missionsHinweis = BP_Sprache.Text(90);
				break;
				
			case BuschEnums.Abbruchgrund.zeit:
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN);
				break;
			
			case BuschEnums.Abbruchgrund.absturz :
				// A crash message has three forms: a fully paid recovery, a nonzero cost not fully
				// paid, or no recovery cost.
				if (crashmelder.hatSpielerVollbezahlt()) {
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT) + " " + Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0) + " $";
						
				}
				else if (crashmelder.getBergekosten() != 0) {
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET) + " " + Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0) + " $ " + BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
				}
				else {
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);
						
				}
				break;
			default:
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS);
				break;
				
			}	
			
			showMessage(missionsHinweis);
			missionAbgebrochen();
			break;
			
			
			
		}
	}
	
	
	private void getPilotScript() {
		
		// Looks the pilot up by object name. If none exists, pilot stays null and is looked up
		// again on the next call.
		GameObject pilotObject = GameObject.Find("Model_Pilot");
		if (pilotObject!=null) {
			
			pilot = (PilotScript)pilotObject.GetComponent("PilotScript");
			
		}
		
		
		
	}
}
