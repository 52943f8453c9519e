/*
 * Runs a drop mission as numbered states: outbound waypoints (0), reaching the drop zone (1), the
 * waypoints after the drop (2), landing at the target (3), unloading (4), return waypoints (5),
 * return landing (6), success (7) and failure (8). initStateMachine must run first, because it
 * fetches the box and the drop zone and starts the countdown. After that, processStatemachine
 * drives checkTransition, which moves between states only through enterState and leaveState. The
 * states share the inherited waypoint index, the current target object and its distance limit, so
 * each state carries on from where the previous one left the index.
 */
using UnityEngine;

public class AbwurfStateMachine : MissionStateMachine {
	
	/// <summary>
	/// The box comes from the run-target arrow's abwurfObjekt and has no gravity until state 2
	/// drops it.
	/// </summary>
	GameObject abwurfbox;
	string abwurfText=string.Empty;
	/// <summary>
	/// Set to Time.time plus 3 at the moment of the drop, so "reached" and "approach" messages are
	/// muted for three seconds afterwards.
	/// </summary>
	float schutzZeit;
	PilotScript pilot;
	/// <summary>
	/// When false, states 0, 2 and 5 skip straight to their next state without any waypoints.
	/// </summary>
	public bool mitZwischenschritten=true;
	
	
	/// <summary>
	/// A missing runway is only logged and does not stop setup, so states 3 and 6 rely on these
	/// being assigned.
	/// </summary>
	public void initStateMachine (float neueMissionsZeit,string neuerAbwurftext,bool zwischen) {
		checkZwischenpfeile();
		
		// Commas in the drop text become spaces.
		abwurfText=StringFunktionen.ersetzen(',',' ',neuerAbwurftext);
		missionsZeit=neueMissionsZeit;
		mitZwischenschritten=zwischen;
		
		if (startbahn==null) {
			Debug.Log ("Startbahn setzen!");
		}
		
		if (landebahn==null) {
			Debug.Log ("Landebahn setzen!");
		}
		
		fotoGunReset=false;
						
		// Calls resetFotoGun after one second and then every seven seconds.
		InvokeRepeating("resetFotoGun",1f,7);
		
		// Zielhinweise einschalten
		interaktionsZiel=BuschEnums.Interaktionsziel.abwurfzone;
		
		LaufZielPfeilClass laufzielPfeil=(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
		laufzielPfeil.activateOnly(interaktionsZiel);
		
		abwurfbox=laufzielPfeil.abwurfObjekt;
		
		abwurfbox.rigidbody.useGravity=false;
		
		// Abwurfzone aktivieren
		abwurfzone = (AbwurfzonenClass)GameObject.Find("Abwurfzonenobjekt").GetComponent("AbwurfzonenClass");
		disablePfeile(true);
		
		// The base setup runs after missionsZeit is stored, and the countdown is started
		// afterwards with that time.
		base.initStateMachine();
		if (mitCountdown) {
			countDownTimer.initCountDown(missionsZeit);
		}
	}
	
	/// <summary>
	/// Clears both waypoint counters, so the hint reads waypoint 1 because the index is shown plus
	/// one.
	/// </summary>
	public void resetZwischenziele() {
		zwischenzielCounter=0;
		currentZwischenziel=0;
		missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
	}
	
	/// <summary>
	/// Does nothing while the machine is inactive or finished; otherwise it updates stats, the
	/// countdown and then the transitions, in that order.
	/// </summary>
	public void processStatemachine () {
		
		if (active && finished==false) {
			updateStats();
			
			if (mitCountdown) {
				countDownTimer.updateCountdown();
			}
			
			checkTransition ();
		}
	}
	
	void checkTransition () {
		// CheckTransitions
		if (gescheitert || erfolgreich) {
			return;
		}
		if (wartetAufErfolg) {
			pruefeErfolg();
		}
		
		// Absturz ?
		if (flightTimer.getTime()>3f) {
			if (crashmelder.getCrashState()) {
				abbruchGrund=BuschEnums.Abbruchgrund.absturz;
				enterState (8);
			}
		} 
		
		// soll die Zeit checken?
		if (mitCountdown && gescheitert==false && erfolgreich==false && wartetAufErfolg==false && flightTimer.getTime()>3f && countDownTimer.istAbgelaufen()) {
				abbruchGrund=BuschEnums.Abbruchgrund.zeit;
				enterState (8);
		}
		
		switch (currentState) {
		// Flies waypoints until the index reaches abwurfzoneAnZwischenziel. For example, with a
		// value of 2, waypoints 0 and 1 are announced and then state 1 begins.
		case 0:		
			// Zwischenziel 1
			if (ohneZwischenpunkte || mitZwischenschritten==false) {
				enterState(1);
				return;
			}
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
			if (currentZwischenziel<abwurfzoneAnZwischenziel) {
				if (checkMaxDistance() == true) {
					showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);	
					
					currentZwischenziel+=1;
					
					if (currentZwischenziel<abwurfzoneAnZwischenziel) {
						currentZielObject=zwischenziele[currentZwischenziel];
						currentMaxDistance=zwischenzielAbstand[currentZwischenziel];
						checkZwischenpfeile();
					} else {
						enterState(1);
					}
				} else {
					updateSize();
				}
			} else {
				enterState(1);
			}
			break;
		
		// The hint is refreshed every frame while inside the zone; the Action button drops the box
		// and starts the three-second guard.
		case 1: // Spiel ist gestartet und wir soll zur AbwurfZone
			checkAbwurfzone();
			if (inDerAbwurfzone) {
				missionsHinweis=BP_Sprache.Text(97);
				showMessage (missionsHinweis,0.4f); 
				if (Input.GetButtonDown ("Action")) {
					showMessage (abwurfText+" "+BP_Sprache.Text(98),3.5f);
					schutzZeit=Time.time+3f;
					enterState (2);
				}
			}else {
				updateSize();
				missionsHinweis=BP_Sprache.Text(99);
			}
			break;
		// Continues with the same index up to zwischenzielCounter. For example, with the drop zone
		// at 2 and a counter of 4, waypoint 2 passes silently, waypoint 3 is announced, and then
		// state 3 begins.
		case 2:		// Paket wurde abgeworfen
			
			// Zwischenziel 1
			if (ohneZwischenpunkte || mitZwischenschritten==false) {
				enterState(3);
				return;
			}
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
			if (currentZwischenziel<zwischenzielCounter) {
				if (checkMaxDistance() == true) {
					if (currentZwischenziel != abwurfzoneAnZwischenziel && Time.time>schutzZeit) { // Die Abwurfzone darf angeflogen werden ohne Zielmeldung!										
						showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);	
					}
					currentZwischenziel+=1;
					
					if (currentZwischenziel<zwischenzielCounter) {
						currentZielObject=zwischenziele[currentZwischenziel];
						currentMaxDistance=zwischenzielAbstand[currentZwischenziel];
						checkZwischenpfeile();
					} else {
						enterState(3);
					}
				} else {
					updateSize();
				}
			} else {
				enterState(3);
			}
			break;
		// Landing counts once the plane is within the distance limit and checkPlaneSpeed(0f,1f)
		// passes.
		case 3:		// Flugziel
			if (currentZielObject!=zielPunkt) {
				currentZielObject=zielPunkt;
				checkZwischenpfeile();
			}
			checkLandemeldung(landebahn.nummer);
			
			if (checkMaxDistance() == true) {
				missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
				if (checkPlaneSpeed (0f,1f)) {
					enterState (4);
				}
			} else {
				missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize();		
			}
			break;
		// Waits while the pilot is found but out of the plane. If no pilot object exists, the
		// unload prompt still shows and Fire1 still completes it.
		case 4:		// Wir sind gelandet
			if (pilot==null) {
				getPilotScript();
			}
			if (pilot!=null && pilot.istImFlieger()==false) {
				return;
			}
			
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN);
			showDauerMessage(missionsHinweis);
			if (Input.GetButton("Fire1"))  { // auf Mission starten klicken
				leaveState(4);		
			}
			break;
		
