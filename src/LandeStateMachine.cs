/*
 * Runs one mission as a per-frame state machine. It works through optional outbound waypoints to
 * zielPunkt, waits in STATE_LAND for the pilot to be in the plane and for Fire1, and then flies
 * back through waypoints to zielPunkt again. initStateMachine sets the mission time and the
 * unloading text. processStatemachine then drives checkTransition each frame. checkTransition
 * moves between states through enterState and leaveState, which do the one-time entry work. A
 * crash or an expired countdown, each counted only after 3 seconds of flight, ends the run in
 * STATE_NOSUCCESS.
 */
using UnityEngine;

public class LandeStateMachine : MissionStateMachine {
	/// <summary>
	/// currentState holds one of these ids. The STATE_B_ states are the return leg, reached only
	/// through leaveState(STATE_LAND).
	/// </summary>
	private const int STATE_START = 0, STATE_FLY_TO_ZIEL = 1, STATE_LAND = 2, STATE_B_ZURUECK = 3, STATE_B_FLY_TO_HOME = 4, STATE_B_COMPLETE = 5, STATE_NOSUCCESS = 6;
	/// <summary>
	/// Filled lazily by getPilotScript. It stays null when no Model_Pilot object exists, and then
	/// STATE_LAND does not wait for the pilot.
	/// </summary>
	private PilotScript pilot = null;
	private string ausladeText = string.Empty;
	
	/// <summary>
	/// The laufzielPunkt object must carry LaufZielPfeilClass, otherwise GetComponent yields null
	/// and deactivateAll throws. A missing startbahn or landebahn is only logged, not rejected. The
	/// countdown starts after base.initStateMachine, and only when mitCountdown is set.
	/// </summary>
	public void initStateMachine(float neueMissionsZeit, string neuerAusladetext) {
		checkZwischenpfeile();		
		missionsZeit = neueMissionsZeit;
		if (startbahn == null) {
		  Debug.Log("Startbahn setzen!");
		}
		if (landebahn == null) {
		  Debug.Log("Landebahn setzen!");
		}	
		
		fotoGunReset = false;
		// Unity calls resetFotoGun by name, first after 1 second and then every 7 seconds.
		InvokeRepeating("resetFotoGun", 1f, 7);
		
		LaufZielPfeilClass laufzielPfeil = (LaufZielPfeilClass)laufzielPunkt.GetComponent("LaufZielPfeilClass");
		laufzielPfeil.deactivateAll();	
		
		ausladeText = neuerAusladetext;

		disablePfeile(true);
		base.initStateMachine();
		if (mitCountdown) countDownTimer.initCountDown(missionsZeit);

   }
   
   /// <summary>
   /// With zwischenzielCounter at 0, STATE_START finds 0 &lt; 0 false and goes straight to
   /// STATE_FLY_TO_ZIEL.
   /// </summary>
   public void resetZwischenziele() {
	    zwischenzielCounter = 0;
		currentZwischenziel = 0;
	    missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
   }
   
   public void processStatemachine() {

		// Nothing runs until active is set, and nothing runs after finished.
		if (active && (!finished)) {
			updateStats();

			if (mitCountdown) countDownTimer.updateCountdown();
			checkTransition();
		}
	}
	   
