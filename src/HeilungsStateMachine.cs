/*
 * Drives a healing mission through numbered states. The player flies out past optional waypoints
 * to a landing strip, stops, leaves the plane and walks to an injured person or animal. There they
 * press Action until the indicator turns red, walk back, fly back past waypoints and land at the
 * start. initStateMachine must run first, and waehleInteraktionsZiel must pick the injured target
 * before state 5, which reads verletzter. processStatemachine is the per-update entry: it calls
 * checkTransition, which tests abort conditions and then the current state's exit condition, while
 * enterState and leaveState do each state's entry and exit work on the inherited fields
 * currentState, currentZielObject and currentMaxDistance.
 */
using System;
using UnityEngine;


public class HeilungsStateMachine : MissionStateMachine {

	//references
	private bool animationZurueckgesetzt = false;
	/// <summary>
	/// Amount subtracted from the indicator for each Action press in state 4.
	/// </summary>
	private int heilstaerke;
	/// <summary>
	/// The injured object chosen by waehleInteraktionsZiel; enterState(5) reads its Animator or
	/// TierVerletzungsController, so it must be set before that state is reached.
	/// </summary>
	public GameObject verletzter;

    /// <summary>
    /// Prepares a new mission: stores the time and healing strength, checks both runways, starts
    /// the repeating resetFotoGun call, sets up the indicator and arrows, then runs the base init.
    /// </summary>
    public void initStateMachine(float neueMissionsZeit, int indikatorstaerke,int neueHeilstaerke){
        checkZwischenpfeile();

        missionsZeit = neueMissionsZeit;
		heilstaerke = neueHeilstaerke;

		animationZurueckgesetzt = false;

		//missionsweite Settings
		if(startbahn == null){
			Debug.Log("Startbahn setzen!");
			Debug.Break();
		}
		if(landebahn == null){
			Debug.Log("Landebahn setzen!");
			Debug.Break();
		}
		
		fotoGunReset = false;
		// resetFotoGun runs for the first time after 1 second and then every 7 seconds.
		InvokeRepeating("resetFotoGun",1f,7f);
		LaufZielPfeilClass laufZielPfeil = (LaufZielPfeilClass) laufzielPunkt.GetComponent("LaufZielPfeilClass");
		
		
		//indikatorshit
		indikator = (IndikatorClass) GameObject.Find("IndikatorObjekt").GetComponent("IndikatorClass");

		initIndikator(indikatorstaerke,indikatorstaerke+1,-1,false);
		disablePfeile(false);
		base.initStateMachine();
		// The injured are on the map from the start; the base init has just switched the markers
		// off.
		mapIndikator mapIndi = (mapIndikator) laufzielPunkt.GetComponent("mapIndikator");
		mapIndi.showOnMap = true;
		// The countdown is only started here, and only updated and checked later, when
		// mitCountdown is set.
		if(mitCountdown){
			countDownTimer.initCountDown(missionsZeit);
		}
    }

	/// <summary>
	/// With both counters at 0, the test currentZwischenziel &lt; zwischenzielCounter fails, so
	/// states 0 and 6 move straight on to states 1 and 7.
	/// </summary>
	public void resetZwischenziele(){
		zwischenzielCounter = 0;
		currentZwischenziel = 0;
		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
	}
	/**
	 * waehlt das Interaktionsziel aus und laesst den Verletzten verletzt erscheinen
	 *  @param neuesZiel das zu waehlende Interaktionsziel
	 * */
	public void waehleInteraktionsZiel(BuschEnums.Interaktionsziel neuesZiel){

		interaktionsZiel = neuesZiel;
		LaufZielPfeilClass laufZielPfeil = (LaufZielPfeilClass) laufzielPunkt.GetComponent("LaufZielPfeilClass");
		laufZielPfeil.activateOnly(interaktionsZiel);
		// activateOnly leaves one object of the walk-target arrow active, and that object becomes
		// the injured target.
		verletzter = laufZielPfeil.getActiveObject();

		// Targets with an Animator play the Verletzt clip; others must carry a
		// TierVerletzungsController, whose die() is undone by live() in enterState(5).
		Animator animCntro = (Animator) verletzter.GetComponent("Animator");
		if(animCntro != null){
			animCntro.Play("Verletzt"); 
		}else{
			TierVerletzungsController tierCntro = (TierVerletzungsController) verletzter.GetComponent("TierVerletzungsController");
			tierCntro.die();
		}
	}

	
    /// <summary>
    /// Per-update entry point; it does nothing before the mission is active or after it is
    /// finished.
    /// </summary>
    public void processStatemachine(){
        if(!active || finished) return;
		// Runs once per mission, on the first update with fotoGunReset set: it selects action 1,
		// gives the pilot backPack0 and locks the pilot animation.
		if(!animationZurueckgesetzt && fotoGunReset){
			animationZurueckgesetzt = true;
			//Objecte deaktivieren
			ActionController actCon = (ActionController) pilotModell.GetComponent("ActionController");
			actCon.setAction(1);
			AnimController animCon = (AnimController) pilotModell.GetComponent("AnimController");
			animCon.gadget = AnimController.gadgetType.backPack0;
			animCon.setSperrStatus(true);

		}
        
		//Missionshandling
		updateStats();
		if(mitCountdown){ countDownTimer.updateCountdown();}
		// Walking distance is recalculated only in states 3 and 4, the states that test
		// checkMaxLaufDistance.
		if(currentState == 3 || currentState == 4){
			calculateLaufDistance();
		}
		
		checkTransition();
    }
    
