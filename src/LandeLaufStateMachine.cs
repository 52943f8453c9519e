/*
 * Runs a land-and-walk mission as a numbered state machine built on MissionStateMachine. The
 * states are: fly through optional waypoints (0), land at the target runway and come to a stop
 * (1), get out (2), walk to the walk-target point (3), stand within range and press Action (4),
 * walk back to the plane and board (5), fly back through the waypoints (6), land at the mission
 * end point (7), then complete (8) or fail (9). initStateMachine prepares a run and
 * waehleInteraktionsZiel picks the interaction target and walk radius; both must come before
 * ticking starts. processStatemachine runs every tick and calls checkTransition, which polls the
 * current state and moves on through enterState (entry actions) or leaveState (exit actions). All
 * steps share inherited fields such as currentState, currentZielObject, currentMaxDistance,
 * missionsHinweis and the waypoint arrays.
 */
using UnityEngine;

/// <summary> 
/// Landelauf Mission State Machine.
/// Erbt von der Basisklasse MissionStateMachine
/// </summary> 
public class LandeLaufStateMachine : MissionStateMachine {
	
	// Für Missionsgebundene Gadget - und Animatorsperrung.
	private bool animationZurueckgesetzt;
	
	
	/// <summary> 
	/// Konstruktor 
	/// </summary> 
	public LandeLaufStateMachine() {
	}
	

	/// <summary> 
	/// Initialisieren der StatusMachine
	/// </summary> 
	public void initStateMachine ( float neueMissionsZeit ) {
		// Initialisieren der spezifischen Objekte
		checkZwischenpfeile();
		// Stores the time limit, warns about unset runways, clears both one-shot flags and starts
		// the repeating call before running the base init. The map-marker line below must come
		// after base.initStateMachine so it overrides what that call set. missionsZeit is stored
		// even when no countdown is used.
		missionsZeit	= neueMissionsZeit;
		
		// This only writes to the log, and initialisation continues either way. State 1 later
		// reads landebahn.nummer.
		if(startbahn == null)
			Debug.Log("Startbahn setzen!");
		
		if(landebahn == null)
			Debug.Log("Landebahn setzen!");
		
		// Clearing this together with animationZurueckgesetzt re-arms the one-shot gadget and
		// animator block in processStatemachine for this run. That block fires on the first tick
		// where fotoGunReset is true again.
		fotoGunReset	= false;
		
		animationZurueckgesetzt = false;	// Für Missionsgebundene Gadget - & Animatorsperrung.
		
		// Unity's InvokeRepeating calls resetFotoGun by its string name, first after 1 second and
		// then every 7 seconds until cancelled. Renaming that method breaks the call without a
		// compile error.
		InvokeRepeating("resetFotoGun", 1, 7);
		disablePfeile(false);
		
		// Initialisieren aller anderen Objekte
		base.initStateMachine();
		
		// The walk-target point appears on the map from the start, even while the plane is still
		// in the air; the base init has just switched the markers off.
		mapIndikator mInd	= (mapIndikator) laufzielPunkt.GetComponent("mapIndikator");
		// GetComponent by string gives null when laufzielPunkt has no mapIndikator component, so
		// this line requires that component to be attached.
		mInd.showOnMap		= true;
		
		// The countdown starts last, with the time handed in. processStatemachine advances it
		// every tick, and checkTransition fails the mission with reason zeit once it has run out.
		if(mitCountdown) {
			countDownTimer.initCountDown(missionsZeit);
		}
	}
	
	
	/// <summary> 
	/// Festlegen der Punkte im Laufzielpfeil.
	/// Gleichzeitig Anpassen des Maximalen Abstandes zum Ziel.
	/// </summary>
	/// <param name="neuesZiel">
	/// Aktuelle Ziel.
	/// </param>
	public void waehleInteraktionsZiel(BuschEnums.Interaktionsziel neuesZiel) {
		// Records the target and sets the walk radius that enterState(3) later copies into
		// currentMaxDistance, so this must be called before the mission reaches state 3. The
		// radius is 6 for jeep, helikopter, jet, mechaniker and zelt, and 4 for verletzterElefant
		// and verletzteGiraffe. Any other target keeps whatever maxLaufZielAbstand already held;
		// for example, choosing zelt and then koffer leaves the radius at 6.
		interaktionsZiel		= neuesZiel;
		LaufZielPfeilClass lzpc = (LaufZielPfeilClass) laufzielPunkt.GetComponent("LaufZielPfeilClass");
		
		// Festlegen der richtigen maximalen Laufzieldistance.
		if(	  interaktionsZiel == BuschEnums.Interaktionsziel.jeep
				||interaktionsZiel == BuschEnums.Interaktionsziel.helikopter
				||interaktionsZiel == BuschEnums.Interaktionsziel.jet
		   )
			maxLaufZielAbstand = 6f;
		
		if (interaktionsZiel == BuschEnums.Interaktionsziel.mechaniker) {
			maxLaufZielAbstand = 6f;
		}
		
		if(interaktionsZiel == BuschEnums.Interaktionsziel.zelt)
			maxLaufZielAbstand = 6f;
		
		if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzterElefant)
			maxLaufZielAbstand = 4f;
		
		if(interaktionsZiel == BuschEnums.Interaktionsziel.verletzteGiraffe)
			maxLaufZielAbstand = 4f;
		