	  /// <summary>
	  /// Once gescheitert or erfolgreich is set, no further transition is checked. After
	  /// enterState(STATE_NOSUCCESS) the switch sees state 6, which has no case, so nothing else
	  /// happens that frame.
	  /// </summary>
	  private void checkTransition() {
		if (gescheitert || erfolgreich) return;

		if (wartetAufErfolg) {
			pruefeErfolg();
		}

		// The first 3 seconds of flight timer time are ignored.
		if ((flightTimer.getTime() > 3.0f) && crashmelder.getCrashState()) {
		  abbruchGrund = BuschEnums.Abbruchgrund.absturz;
	      enterState(STATE_NOSUCCESS);
	   }
		
		// Time expiry is not checked while wartetAufErfolg is set.
		if (mitCountdown && (!gescheitert) && (!erfolgreich) && (!wartetAufErfolg)
		    && (flightTimer.getTime() > 3.0f) && countDownTimer.istAbgelaufen()) {
		  abbruchGrund = BuschEnums.Abbruchgrund.zeit;
	      enterState(STATE_NOSUCCESS);
	   }			
		
	   switch(currentState) {
	     case STATE_START:
	        if (ohneZwischenpunkte) {
				enterState(STATE_FLY_TO_ZIEL);
			} else {
			 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
 	         // Example with zwischenzielCounter 2: reaching waypoint 0 moves the target to
 	         // zwischenziele[1] with zwischenzielAbstand[1]. Reaching that raises the index to 2,
 	         // which equals the counter, so the state becomes STATE_FLY_TO_ZIEL. Both arrays need
 	         // at least zwischenzielCounter entries.
 	         if (currentZwischenziel < zwischenzielCounter) {
	            if (checkMaxDistance()) {
			      showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT), 3.5f);
			       currentZwischenziel++;
			       if (currentZwischenziel < zwischenzielCounter) {
				     currentZielObject = zwischenziele[currentZwischenziel]; 
                     currentMaxDistance = zwischenzielAbstand[currentZwischenziel];	
					 checkZwischenpfeile();
			       } else {
						enterState(STATE_FLY_TO_ZIEL);
					}
		   	   } else {
		       	 updateSize();
	   	   	   }
	        } else {
			enterState(STATE_FLY_TO_ZIEL);
			}
			}
	     break;
	     
	     case STATE_FLY_TO_ZIEL:
	        checkLandemeldung(landebahn.nummer);
	           if (checkMaxDistance()) {
	             missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
	             // The state moves on only inside the target distance and when
	             // checkPlaneSpeed(0,1.0f) passes. Moving back out of range restores the approach
	             // hint.
	             if (checkPlaneSpeed(0,1.0f)) {
	 			 enterState(STATE_LAND);
				 }
			   } else {
				 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				 updateSize();
			   }
	     break;
         
         case STATE_LAND:
		  // The pilot is looked up each frame until found. While the pilot is not in the plane,
		  // the state returns before showing the unloading text.
		  if (pilot == null) getPilotScript();
		  if (pilot != null && !pilot.istImFlieger()) return;
			