		// Ab hier: Rückflug	
		case 5:		// Wir müssen über die Zwischenziele zurückfliegen
			
			// Zwischenziel 1
			if (ohneZwischenpunkte || mitZwischenschritten==false) {
				enterState(6);
				return;
			}
			
			missionsController.checkRueckflugMeldung (landebahnNummer);			
			
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
			
			if (rueckflugBereit==true) {		
				if (currentZwischenziel<zwischenzielCounter) {
					if (checkMaxDistance() == true) {
						showMessage(BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);	
						currentZwischenziel+=1;
						
						if (currentZwischenziel<zwischenzielCounter) {
		    				currentZielObject=zwischenziele[currentZwischenziel];
							currentMaxDistance=zwischenzielAbstand[currentZwischenziel];
							checkZwischenpfeile ();
						} else {
							enterState(6);
						}
					} else {
						updateSize();
					}
				} else {
					enterState(6);
				}
			}
			break;
		// Reaching the landing spot also needs rueckflugBereit before the mission succeeds.
		case 6:		// Flug zum Landeplatz bereitmachen
			if (currentZielObject!=zielPunkt) {
				currentZielObject=zielPunkt;
				checkZwischenpfeile ();
			}
			missionsController.checkRueckflugMeldung (landebahnNummer);
			checkLandemeldung(0);
			