    /// <summary>
    /// Tests abort conditions first, then the exit condition of the current state; states 8 and 9
    /// have no case, so once reached they cause no further transitions here.
    /// </summary>
    private void checkTransition(){
	
		// Once the mission has failed or succeeded, no transitions are tested any more.
		if(gescheitert || erfolgreich) return;
		if(wartetAufErfolg){pruefeErfolg();}
		
		//Absturz/ timer abgelaufen?
		if( flightTimer.getTime()>3 && crashmelder.getCrashState() ){
			abbruchGrund = BuschEnums.Abbruchgrund.absturz;
			enterState(9);
		}
		
		if(mitCountdown){
			if(!gescheitert && !erfolgreich && !wartetAufErfolg && flightTimer.getTime()>3 && countDownTimer.istAbgelaufen()){
				abbruchGrund = BuschEnums.Abbruchgrund.zeit;
				enterState(9);
			}
		}
		switch(currentState){
		case 0:
			//check for zwischenpunkte vorhanden?
			if(ohneZwischenpunkte){
				enterState(1);break;
			}
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1);
			if(currentZwischenziel < zwischenzielCounter){
				//check if you are there!
				if(checkMaxDistance()){
					showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);
					currentZwischenziel++;
					if(currentZwischenziel < zwischenzielCounter){
						currentZielObject = zwischenziele[currentZwischenziel];
						currentMaxDistance = zwischenzielAbstand[currentZwischenziel];
						checkZwischenpfeile();

					}else{	
						enterState(1);
					}
				}else{//ansonsten fliegen!
					updateSize();
				}
				
			}else{
				enterState(1);
			}
		break;
		//check landebahn
        case 1:
            // The landing report uses the outbound strip's number; state 7 passes 0 instead.
            checkLandemeldung(landebahn.nummer);
			if(checkMaxDistance()){
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
	            // Being within range is not enough; the plane must also pass checkPlaneSpeed(0,1)
	            // before state 2.
	            if(checkPlaneSpeed(0,1)){
	                enterState(2);
	            }
			}else{
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize();
			}
        break;
		case 2:
			//warte bis man ausgestiegen ist
			if(ausgestiegenStatus){
				enterState(3);
			}
		break;
		case 3:
				//warte aif die animation und dann zum personen
		    if(ausgestiegenStatus){

				AnimController animCon = (AnimController) pilotModell.GetComponent("AnimController");
				string startMessage = string.Empty;

				missionsHinweis = BP_Sprache.Text(100);

				// Within walking range the pilot animation is unlocked and a target-specific text
				// is shown before state 4; out of range the animation stays locked and the text is
				// hidden. The four animal values share one text, and every other non-verletzte
				// target shares a third.
				if(checkMaxLaufDistance()){
					animCon.setSperrStatus(false);
					if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
						startMessage = BP_Sprache.Text(129)+" \n";
					}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
							||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
							||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
							||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
						startMessage = BP_Sprache.Text(130)+" \n";

					}else{
						startMessage = BP_Sprache.Text(131)+" \n";
					}
					showDauerMessage(startMessage);
					enterState(4);
				}else{
					animCon.setSperrStatus(true);
					updateSize();
					hideDauerMessage();
				}
			}else{
				missionsHinweis = BP_Sprache.Text(104);
				hideDauerMessage();
			}
		break;
		case 4:
			//Heilen -> EXAKT
			if(checkMaxLaufDistance()){
				string untertext = string.Empty;
				if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
					untertext = BP_Sprache.Text(129)+" \n";
					untertext += BP_Sprache.Text(132);
				}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
					untertext = BP_Sprache.Text(130)+" \n";
					untertext += BP_Sprache.Text(133);
				}else{
					untertext = BP_Sprache.Text(131)+" \n";
					untertext += BP_Sprache.Text(134);
				}
				showDauerMessage(untertext);
				if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
					missionsHinweis = BP_Sprache.Text(129)+" "+BP_Sprache.Text(132);
				}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
					missionsHinweis = BP_Sprache.Text(130)+" "+BP_Sprache.Text(133);
				}else{
					missionsHinweis = BP_Sprache.Text(131)+" "+BP_Sprache.Text(134);
				}
		        // Each Action press lowers the indicator by heilstaerke. Status 2 ends the
		        // treatment and enters state 5; any other status gives a progress message and
		        // stays in state 4.
		        if(Input.GetButtonDown("Action")){
			        indikator.subtrahieren(heilstaerke); 
					if(indikator.getStatus() == 2 ){ // Indikator ist rot
						showMessage(BP_Sprache.Text(135),3.5f);
						enterState(5);
					}else{
						showMessage(BP_Sprache.Text(136),3.5f);
					}
		        }
			}else{
				// Leaving walking range during treatment shows a target-specific text on every
				// update, but the state stays 4 and the indicator is not changed.
				if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
				missionsHinweis = BP_Sprache.Text(144);
				showMessage(missionsHinweis,3.5f);
				}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
				missionsHinweis = BP_Sprache.Text(145);
				showMessage(missionsHinweis,3.5f);
				}else{
				missionsHinweis = BP_Sprache.Text(146);
				showMessage(missionsHinweis,3.5f);
				}
			}
			    
        break;
		case 5:
			//waehrend des Aufstehens des Verletztens
			missionsHinweis = BP_Sprache.Text(123);
			hideDauerMessage();
			updateSize();
			// The move to state 6 waits until the pilot is back in the plane; leaveState(5) then
			// starts the return flight.
			if(!ausgestiegenStatus){
				leaveState(5);//sonst Transition erst beim Rueckflug ...
			}
		break;
		case 6:
			
			//check for zwischenpunkte vorhanden?
			if(ohneZwischenpunkte){
				enterState(7);break;
			}
			missionsController.checkRueckflugMeldung(landebahnNummer);
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL)+" "+(currentZwischenziel+1);
			if(rueckflugBereit){
				if(currentZwischenziel < zwischenzielCounter){
					//check if you are there!
					if(checkMaxDistance()){
						showMessage(BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL)+" "+(currentZwischenziel+1)+" "+BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);
						currentZwischenziel++;
						if(currentZwischenziel < zwischenzielCounter){
							currentZielObject = zwischenziele[currentZwischenziel];
							currentMaxDistance = zwischenzielAbstand[currentZwischenziel];
							checkZwischenpfeile();
	
						}else{	
							enterState(7);
						}
					}else{//ansonsten fliegen!
						updateSize();
					}
					
				}else{
					enterState(7);
				}
			}
		break;
		case 7:
			//Startbahnpfeil wird eingeschaltet, Startbahn aendert sich
			if(currentZielObject != zielPunkt){
				currentZielObject = zielPunkt;
				checkZwischenpfeile();
			}
			
			missionsController.checkRueckflugMeldung(landebahnNummer);
			checkLandemeldung(0); // zum letztenmal das Flugzeug melden
			if(checkMaxDistance()){
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
				// Landing at the start also needs rueckflugBereit before state 8 ends the mission.
				if(checkPlaneSpeed(0,1) && rueckflugBereit){
	                enterState(8);
				}
			}else{
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize();
			}
		break;
        }
    }
	/// <summary>
	/// Only state 5 has exit work: a success message, rueckflug(), and the switch to state 6.
	/// </summary>
	private void leaveState(int stateToLeave){
		switch(stateToLeave){
		case 5:
			showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK),3.5f);
			rueckflug();
			enterState(6);
		break;
		}
		
	}
    /// <summary>
    /// Sets currentState first, then does the entry work of the new state: target object, allowed
    /// distance, arrow visibility and hint text.
    /// </summary>
    private void enterState(int neuerState){
            currentState  = neuerState;
            switch(neuerState){
            case 0:
            break;
            case 1:
                missionsHinweis = BP_Sprache.Text(118);
                currentZielObject = zielPunkt;
                currentMaxDistance = maxZielAbstand;
                //Object sichtbar
                currentZielObject.renderer.enabled = true;
                ZielPfeilClass pfeilCntro1 = (ZielPfeilClass) currentZielObject.GetComponent("ZielPfeilClass");
                pfeilCntro1.enabled = true;
				pfeilCntro1.gameObject.renderer.enabled = true;
				// checkZwischenpfeile runs after the target changes so that the arrows match the
				// new currentZielObject.
				checkZwischenpfeile();
            break;
            case 2:
                missionsHinweis = BP_Sprache.Text(119);
                missionsController.starteAussteigMeldung(1);
            break;
            case 3:
                //wenn OK
                missionsController.beendeAussteigMeldung();
                missionsHinweis = BP_Sprache.Text(100);
                currentZielObject = laufzielPunkt;
                currentMaxDistance = maxLaufZielAbstand;
                //Object sichtbar
                currentZielObject.renderer.enabled = true;
                LaufZielPfeilClass pfeilCntro2 = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
                pfeilCntro2.enabled = true;
				pfeilCntro2.gameObject.renderer.enabled = true;
				checkZwischenpfeile();
            break;
            case 4:
				if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
					missionsHinweis = BP_Sprache.Text(137)+" "+BP_Sprache.Text(132);
				}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
					missionsHinweis = BP_Sprache.Text(138)+" "+BP_Sprache.Text(133);
				}else{
					missionsHinweis = BP_Sprache.Text(139)+" "+BP_Sprache.Text(134);
				}
			break;
			// sperreAnim locks the pilot again after 3 seconds; meanwhile the injured target goes
			// back to its normal pose.
			case 5:
				if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzte){
					showMessage(BP_Sprache.Text(141)+"\n\n"+BP_Sprache.Text(140),3.5f);
				}else if(	interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletztesZebra
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe
						||	interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGazelle){
					showMessage(BP_Sprache.Text(142)+"\n\n"+BP_Sprache.Text(140),3.5f);
				}else{
					showMessage(BP_Sprache.Text(143)+"\n\n"+BP_Sprache.Text(140),3.5f);
				}
				Invoke("sperreAnim",3f);
				missionsHinweis = BP_Sprache.Text(123);
				Animator animCntro = (Animator) verletzter.GetComponent("Animator");
				if(animCntro != null){
					animCntro.Play("IdleStand");
				}else{
					TierVerletzungsController tierCntro = (TierVerletzungsController) verletzter.GetComponent("TierVerletzungsController");
					tierCntro.live();
				}
				
				// currentZielObject is still laufzielPunkt from state 3 here, so its arrow is
				// switched off before the target changes.
				LaufZielPfeilClass laufZielPfeil = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
                laufZielPfeil.enabled = false;
				
				//zielPunkt an Flugzeug bringen -> Flugzeugposition ist andere, von der aus der User aussteigt
				flugzeugZielPunkt.transform.position = flugzeugDummy.transform.position; 
                
                //Rueckflug
                currentZielObject = flugzeugZielPunkt;
                // The walking distance is kept because the plane is reached on foot.
                currentMaxDistance = maxLaufZielAbstand;
                //Object sichtbar
                currentZielObject.renderer.enabled = true;
                laufZielPfeil = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
                laufZielPfeil.enabled = true;
				laufZielPfeil.gameObject.renderer.enabled = true;
				checkZwischenpfeile();

			break;
			case 6:
			break;
			case 7:
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG),3.5f);
                //neues Ziel
                currentZielObject = zielPunkt;
                currentMaxDistance = maxZielAbstand;
                //Object sichtbar
                currentZielObject.renderer.enabled = true;
                pfeilCntro1 = (ZielPfeilClass) currentZielObject.GetComponent("ZielPfeilClass");
                pfeilCntro1.enabled = true;
				pfeilCntro1.gameObject.renderer.enabled = true;
				checkZwischenpfeile();
			break;
			case 8:
				missionsHinweis = BP_Sprache.Text(120);
				missionAbgeschlossen(3f);
			break;
			case 9:
				// For a crash there are three texts: the player paid the recovery in full, a
				// nonzero cost is still owed, or no cost arose.
				switch(abbruchGrund){
					case BuschEnums.Abbruchgrund.zeit:
						missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN);
						break;
					case BuschEnums.Abbruchgrund.absturz:
						if(crashmelder.hatSpielerVollbezahlt()){
							missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0);
							missionsHinweis = missionsHinweis+" $";
						}else if(crashmelder.getBergekosten() != 0){
							missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET);
							missionsHinweis = missionsHinweis+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0)+" $ ";
							missionsHinweis = missionsHinweis+" "+BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
						}else{
							missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);
						}
						break;
					default:
						missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS);
						break;
				}
				showMessage(missionsHinweis,3.5f);
				missionAbgebrochen();
			break;
            }
    }
	/// <summary>
	/// Called by Invoke 3 seconds after entering state 5; it locks the pilot animation and hides
	/// the permanent message.
	/// </summary>
	private void sperreAnim(){
		AnimController animCon = (AnimController) pilotModell.GetComponent("AnimController");
		animCon.setSperrStatus(true);
		hideDauerMessage();
	}
}