         missionsHinweis = ausladeText+"\n"+BP_Sprache.Text(BuschTexte.MISSION_PILOT_AUFTRAG_AUSLADEN);
         showDauerMessage(missionsHinweis);
         // GetButton is true for every frame the button is held, so one frame is enough.
         // leaveState calls rueckflug and then enters STATE_B_ZURUECK.
         if (Input.GetButton("Fire1")) {
           showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK), 3.5f);
           leaveState(STATE_LAND);
           }
         break;

	     case STATE_B_ZURUECK:
			if (ohneZwischenpunkte) {
			  enterState(STATE_B_FLY_TO_HOME);
			  return;
			}
			
			// The return leg waits for rueckflugBereit. If currentZwischenziel is not below
			// zwischenzielCounter, it heads straight home.
			if (rueckflugBereit) {
			   missionsController.checkRueckflugMeldung(landebahnNummer);
	  			 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
		 	         if (currentZwischenziel < zwischenzielCounter) {
			            if (checkMaxDistance()) {
					      	showMessage(BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT), 3.5f);
						       currentZwischenziel++;
					      if (currentZwischenziel < zwischenzielCounter) {
						     currentZielObject = zwischenziele[currentZwischenziel]; 
		                     currentMaxDistance = zwischenzielAbstand[currentZwischenziel];	
							 checkZwischenpfeile();
					      } else {
								enterState(STATE_B_FLY_TO_HOME);
							}
			   	   	   } else {
			       		 updateSize();
		   	   	   }
	        	} else {
					enterState(STATE_B_FLY_TO_HOME);
				}	
			}	   
	     break;
	     
	     case STATE_B_FLY_TO_HOME:
			// The target and arrows are reassigned only when they differ, so checkZwischenpfeile
			// runs once rather than every frame.
			if (currentZielObject != zielPunkt) {
				currentZielObject = zielPunkt;
				checkZwischenpfeile();
			}
	        checkLandemeldung(0);
	        missionsController.checkRueckflugMeldung(landebahnNummer);
	           if (checkMaxDistance()) {
	             missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
	             // Arrival and the speed check alone are not enough; rueckflugBereit must also
	             // hold.
	             if (checkPlaneSpeed(0,1.0f) && rueckflugBereit) {
	 			   enterState(STATE_B_COMPLETE);
			     }
			   } else {
				 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				 updateSize();
			   }
	     break;
	   }
   }
	     
	/// <summary>
	/// Only STATE_LAND has leave actions; any other id does nothing.
	/// </summary>
	private void leaveState(int stateToLeave) {
		switch(stateToLeave) {
			case STATE_LAND:
				rueckflug();
				enterState(STATE_B_ZURUECK);
			break;
		}
	}
   
   /// <summary>
   /// currentState is set before the entry actions, so the one-time setup runs once per call.
   /// </summary>
   private void enterState(int neuerState) {
      currentState = neuerState;
	  switch(neuerState) {
	    case STATE_START:
	   	break;
	     
	    // zielPunkt must have a renderer and a ZielPfeilClass component. STATE_B_FLY_TO_HOME
	    // repeats the same setup.
	    case STATE_FLY_TO_ZIEL:
		 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
		 showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG), 3.5f);
         currentZielObject = zielPunkt;
         currentMaxDistance = maxZielAbstand;
         currentZielObject.renderer.enabled = true;
         ZielPfeilClass currentZielPfeil = (ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
         currentZielPfeil.enabled = true;
         currentZielPfeil.gameObject.renderer.enabled = true;
		 checkZwischenpfeile();
	     break;
         
         case STATE_LAND:
         missionsController.starteAussteigMeldung(2);
         break;
	  
	    case STATE_B_ZURUECK:	
	     break;
	     
	    case STATE_B_FLY_TO_HOME:
		 missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
		 showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG), 3.5f);
         currentZielObject = zielPunkt;
         currentMaxDistance = maxZielAbstand;
         currentZielObject.renderer.enabled = true;
         ZielPfeilClass currentZPfeil = (ZielPfeilClass)currentZielObject.GetComponent("ZielPfeilClass");
         currentZPfeil.enabled = true;
         currentZPfeil.gameObject.renderer.enabled = true;
		 checkZwischenpfeile();
	     break;
	     
	    case STATE_B_COMPLETE:
	     missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH);
 		 showMessage(BP_Sprache.Text(BuschTexte.MISSION_ERFOLGREICH), 3.5f); 	
  	     this.missionAbgeschlossen(3);
	     break;
	     
	   case STATE_NOSUCCESS:
	   // For a crash, a fully paid recovery shows the paid amount. A nonzero cost shows the amount
	   // with the invoice text. A cost of 0 shows the no-cost text.
	   switch(abbruchGrund) {
 	    case BuschEnums.Abbruchgrund.zeit: 
		  missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN); 
		  break;
		case BuschEnums.Abbruchgrund.absturz: 
			if (crashmelder.hatSpielerVollbezahlt()) {
		 		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(), 0, false)+" $";
			} else
			if (crashmelder.getBergekosten() != 0) {
		  		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(), 0, false)+" $ "+BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
			} else
		  		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);		  
		  break;
		default:
		  missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS); 
		  break;
		}
		showMessage(missionsHinweis, 3.5f);  
  	   this.missionAbgebrochen();
 	   break; 
  	   }
  }

	/// <summary>
	/// Matches the exact name Model_Pilot. When nothing is found, pilot stays null and the search
	/// repeats on the next STATE_LAND frame.
	/// </summary>
	private void getPilotScript() {
	 	GameObject pilotObject = GameObject.Find("Model_Pilot");
		if (pilotObject != null) {
	 	 pilot = (PilotScript)pilotObject.GetComponent("PilotScript");
		}
	
	}

 }