			if (checkMaxDistance() == true) {
				missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
				if (checkPlaneSpeed (0f,1f)  && rueckflugBereit) {
					enterState (7);
				}
			} else {
				missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize(); 	
			}
			break;
		// Both end states do nothing per frame.
		case 7:		// Die Rückflugmission ist zu ende
			break;
		case 8:		// Die Mission ist fehlgeschlagen
			break;
		}
	} 
	
	/// <summary>
	/// Only state 4 has exit work: it confirms the unload, starts the return flight and then enters
	/// state 5.
	/// </summary>
	void leaveState (int stateToLeave) {
		switch (stateToLeave) {
		case 0: 
			break;
		case 1: 
			break;
		case 2: 
			break;
		case 3: 
			break;
		case 4:
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK),3.5f);
			rueckflug ();
			
			enterState(5);
			
			break;	
		case 5:
			break;	
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		}
	}
	
	/// <summary>
	/// currentState is set before the entry actions, so anything they trigger sees the new state.
	/// </summary>
	void enterState (int neuerState) {
		currentState=neuerState;
		ZielPfeilClass  zielPfeil;
		switch (neuerState) {
		case 0:
			break;
		case 1:
			missionsHinweis=BP_Sprache.Text(99);
			showMessage(BP_Sprache.Text(99),3.5f);
			
			currentZielObject=abwurfzone.gameObject;
			checkZwischenpfeile();
			break;
		case 2:
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
			LaufZielPfeilClass laufzielPfeil=(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
			laufzielPfeil.activateOnly(BuschEnums.Interaktionsziel.abwurfbox);
			// The box is moved to the plane's pilot point and gets gravity, so it falls from the
			// plane.
			abwurfbox.transform.position=currentPlane.PilotPunkt.transform.position;
        	abwurfbox.rigidbody.useGravity=true;
			break;
		case 3:
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
			// Landing right after the drop skips the approach message.
			if (Time.time>schutzZeit) { // Wenn wir gleich in der Abwurfzone landen kommt keine Meldung
				showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG),3.5f);
			}			
			currentZielObject=zielPunkt;
			currentMaxDistance=maxZielAbstand;
			// Makes the target and its arrow component visible again for the landing approach.
			currentZielObject.renderer.enabled=true;	
			zielPfeil = (ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
			zielPfeil.enabled=true;
			zielPfeil.gameObject.renderer.enabled=true;
			checkZwischenpfeile();
			break;
		case 4:
			missionsController.starteAussteigMeldung(2);
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN);
			showDauerMessage(BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN));
			break;	
		case 5:
			
			break;
		
		case 6:
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG),3.5f);
			currentZielObject=zielPunkt;
			currentMaxDistance=maxZielAbstand;
			currentZielObject.renderer.enabled=true;		
			zielPfeil = (ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
			zielPfeil.enabled=true;
			zielPfeil.gameObject.renderer.enabled=true;
			checkZwischenpfeile();
			break;
		
		case 7:
			// Alle Zielpfeile deaktviieren
			
			laufzielPfeil=(LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
			laufzielPfeil.deactivateAll();
			
			missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH);
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH),3.5f);
			// Reports completion with a 3-second argument after turning off every run-target
			// arrow.
			missionAbgeschlossen(3f);
			break;
		case 8:
			// A crash message depends on the recovery cost: fully paid, a nonzero bill, or no cost
			// at all.
			switch (abbruchGrund) {
				case BuschEnums.Abbruchgrund.zeit: 
					missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN);
					break;
				case BuschEnums.Abbruchgrund.absturz:
					if (crashmelder.hatSpielerVollbezahlt()) {
						missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0,false)+" $";
					} else if (crashmelder.getBergekosten()!=0) {
						missionsHinweis=	BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0,false)+" $ "+BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
					} else {
						missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);
					}
					break;
				default:
					missionsHinweis=BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS);
					break;
			}
			showMessage(missionsHinweis,3.5f);
			
			missionAbgebrochen();
			
			break;
	    }
	}

	/// <summary>
	/// If "Model_Pilot" is not found, pilot stays null and state 4 retries the lookup every frame.
	/// </summary>
	void getPilotScript() {
		GameObject pilotObject=GameObject.Find("Model_Pilot");
		if (pilotObject!=null) {
			pilot=(PilotScript)pilotObject.GetComponent ("PilotScript");
		}
    }
	
}