		// Hands the chosen target to the walk-target arrow component on laufzielPunkt. Like the
		// cast above, this requires a LaufZielPfeilClass component on that object.
		lzpc.activateOnly(interaktionsZiel);
	}
	
	/// <summary> 
	/// Setzte Zwischenziele zurück
	/// </summary> 
	public void resetZwischenziele () {
		// Restarts the waypoint sequence from index 0. While zwischenzielCounter stays 0, states 0
		// and 6 pass straight on, because currentZwischenziel (0) is not below the counter (0).
		// The hint shows the 1-based number, here 1.
		zwischenzielCounter		= 0;
		currentZwischenziel		= 0;
		missionsHinweis			= BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel + 1);
	}
	
	
	/// <summary> 
	/// Verarbeiten der Zustandsübergänge 
	/// </summary> 
	public void processStatemachine() {
		// Does nothing unless the mission is active and not finished. Each tick runs in a fixed
		// order: stats, the one-shot gadget block, the countdown, the walk distance for states 3
		// and 4, then checkTransition. Because of this order, transitions see the distance and
		// countdown values from the same tick.
		if(active && ! finished) {
			updateStats();
	
			// Für Missionsgebundene Gadget- & Animatorsperrung.
			if(!animationZurueckgesetzt && fotoGunReset) {
				// Sperre Animationen und halte ab 'fotoGunReset' für die Dauer
				// der Mission im deaktivierten Zustand.
				animationZurueckgesetzt = true;
				
				// The flag was set just above, before anything else, so this block runs at most
				// once per run. initStateMachine is the only place shown that clears the flag
				// again. The lookup requires an AnimController on pilotModell.
				AnimController animController = (AnimController) pilotModell.GetComponent("AnimController");
				
				// The gadget is cleared before the target switch. Only the mechaniker, statue,
				// jeep, gefahrgut and helikopter group then gets backPack1 back.
				animController.gadget 	= AnimController.gadgetType.nothing;
				animController.setSperrStatus(true);
				
				ActionController actController = (ActionController) pilotModell.GetComponent("ActionController");
				
				// Picks the ActionController action number by target group: 1 for the item group,
				// 1 plus backPack1 for the vehicle and mechanic group, 2 for the person group, and
				// 3 for tourist1, tourist2 and jet. Targets in none of these cases, such as
				// verletzterElefant and verletzteGiraffe, get no setAction call and keep the
				// cleared gadget.
				switch (interaktionsZiel) {
				case BuschEnums.Interaktionsziel.brunnen :
				case BuschEnums.Interaktionsziel.zelt :
				case BuschEnums.Interaktionsziel.koffer :
				case BuschEnums.Interaktionsziel.koffer2 :
				case BuschEnums.Interaktionsziel.laptopkoffer :
				case BuschEnums.Interaktionsziel.brieftasche :
				case BuschEnums.Interaktionsziel.kiste :
				case BuschEnums.Interaktionsziel.diamanten :
				case BuschEnums.Interaktionsziel.wildererwaffen :
					actController.setAction(1);
					break;
				case BuschEnums.Interaktionsziel.mechaniker :
				case BuschEnums.Interaktionsziel.statue :
				case BuschEnums.Interaktionsziel.jeep :
				case BuschEnums.Interaktionsziel.gefahrgut :
				case BuschEnums.Interaktionsziel.helikopter :
					animController.gadget = AnimController.gadgetType.backPack1;
					actController.setAction(1);
					break;
				case BuschEnums.Interaktionsziel.forscher :
				case BuschEnums.Interaktionsziel.touristen :
				case BuschEnums.Interaktionsziel.eingeborene :
				case BuschEnums.Interaktionsziel.Jaeger :
				case BuschEnums.Interaktionsziel.krieger :
				case BuschEnums.Interaktionsziel.schamane :
				case BuschEnums.Interaktionsziel.hueter1 :
				case BuschEnums.Interaktionsziel.hueter2 :
				case BuschEnums.Interaktionsziel.hueterin :
				case BuschEnums.Interaktionsziel.mechanikerAllein :
					actController.setAction(2);
					break;
				case BuschEnums.Interaktionsziel.tourist1 :
				case BuschEnums.Interaktionsziel.tourist2 :
				case BuschEnums.Interaktionsziel.jet :
					actController.setAction(3);
					break;
				}
			}
			
			// The countdown is advanced before checkTransition, so the expiry test there sees this
			// tick's value.
			if(mitCountdown) {
				countDownTimer.updateCountdown();
			}
			
			// The walk distance is only computed while the pilot heads for the walk target (3) or
			// stands at it (4). The checkMaxLaufDistance calls in those states run after this
			// within the same tick.
			if(currentState == 3 || currentState == 4) {
				calculateLaufDistance();
			}
			
			
			checkTransition ();
		}
	}
	
	
	/// <summary> 
	/// Prüft auf Zustandsübergang 
	/// </summary> 
	private void checkTransition() {
		// Once the mission is marked failed or successful, nothing below runs, including the crash
		// and timeout tests.
		if(gescheitert || erfolgreich) {
			return;
		}
		
		// pruefeErfolg is polled while waiting for success, but the crash test and the state
		// switch below still run in the same call.
		if(wartetAufErfolg) {
			pruefeErfolg();
		}
		
		
		// Absturz nach mindestens 3 Sekunden Flugzeit
		if((flightTimer.getTime() > 3f) && crashmelder.getCrashState()) {
			// A crash state is ignored during the first 3 seconds of flight time; for example, at
			// 2.5 seconds it does not fail the mission. After enterState(9), the state switch
			// below has no case for 9 and does nothing.
			abbruchGrund	= BuschEnums.Abbruchgrund.absturz;
			enterState (9);
		}

		// Countdown aktiv, nicht erfolgreich beendet und abgelaufen
		if(mitCountdown && !gescheitert && !erfolgreich && !wartetAufErfolg && (flightTimer.getTime() > 3f) && countDownTimer.istAbgelaufen()) {
			// A timeout fails the mission only if it is not already decided or waiting for
			// success, and only after the same 3-second grace. It uses failure state 9 with reason
			// zeit, which the entry actions of state 9 turn into the hint text.
			abbruchGrund	= BuschEnums.Abbruchgrund.zeit;
			enterState (9);
		}
		
		// These are the per-tick checks for each state. States 8 and 9 have no case, so after
		// entering either of them this switch does nothing.
		switch (currentState) {
			// Prüft Zwischenziel
			case 0:
				// Without waypoints, state 0 hands over to the landing state on its first tick.
				if(ohneZwischenpunkte) {
					enterState (1);
					break;
				}
				
				// The hint shows the waypoint number 1-based; with currentZwischenziel at 0 it
				// ends in 1.
				missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel + 1);
				
				// Abfrage nach Zwischenzielen
				if(currentZwischenziel < zwischenzielCounter) {
					// Waypoint walk, for example with zwischenzielCounter 2. Reaching waypoint 0
					// raises currentZwischenziel to 1 and loads zwischenziele[1] and
					// zwischenzielAbstand[1] as the new target and radius. Reaching that one
					// raises the index to 2, which equals the counter, so enterState(1) follows.
					// Both arrays therefore need at least zwischenzielCounter entries.
					if(checkMaxDistance()) {
						showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN) + " " + (currentZwischenziel + 1) + " " + BP_Sprache.Text(BuschTexte.MISSION_ERREICHT), 3.5f);
						currentZwischenziel++;
						
						if(currentZwischenziel < zwischenzielCounter) {
							currentZielObject		= zwischenziele[currentZwischenziel];
							currentMaxDistance		= zwischenzielAbstand[currentZwischenziel];
							checkZwischenpfeile();
						}
						else {
							enterState(1);
						}
					}
					else {
						updateSize();
					}
				}
				else {
					// This branch runs when the index is already at or past the counter, for
					// example a counter of 0.
					enterState (1);
				}
				break;
				
			// Prüfen der Landung -> 1 == Landebahn 1
			case 1:			
				// Landmeldung erhalten ?!
				checkLandemeldung (landebahn.nummer);		
				
				// The landing counts once the plane is within currentMaxDistance of zielPunkt
				// (both set on entering state 1) and checkPlaneSpeed(0f, 1f) returns true. If the
				// plane is in range but fails the speed check, the state holds and checks again
				// next tick.
				if(checkMaxDistance()) {
					missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
					
					if(checkPlaneSpeed(0f, 1f)) {
						enterState (2);
					}
				}
				else {
					missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
					updateSize();
				}
				break;
				
			// Prüfen des erfolgreichen Aussteigens 
			case 2:
				// Frage nach der Erlaubnis aus zu steigen
				if(ausgestiegenStatus) {
					// Moves on to state 3 on the first tick ausgestiegenStatus is true. Entering
					// state 3 ends the get-out prompt that enterState(2) started.
					enterState (3);
				}
				break;
				
			// Prüfen des Lauf für den Scan.
			case 3:
				// The on-foot flag is re-checked every tick. If the pilot is back inside, the
				// persistent message is hidden and a different hint is shown, but the state stays
				// 3.
				if(ausgestiegenStatus) {		
					missionsHinweis	= BP_Sprache.Text(100);
					
					if(checkMaxLaufDistance()) {
						// The persistent message is built from two text IDs joined by "! " and a
						// newline, plus a second line. The same per-target table appears again in
						// state 4, so a change here needs the same change there. Targets missing
						// from the switch, such as verletzterElefant, leave the string empty, and
						// it is still passed to showDauerMessage.
						string scanNotification = string.Empty;
						
						switch (interaktionsZiel) {
						case BuschEnums.Interaktionsziel.brunnen :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(150) + "! \n";
							scanNotification += BP_Sprache.Text(173);
							break;
						case BuschEnums.Interaktionsziel.mechaniker :
						case BuschEnums.Interaktionsziel.jeep :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(151) + "! \n";
							scanNotification += BP_Sprache.Text(174);
							break;
						case BuschEnums.Interaktionsziel.koffer :
						case BuschEnums.Interaktionsziel.koffer2 :
						case BuschEnums.Interaktionsziel.laptopkoffer :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(152) + "! \n";
							scanNotification += BP_Sprache.Text(175);
							break;
						case BuschEnums.Interaktionsziel.brieftasche :
							scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(153) + "! \n";
							scanNotification += BP_Sprache.Text(176);
							break;
						case BuschEnums.Interaktionsziel.kiste :
							scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(154) + "! \n";
							scanNotification += BP_Sprache.Text(176);
							break;
						case BuschEnums.Interaktionsziel.gefahrgut :
							scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(155) + "! \n";
							scanNotification += BP_Sprache.Text(177);
							break;
						case BuschEnums.Interaktionsziel.statue :
							scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(156) + "! \n";
							scanNotification += BP_Sprache.Text(178);
							break;
						case BuschEnums.Interaktionsziel.zelt :
							scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(157) + "! \n";
							scanNotification += BP_Sprache.Text(179);
							break;
						case BuschEnums.Interaktionsziel.diamanten :
							scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(158) + "! \n";
							scanNotification += BP_Sprache.Text(176);
							break;
						case BuschEnums.Interaktionsziel.wildererwaffen :
							scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(160) + "! \n";
							scanNotification += BP_Sprache.Text(180);
							break;
						case BuschEnums.Interaktionsziel.helikopter :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(161) + "! \n";
							scanNotification += BP_Sprache.Text(181);
							break;
						case BuschEnums.Interaktionsziel.jet :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(162) + "! \n";
							scanNotification += BP_Sprache.Text(182);
							break;
						case BuschEnums.Interaktionsziel.forscher :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(163) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.touristen :
							scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(164) + "! \n";
							scanNotification += BP_Sprache.Text(184);
							break;
						case BuschEnums.Interaktionsziel.eingeborene :
							scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(165) + "! \n";
							scanNotification += BP_Sprache.Text(185);
							break;
						case BuschEnums.Interaktionsziel.hueter1 :
						case BuschEnums.Interaktionsziel.hueter2 :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(166) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.Jaeger :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(167) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.krieger :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(168) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.schamane :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(169) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.hueterin :
							scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(170) + "! \n";
							scanNotification += BP_Sprache.Text(186);
							break;
						case BuschEnums.Interaktionsziel.tourist1 :
						case BuschEnums.Interaktionsziel.tourist2 :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(171) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						case BuschEnums.Interaktionsziel.mechanikerAllein :
							scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(172) + "! \n";
							scanNotification += BP_Sprache.Text(183);
							break;
						}
						
						showDauerMessage(scanNotification);
						// Entering state 4 sets the target-specific hint. The walk target stays
						// laufzielPunkt.
						enterState (4);
					}
					else {
						updateSize();
						hideDauerMessage();
					}
				} else {
					missionsHinweis = BP_Sprache.Text(104);
					hideDauerMessage();
				}
				break;
				
			// Prüfen ob im großem Radius um des Ziel
			case 4:
				// State 4 is re-evaluated every tick. In range, it unlocks the animator and
				// rebuilds both the persistent message and the hint on each tick. Out of range, it
				// locks the animator again and calls showMessage with the warning on each tick. It
				// never goes back to state 3.
				AnimController animController = (AnimController) pilotModell.GetComponent("AnimController");
				
				if(checkMaxLaufDistance()) {
					string scanNotification = string.Empty;
					
					// The animator is unlocked only while in range and the else branch locks it
					// again, so stepping out and back in toggles the lock.
					animController.setSperrStatus(false);
					
					switch (interaktionsZiel) {
					case BuschEnums.Interaktionsziel.brunnen :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(150) + "! \n";
						scanNotification += BP_Sprache.Text(173);
						break;
					case BuschEnums.Interaktionsziel.mechaniker :
					case BuschEnums.Interaktionsziel.jeep :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(151) + "! \n";
						scanNotification += BP_Sprache.Text(174);
						break;
					case BuschEnums.Interaktionsziel.koffer :
					case BuschEnums.Interaktionsziel.koffer2 :
					case BuschEnums.Interaktionsziel.laptopkoffer :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(152) + "! \n";
						scanNotification += BP_Sprache.Text(175);
						break;
					case BuschEnums.Interaktionsziel.brieftasche :
						scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(153) + "! \n";
						scanNotification += BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.kiste :
						scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(154) + "! \n";
						scanNotification += BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.gefahrgut :
						scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(155) + "! \n";
						scanNotification += BP_Sprache.Text(177);
						break;
					case BuschEnums.Interaktionsziel.statue :
						scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(156) + "! \n";
						scanNotification += BP_Sprache.Text(178);
						break;
					case BuschEnums.Interaktionsziel.zelt :
						scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(157) + "! \n";
						scanNotification += BP_Sprache.Text(179);
						break;
					case BuschEnums.Interaktionsziel.diamanten :
						scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(158) + "! \n";
						scanNotification += BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.wildererwaffen :
						scanNotification = BP_Sprache.Text(149) + " " + BP_Sprache.Text(160) + "! \n";
						scanNotification += BP_Sprache.Text(180);
						break;
					case BuschEnums.Interaktionsziel.helikopter :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(161) + "! \n";
						scanNotification += BP_Sprache.Text(181);
						break;
					case BuschEnums.Interaktionsziel.jet :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(162) + "! \n";
						scanNotification += BP_Sprache.Text(182);
						break;
					case BuschEnums.Interaktionsziel.forscher :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(163) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.touristen :
						scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(164) + "! \n";
						scanNotification += BP_Sprache.Text(184);
						break;
					case BuschEnums.Interaktionsziel.eingeborene :
						scanNotification = BP_Sprache.Text(159) + " " + BP_Sprache.Text(165) + "! \n";
						scanNotification += BP_Sprache.Text(185);
						break;
					case BuschEnums.Interaktionsziel.hueter1 :
					case BuschEnums.Interaktionsziel.hueter2 :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(166) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.Jaeger :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(167) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.krieger :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(168) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.schamane :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(169) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.hueterin :
						scanNotification = BP_Sprache.Text(148) + " " + BP_Sprache.Text(170) + "! \n";
						scanNotification += BP_Sprache.Text(186);
						break;
					case BuschEnums.Interaktionsziel.tourist1 :
					case BuschEnums.Interaktionsziel.tourist2 :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(171) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.mechanikerAllein :
						scanNotification = BP_Sprache.Text(147) + " " + BP_Sprache.Text(172) + "! \n";
						scanNotification += BP_Sprache.Text(183);
						break;
					}
					
					showDauerMessage(scanNotification);
					
					// This is the same hint table as in enterState(4). eingeborene uses a two-part
					// text without ID 187.
					switch (interaktionsZiel) {
					case BuschEnums.Interaktionsziel.brunnen :
						missionsHinweis = BP_Sprache.Text(150) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(173);
						break;
					case BuschEnums.Interaktionsziel.mechaniker :
					case BuschEnums.Interaktionsziel.jeep :
						missionsHinweis = BP_Sprache.Text(151) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(174);
						break;
					case BuschEnums.Interaktionsziel.koffer :
					case BuschEnums.Interaktionsziel.koffer2 :
					case BuschEnums.Interaktionsziel.laptopkoffer :
						missionsHinweis = BP_Sprache.Text(152) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(175);
						break;
					case BuschEnums.Interaktionsziel.brieftasche :
						missionsHinweis = BP_Sprache.Text(153) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.kiste :
						missionsHinweis = BP_Sprache.Text(154) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.gefahrgut :
						missionsHinweis = BP_Sprache.Text(155) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(177);
						break;
					case BuschEnums.Interaktionsziel.statue :
						missionsHinweis = BP_Sprache.Text(156) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(178);
						break;
					case BuschEnums.Interaktionsziel.zelt :
						missionsHinweis = BP_Sprache.Text(157) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(179);
						break;
					case BuschEnums.Interaktionsziel.diamanten :
						missionsHinweis = BP_Sprache.Text(158) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
						break;
					case BuschEnums.Interaktionsziel.wildererwaffen :
						missionsHinweis = BP_Sprache.Text(160) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(180);
						break;
					case BuschEnums.Interaktionsziel.helikopter :
						missionsHinweis = BP_Sprache.Text(161) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(181);
						break;
					case BuschEnums.Interaktionsziel.jet :
						missionsHinweis = BP_Sprache.Text(162) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(182);
						break;
					case BuschEnums.Interaktionsziel.forscher :
						missionsHinweis = BP_Sprache.Text(163) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.touristen :
						missionsHinweis = BP_Sprache.Text(164) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(184);
						break;
					case BuschEnums.Interaktionsziel.eingeborene :
						missionsHinweis = BP_Sprache.Text(188) + " " + BP_Sprache.Text(185);
						break;
					case BuschEnums.Interaktionsziel.hueter1 :
					case BuschEnums.Interaktionsziel.hueter2 :
						missionsHinweis = BP_Sprache.Text(166) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.Jaeger :
						missionsHinweis = BP_Sprache.Text(167) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.krieger :
						missionsHinweis = BP_Sprache.Text(168) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.schamane :
						missionsHinweis = BP_Sprache.Text(169) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.hueterin :
						missionsHinweis = BP_Sprache.Text(170) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(186);
						break;
					case BuschEnums.Interaktionsziel.tourist1 :
					case BuschEnums.Interaktionsziel.tourist2 :
						missionsHinweis = BP_Sprache.Text(171) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					case BuschEnums.Interaktionsziel.mechanikerAllein :
						missionsHinweis = BP_Sprache.Text(172) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
						break;
					}
				
					// Unity's Input.GetButtonDown is true only on the frame the button goes down,
					// so holding it triggers once. The name "Action" must match an entry in the
					// project's input settings.
					if(Input.GetButtonDown("Action")) {
						// Only the item targets, zelt through wildererwaffen, hide the walk-target
						// arrows here. The other listed cases just break, and state 5 is entered
						// for every target either way.
						switch (interaktionsZiel) {
							case BuschEnums.Interaktionsziel.brunnen :
							case BuschEnums.Interaktionsziel.mechaniker :
							case BuschEnums.Interaktionsziel.statue :
							case BuschEnums.Interaktionsziel.jeep :
							case BuschEnums.Interaktionsziel.helikopter :
								break;
							case BuschEnums.Interaktionsziel.zelt :
							case BuschEnums.Interaktionsziel.koffer :
							case BuschEnums.Interaktionsziel.koffer2 :
							case BuschEnums.Interaktionsziel.laptopkoffer :
							case BuschEnums.Interaktionsziel.brieftasche :
							case BuschEnums.Interaktionsziel.kiste :
							case BuschEnums.Interaktionsziel.gefahrgut :
							case BuschEnums.Interaktionsziel.diamanten :
							case BuschEnums.Interaktionsziel.wildererwaffen :
								LaufZielPfeilClass lzpc = (LaufZielPfeilClass) laufzielPunkt.GetComponent("LaufZielPfeilClass");
				
								lzpc.deactivateAll();
								break;
							case BuschEnums.Interaktionsziel.forscher :
							case BuschEnums.Interaktionsziel.touristen :
							case BuschEnums.Interaktionsziel.eingeborene :
							case BuschEnums.Interaktionsziel.Jaeger :
							case BuschEnums.Interaktionsziel.krieger :
							case BuschEnums.Interaktionsziel.schamane :
							case BuschEnums.Interaktionsziel.hueter1 :
							case BuschEnums.Interaktionsziel.hueter2 :
							case BuschEnums.Interaktionsziel.hueterin :
							case BuschEnums.Interaktionsziel.tourist1 :
							case BuschEnums.Interaktionsziel.tourist2 :
							case BuschEnums.Interaktionsziel.mechanikerAllein :
							case BuschEnums.Interaktionsziel.jet :
								break;
						}

						// Any press within range ends the interaction, including presses for
						// targets that are not listed in the switch above.
						enterState (5);
					}
				}
				else {
					// Out of range, the animator is locked again and the warning is built from ID
					// 189 plus a target-specific ID.
					animController.setSperrStatus(true);
					
					switch (interaktionsZiel) {
					case BuschEnums.Interaktionsziel.brunnen :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(190) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.mechaniker :
					case BuschEnums.Interaktionsziel.jeep :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(191) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.koffer :
					case BuschEnums.Interaktionsziel.koffer2 :
					case BuschEnums.Interaktionsziel.laptopkoffer :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(192) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.brieftasche :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(193) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.kiste :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(194) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.gefahrgut :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(195) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.statue :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(196) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.zelt :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(197) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.diamanten :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(198) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.wildererwaffen :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(199) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.helikopter :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(200) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.jet :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(201) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.forscher :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(202) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.touristen :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(203) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.eingeborene :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(204) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.hueter1 :
					case BuschEnums.Interaktionsziel.hueter2 :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(205) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.Jaeger :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(206) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.krieger :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(207) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.schamane :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(208) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.hueterin :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(209) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.tourist1 :
					case BuschEnums.Interaktionsziel.tourist2 :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(210) + "!" ;
						break;
					case BuschEnums.Interaktionsziel.mechanikerAllein :
						missionsHinweis = BP_Sprache.Text(189) + " - " + BP_Sprache.Text(211) + "!" ;
						break;
					}
					
					// Called again on every out-of-range tick, with the hint that was just
					// assigned above.
					showMessage (missionsHinweis, 3.5f);
				}
				break;
				
			// Prüfen des erfolgreichen Aussteigens 
			case 5:
				// State 5 waits for the pilot to board. When ausgestiegenStatus turns false,
				// leaveState(5) runs the exit actions and moves on to state 6.
				missionsHinweis = BP_Sprache.Text(123);
				hideDauerMessage();
				updateSize();
				
				// Frage nach der Erlaubnis ein zu steigen
				if(!ausgestiegenStatus) {
					leaveState(5);
				}
				break;
				
			// Prüfen des Rückfluges bis zum Zwischenziel oder Ziel
			case 6:
				// Like state 0: without waypoints, the mission goes straight to the final
				// approach.
				if(ohneZwischenpunkte) {
					enterState (7);
					break;
				}
				
				// Polled every tick, and waypoint progress waits until rueckflugBereit is true.
				// currentZwischenziel is not reset here, so the return leg continues from its
				// current value. After a completed outbound leg that value equals the counter, and
				// state 7 follows at once unless resetZwischenziele has set it back to 0.
				missionsController.checkRueckflugMeldung(landebahnNummer);
				missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL) + " " + (currentZwischenziel + 1);
				
				
				// Rückflugsmeldung erhalten ?!
				if(rueckflugBereit) {
					// Same iteration as in state 0, with the return-flight text in the message.
					if(currentZwischenziel < zwischenzielCounter) {
						if(checkMaxDistance()) {
							showMessage(BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL) + " " + (currentZwischenziel + 1) + " " + BP_Sprache.Text(BuschTexte.MISSION_ERREICHT), 3.5f);
							currentZwischenziel++;
							
							if(currentZwischenziel < zwischenzielCounter) {
								currentZielObject		= zwischenziele[currentZwischenziel];
								currentMaxDistance		= zwischenzielAbstand[currentZwischenziel];
								checkZwischenpfeile();
							}
							else {
								enterState(7);
							}
						}
						else {
							updateSize();
						}
					}
					else {
						enterState (7);
					}
				}
				break;
				
			// Prüft auf Missionsende
			case 7:
				// The target is switched back to the mission end point only when it differs, so
				// checkZwischenpfeile runs once on the change rather than every tick.
				if(currentZielObject != zielPunkt) {
					currentZielObject	= zielPunkt;
					checkZwischenpfeile();
				}
				
				// Rückflug- & Landemeldung erhalten ?!
				missionsController.checkRueckflugMeldung(landebahnNummer);
				// Unlike state 1, the landing message here is checked with runway number 0 instead
				// of landebahn.nummer.
				checkLandemeldung (0);	
				
				if(checkMaxDistance()) {
					missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
					
					// Completion needs all three conditions in the same tick: in range, passing
					// the speed check, and return flight ready.
					if(checkPlaneSpeed(0f, 1f) && rueckflugBereit) {
						enterState (8);
					}
				}
				else {
					missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
					updateSize();
				}
				break;
			}
	}
	
	
	/// <summary> 
	/// Verlässt den State und betritt den Folgestate
	/// </summary> 
	private void leaveState(int stateToLeave) {
		// Only state 5 has exit actions; any other value does nothing. The order is message, then
		// rueckflug(), then enterState(6).
		switch (stateToLeave) {
			case 5 :
				showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK), 3.5f);
				rueckflug();
				enterState(6);
				break;
		}
	}
	
	
	/// <summary> 
	/// Enterte den State
	/// </summary> 
	private void enterState(int neuerState) {
		// currentState is set before the entry actions run, so anything they call already sees the
		// new state. Calling this again with the current state repeats its entry actions.
		currentState = neuerState;
		
		switch (neuerState) {
			case 0:
				break;
			
			case 1:
				// Switches the target to the mission end point with radius maxZielAbstand and
				// makes its renderer and arrow component active.
				missionsHinweis		= BP_Sprache.Text(118);
				
				// Zielpfeil - Zielpunkt
				currentZielObject	= zielPunkt;
				currentMaxDistance	= maxZielAbstand;
				
				// Zielpunkt auf sichtbar: active
				currentZielObject.renderer.enabled = true;
		        // zpc is declared here and reused in case 7. All sections of one C# switch share a
		        // single declaration scope, and case 7 assigns the variable before using it.
		        ZielPfeilClass zpc = (ZielPfeilClass) currentZielObject.GetComponent("ZielPfeilClass");
		        zpc.enabled = true;
				zpc.gameObject.renderer.enabled = true;
				
				checkZwischenpfeile();				
				break;
				
			case 2:
				missionsHinweis		= BP_Sprache.Text(119);
				
				// Starts the get-out prompt; enterState(3) ends it with beendeAussteigMeldung.
				missionsController.starteAussteigMeldung(1);
				break;
				
			// Übergangs-State zwischen 'Ausgestiegen' und 'Scan fertig'.
			// Setzt den Zielpunkt auf den LaufZielPunkt.
			case 3:
				missionsController.beendeAussteigMeldung ();
				
				// Animatorsperrung für Voruebergehend.
				AnimController animController = (AnimController) pilotModell.GetComponent("AnimController");
				
				// The animator is locked on entering the walk. The one-shot block in
				// processStatemachine and the tick logic of state 4 change it later.
				animController.setSperrStatus(true);
				
				missionsHinweis		= BP_Sprache.Text(100);
				
				// Laufer-Pfeil - Zielpunkt
				currentZielObject	= laufzielPunkt;
				// Uses the radius chosen by waehleInteraktionsZiel, so that call must already have
				// happened.
				currentMaxDistance	= maxLaufZielAbstand;
				
				// Zielpunkt auf sichtbar: active
				currentZielObject.renderer.enabled = true;
		        // lzpc is declared here and reassigned in case 5, because the switch sections
		        // share one scope.
		        LaufZielPfeilClass lzpc = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
		        lzpc.enabled = true;
				lzpc.gameObject.renderer.enabled = true;
				
				checkZwischenpfeile();
				break;
				
			// Übergangs-State zwischen 'Scan im Gange' und 'Scan fertig'.
			case 4:
				// This is the same hint table as in the in-range branch of state 4, which rewrites
				// the hint on each tick anyway.
				switch (interaktionsZiel) {
				case BuschEnums.Interaktionsziel.brunnen :
					missionsHinweis = BP_Sprache.Text(150) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(173);
					break;
				case BuschEnums.Interaktionsziel.mechaniker :
				case BuschEnums.Interaktionsziel.jeep :
					missionsHinweis = BP_Sprache.Text(151) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(174);
					break;
				case BuschEnums.Interaktionsziel.koffer :
				case BuschEnums.Interaktionsziel.koffer2 :
				case BuschEnums.Interaktionsziel.laptopkoffer :
					missionsHinweis = BP_Sprache.Text(152) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(175);
					break;
				case BuschEnums.Interaktionsziel.brieftasche :
					missionsHinweis = BP_Sprache.Text(153) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
					break;
				case BuschEnums.Interaktionsziel.kiste :
					missionsHinweis = BP_Sprache.Text(154) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
					break;
				case BuschEnums.Interaktionsziel.gefahrgut :
					missionsHinweis = BP_Sprache.Text(155) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(177);
					break;
				case BuschEnums.Interaktionsziel.statue :
					missionsHinweis = BP_Sprache.Text(156) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(178);
					break;
				case BuschEnums.Interaktionsziel.zelt :
					missionsHinweis = BP_Sprache.Text(157) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(179);
					break;
				case BuschEnums.Interaktionsziel.diamanten :
					missionsHinweis = BP_Sprache.Text(158) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(176);
					break;
				case BuschEnums.Interaktionsziel.wildererwaffen :
					missionsHinweis = BP_Sprache.Text(160) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(180);
					break;
				case BuschEnums.Interaktionsziel.helikopter :
					missionsHinweis = BP_Sprache.Text(161) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(181);
					break;
				case BuschEnums.Interaktionsziel.jet :
					missionsHinweis = BP_Sprache.Text(162) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(182);
					break;
				case BuschEnums.Interaktionsziel.forscher :
					missionsHinweis = BP_Sprache.Text(163) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.touristen :
					missionsHinweis = BP_Sprache.Text(164) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(184);
					break;
				case BuschEnums.Interaktionsziel.eingeborene :
					missionsHinweis = BP_Sprache.Text(188) + " " + BP_Sprache.Text(185);
					break;
				case BuschEnums.Interaktionsziel.hueter1 :
				case BuschEnums.Interaktionsziel.hueter2 :
					missionsHinweis = BP_Sprache.Text(166) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.Jaeger :
					missionsHinweis = BP_Sprache.Text(167) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.krieger :
					missionsHinweis = BP_Sprache.Text(168) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.schamane :
					missionsHinweis = BP_Sprache.Text(169) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.hueterin :
					missionsHinweis = BP_Sprache.Text(170) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(186);
					break;
				case BuschEnums.Interaktionsziel.tourist1 :
				case BuschEnums.Interaktionsziel.tourist2 :
					missionsHinweis = BP_Sprache.Text(171) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				case BuschEnums.Interaktionsziel.mechanikerAllein :
					missionsHinweis = BP_Sprache.Text(172) + " " + BP_Sprache.Text(187) + " " + BP_Sprache.Text(183);
					break;
				}
				
		       break;
				
			// Exit-Status, nach positivem Abfragen der Aktion
			case 5:
				// Unity's Invoke calls sperreAnim by name once, 3 seconds from now. It locks the
				// animator that state 4 unlocked and hides the persistent message. The state
				// machine does not wait for it.
				Invoke("sperreAnim", 3.0f);
				
				showMessage(BP_Sprache.Text(116)+"!", 3.5f);
				missionsHinweis			= BP_Sprache.Text(123);
				
				// Zielpfeil - LaufZielpunkt
				lzpc = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
		        lzpc.enabled 			= false;
				
				// The position of flugzeugDummy is copied into the plane target point once, here,
				// at the moment state 5 is entered.
				flugzeugZielPunkt.transform.position = flugzeugDummy.transform.position;
				
				currentZielObject	= flugzeugZielPunkt;
				// The walk radius is reused for walking back to the plane.
				currentMaxDistance	= maxLaufZielAbstand;
				
				// Flugzeug-Zielpunkt auf sichtbar: active
				currentZielObject.renderer.enabled	= true;
		        lzpc = (LaufZielPfeilClass) currentZielObject.GetComponent("LaufZielPfeilClass");
		        lzpc.enabled						= true;
				lzpc.gameObject.renderer.enabled	= true;
				
				checkZwischenpfeile();				
				break;
				
			// Über-State für Zwischenpunkt & Zielpunkte sprich Rückflug
			case 6:	
				// Entering state 6 does nothing; the tick logic of state 6 in checkTransition
				// handles the return flight.
				break;
			
			// Setze den Zielpunkt wieder auf den Missionspunkt um zu landen
			case 7:
				
				// Same target setup as entering state 1, plus a timed approach message.
				missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				
				showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG), 3.5f);
				
				// Zielpfeil - Zielpunkt
				currentZielObject	= zielPunkt;
				currentMaxDistance	= maxZielAbstand;
				
				// Zielpunkt auf sichtbar: active
				currentZielObject.renderer.enabled = true;
		        zpc = (ZielPfeilClass) currentZielObject.GetComponent("ZielPfeilClass");
		        zpc.enabled = true;
				zpc.gameObject.renderer.enabled = true;
				
				checkZwischenpfeile();	
				break;
				
			// Mission abschliessen
			case 8:
				// State 8 has no tick case in checkTransition, so after this entry action the
				// state machine makes no further transitions.
				missionsHinweis			= BP_Sprache.Text(120);
				
				missionAbgeschlossen(3.0f);
				break;
				
			// Darstellung Mission fehlgeschlagen
			case 9:
				// Builds the failure text from the reason. zeit shows the time-out text. absturz
				// has three variants: fully paid (shows the cost), unpaid with a nonzero cost
				// (cost plus invoice text), and zero cost. Any other reason falls to default; for
				// example, an unpaid crash with cost 0 shows MISSION_KEINE_BERGUNG_KOSTEN.
				switch(abbruchGrund) {
				case BuschEnums.Abbruchgrund.zeit :
					missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN);
					break;
				case BuschEnums.Abbruchgrund.absturz :
					if(crashmelder.hatSpielerVollbezahlt()) {
						missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT) + " " + Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(), 0, false) + " $";
								
					}
					else {
						if(crashmelder.getBergekosten() != 0) {
							missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET) + " " + Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(), 0, false) +" $ " + BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
						}
						else {
							missionsHinweis	= BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);
						}
					}
					break;
				default:
					missionsHinweis		= BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS);
					break;
				}
				
				showMessage(missionsHinweis, 3.5f);
				// The message is shown before missionAbgebrochen is called.
				missionAbgebrochen();
				break;
		}
	}
	
	/// <summary>
	/// Target of the delayed Invoke in enterState(5). It is called by string name, so renaming it
	/// breaks that call without a compile error. It locks the animator through the AnimController
	/// on pilotModell and hides the persistent scan message 3 seconds after the Action press.
	/// </summary>
	private void sperreAnim() {
		AnimController animController = (AnimController) pilotModell.GetComponent("AnimController");
				
		animController.setSperrStatus(true);
		hideDauerMessage();
	}
}
