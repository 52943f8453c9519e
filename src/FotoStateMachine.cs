using UnityEngine;
using System;

/// <summary>
/// Mission state machine for the photo or shooting mission. The states run as 0 waypoints out, 1
/// landing strip, 2 wait for exit, 3 walk to the animal, 4 aim and shoot, 5 success and back to the
/// plane, 6 waypoints home, 7 home strip, 8 won and 9 failed. processStatemachine must be called
/// every frame while the mission runs.
/// </summary>
public class FotoStateMachine : MissionStateMachine {

	private ShootingController shootingController;

	private bool kameraGezueckt = false;

	private GameObject fotopunkt;

	private animalPoint spawnPunkt;
	private int herdenwahl;
	private int tierRotation;
	private float wartezeit;
	private float nextShootTime;
	private bool checkt = false;
	private bool fotoGunReady = false;
	public bool foto = true;

	public void initStateMachine(float neueMissionsZeit, int neueHerdenwahl, int neueTierRotation){
		checkZwischenpfeile ();

		kameraGezueckt = false;
		missionsZeit = neueMissionsZeit;
		tierRotation = neueTierRotation;

		// Start and landing strip must be set in the scene. Without them the editor pauses here,
		// because state 1 uses landebahn for the spawn point name and the landing check.
		if (startbahn==null) { Debug.Log ("Startbahn setzen!");Debug.Break(); }
		if (landebahn==null) { Debug.Log ("Landebahn setzen!"); Debug.Break(); }

		// A pending resetFotoGun invoke from an earlier mission is cancelled, and fotoGunReset is
		// held false for this whole mission.
		CancelInvoke ("resetFotoGun");
		fotoGunReset = false; //das ansonsten immer zurückgesetzte foto-int soll bis zum ende der mission false bleiben


		herdenwahl = neueHerdenwahl;
		fotoGunReady = false;
		fotopunkt = GameObject.Find ("Fotopunkt");

		//den ausgewählten laufzielpunkt einschalten
		interaktionsZiel = BuschEnums.Interaktionsziel.tier;
		LaufZielPfeilClass laufzielPfeil = (LaufZielPfeilClass)laufzielPunkt.GetComponent ("LaufZielPfeilClass");
		laufzielPfeil.activateOnly (interaktionsZiel);

		// checkTreffer only counts hits on objects matching this string.
		pruefStringName = "Animal"; //bei igel ist es z.B. "Enemy"

		disablePfeile (false);

		base.initStateMachine ();

		// The countdown begins only after the base init. With mitCountdown false, time never ends
		// the mission.
		if(mitCountdown){
			
			countDownTimer.initCountDown(missionsZeit);
			
		}//endif

	}

	//zurücksetzen wichtiger objekte
	public void herdenReset(){

		if (spawnPunkt != null) {spawnPunkt.cancelMission();}

	}

	//für späteren "wähle dein tier"-modus
	private void waehleInteraktionsZiel(BuschEnums.Interaktionsziel neuesZiel){
		
		interaktionsZiel = neuesZiel;

		//den ausgewählten laufzielpunkt einschalten
		LaufZielPfeilClass laufzielPfeil = (LaufZielPfeilClass)laufzielPunkt.GetComponent ("LaufZielPfeilClass");
		laufzielPfeil.activateOnly (interaktionsZiel);
		//auf map anzeigen
		mapIndikator myMapIndikator = (mapIndikator)laufzielPunkt.GetComponent ("mapIndikator");
		myMapIndikator.showOnMap = true;
		
	}



	///////////////////////////
	///reset des zwischenziels
	///////////////////////////

	public void resetZwischenziele(){

		zwischenzielCounter = 0;
		currentZwischenziel = 0;
		missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" " +(currentZwischenziel+1);

	}
	
	public void processStatemachine () {

		// Only an active, unfinished mission is driven. After success or failure the whole update
		// is skipped.
		if(active && !finished){ //nur wenn die mission auch aktiv ist
			
			//DAS nicht in startmission machen sondern wirklich erst wenn der spieler ausgestiegen ist
			if (ausgestiegenStatus  && !fotoGunReady) {
				
				initFotoGun ();
			
			}//endif

			updateStats();
			
			if(mitCountdown){

				countDownTimer.updateCountdown();
				
			}//endif

			//entfernung zwischen spieler und ziel wird gecheckt und die grösse des pfeils angepasst
			if(currentState==3 || currentState==4){

				calculateLaufDistance ();

			}//endif



			checkTransition ();
		}//endif		
}


	////////////////////////
	////////////////////////
	void checkTransition(){

		// Once the mission has failed or succeeded, no more checks or transitions happen, so state
		// 9 and state 8 are entered only once.
		if(!gescheitert && !erfolgreich){


		if(wartetAufErfolg){

			pruefeErfolg();

		}//endif

		//u.a. bei unfällen
		if (flightTimer.getTime()>3 && crashmelder.getCrashState()){
			
			abbruchGrund = BuschEnums.Abbruchgrund.absturz;
			
			enterState(9); //mision fehlgeschlagen state

		}//endif
		

		// The first 3 seconds of flight time are ignored, for the timeout here and for the crash
		// check above. This keeps a fresh mission from failing on stale timer or crash state.
		if(mitCountdown && !gescheitert && !erfolgreich && !wartetAufErfolg && flightTimer.getTime()>3 && countDownTimer.istAbgelaufen()){

			//abbruchgrund-zeit

			abbruchGrund = BuschEnums.Abbruchgrund.zeit;

			enterState(9);

					}//endif
		
		//fotos und abschüsse sind abbruchgrund munition
		// A last shot that hit is left to the hit check below, so it still counts.
		if (currentState>3 && currentState<5 && !gescheitert && !erfolgreich && !wartetAufErfolg && !shootingController.checkTreffer(pruefStringName) && shootingController.getRestmunition()==0) {
				
				//abbruchgrund-bilder oder munition
			if(foto){abbruchGrund = BuschEnums.Abbruchgrund.bilder; }
			else{ abbruchGrund = BuschEnums.Abbruchgrund.munition;}
				
				enterState(9);

			}//endif

		switch(currentState){

		case 0:

			//nur 1 landebahn filter
			if(ohneZwischenpunkte){enterState(1); }else{ //else ist in diesem fall eine menge code und deswegen lohnt sich die geschweifte klammer

			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" " +(currentZwischenziel+1);

				// Waypoints are reached in index order. Reaching the last one (counter equal to
				// zwischenzielCounter) goes to state 1. With zwischenzielCounter at 0 it goes
				// there at once.
				if(currentZwischenziel<zwischenzielCounter){
				
				//wenn der spieler mit seiner flugmaschine in die nähe des ziel-punktes kommt
				if (checkMaxDistance()) {//groesse wird nur wieder auf klein gesetzt, wenn das ziel nicht erreicht wurde
					
					showMessage(BP_Sprache.Text(BuschTexte.MISSION_ZWISCHENZIEL_ANGEFLOGEN)+" "+(currentZwischenziel+1)+" " +BP_Sprache.Text(BuschTexte.MISSION_ERREICHT),3.5f);
					currentZwischenziel++;

					if(currentZwischenziel<zwischenzielCounter){

						currentZielObject = zwischenziele[currentZwischenziel];
						currentMaxDistance  = zwischenzielAbstand[currentZwischenziel];

						checkZwischenpfeile();



					}else{

						//der nächste state
						enterState(1); //zur landebahn

					}//endelse
								
				
				} else {

					updateSize(); //die grösse des zielpfeils updaten

				}//endelse



				}else{
				
				//der nächste state
				enterState(1);//zur landebahn
				
				}//endif

			}//endelse


		break;

		case 1:

			
			//erst bei passender landebahn-landemeldung wird der nächste state angesteuert
			checkLandemeldung(landebahn.nummer);

			//wenn der spieler mit seiner flugmaschine in die nähe des ziel-punktes kommt
			if (checkMaxDistance()) {//groesse wird nur wieder auf klein gesetzt, wenn das ziel nicht erreicht wurde
			
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
			
			if(checkPlaneSpeed(0,1)){
			//wenn der spieler im stehen ist wird der nächste state angesteuert
			
				enterState(2);
				
				}//endif
				
								
				
				} else {
				
				missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize(); //die grösse des zielpfeils updaten
				
				}//endelse

		break;

		case 2:

			//der nächste schritt folgt erst nach dem aussteigen
			if(ausgestiegenStatus){

				enterState(3);

			}//endif

		break;
	
		case 3:

			if(ausgestiegenStatus){

				string neuerBildText = string.Empty;

				missionsHinweis = BP_Sprache.Text(100);

				//wenn der spieler in die nähe des ziel-punktes kommt
				if (checkMaxLaufDistance()) {//groesse wird nur wieder auf klein gesetzt, wenn das ziel nicht erreicht wurde
						
					switch (interaktionsZiel) {
							
						case BuschEnums.Interaktionsziel.fossilforscher:
							
							neuerBildText = BP_Sprache.Text(101)+" \n";
							break;

					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: case BuschEnums.Interaktionsziel.wuetendesNashorn: case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:
							
						neuerBildText = BP_Sprache.Text(102)+" \n";
							break;

					default:

						neuerBildText = BP_Sprache.Text(103)+" \n";

						break;
							
						}//endswitch
					showDauerMessage(neuerBildText);
					enterState(4);


				} else {
					
					updateSize(); //die grösse des zielpfeils updaten
					hideDauerMessage();
					
				}//endelse


			}else{

				missionsHinweis = BP_Sprache.Text(104);
				hideDauerMessage();
				}//endelse
		break;
		
		case 4:

			//wenn der spieler in die nähe des ziel-punktes kommt
			if (checkMaxLaufDistance()) {

				string neuerBildText = string.Empty;

				switch (interaktionsZiel) {
					
				case BuschEnums.Interaktionsziel.fossilforscher:
					
					neuerBildText = BP_Sprache.Text(101)+" \n";
					break;
					
					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: case BuschEnums.Interaktionsziel.wuetendesNashorn: case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:
					
					neuerBildText = BP_Sprache.Text(102)+" \n";
					break;
					
					default:
					
					neuerBildText = BP_Sprache.Text(103)+" \n";
					
					break;
					
				}//endswitch


		AnimController animController = (AnimController)pilotModell.GetComponent ("AnimController");

		if(kameraGezueckt){
			
			//den treffer-check solange aufrecht erhalten, wie das eine delay hochzählt
		
			if(checkt){

				trefferChecker();

			}//endif


		}else{ //die kamera ist nicht gezückt
			
			animController.setSperrStatus(false);
			shootingController.setSperrStatus(false);

		}//endelse




		// In shooting mode, foto false, the hint ends with the remaining shots. In photo mode it
		// ends with the remaining pictures. When that count reaches 0 in state 4 and no hit has
		// been found, the mission fails with munition or bilder.
		if(!foto){ //abschussjagd
				
			if(!kameraGezueckt){

				switch (interaktionsZiel) {
					
					case BuschEnums.Interaktionsziel.fossilforscher:
						
						missionsHinweis = BP_Sprache.Text(105);
						break;

					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: 	case BuschEnums.Interaktionsziel.wuetendesNashorn: 	case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:

							missionsHinweis = BP_Sprache.Text(106)+" "+BP_Sprache.Text(105);
							break;

				default:

					missionsHinweis = BP_Sprache.Text(109)+" "+BP_Sprache.Text(105);

					break;
				}//endswitch


				neuerBildText += BP_Sprache.Text(105);
				showDauerMessage(neuerBildText);

			}else{//die kamera ist gezückt
				
				switch (interaktionsZiel) {
					
					case BuschEnums.Interaktionsziel.fossilforscher:
						
						missionsHinweis = BP_Sprache.Text(107);
						break;

					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: 	case BuschEnums.Interaktionsziel.wuetendesNashorn: 	case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:

						missionsHinweis = BP_Sprache.Text(106)+" "+BP_Sprache.Text(107);

						break;
					default:

					missionsHinweis = BP_Sprache.Text(109)+" "+BP_Sprache.Text(107);

					break;

				}//endswitch
				
				hideDauerMessage();
				
				}//endelse

				missionsHinweis += "\n"+BP_Sprache.Text(108)+" "+shootingController.getRestmunition();

				}else{ //fotojagd


				if(!kameraGezueckt){
					
					neuerBildText += BP_Sprache.Text(110);
					switch (interaktionsZiel) {
						
					case BuschEnums.Interaktionsziel.fossilforscher:
						
						missionsHinweis = BP_Sprache.Text(111)+" "+BP_Sprache.Text(110);
						break;

					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd:	case BuschEnums.Interaktionsziel.wuetendesNashorn: 	case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:
						
						missionsHinweis = BP_Sprache.Text(106)+" "+BP_Sprache.Text(110);
						break;

					default:
						
						missionsHinweis = BP_Sprache.Text(109)+" "+BP_Sprache.Text(110);
						
						break;
					}//endswitch
					showDauerMessage(neuerBildText);
				}else{
					
					switch (interaktionsZiel) {
						
					case BuschEnums.Interaktionsziel.fossilforscher:
						
						missionsHinweis = BP_Sprache.Text(111)+" "+BP_Sprache.Text(112);
						break;
						
					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: case BuschEnums.Interaktionsziel.wuetendesNashorn: case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:
						
						missionsHinweis = BP_Sprache.Text(106)+" "+BP_Sprache.Text(112);
						break;

					default:
						
						missionsHinweis = BP_Sprache.Text(109)+" "+BP_Sprache.Text(112);
						
						break;

					}//endswitch
					
					hideDauerMessage();
					
				}//endelse


				missionsHinweis += "\n"+BP_Sprache.Text(113)+" "+shootingController.getRestmunition();

				}//endelse

				

				

				if(!kameraGezueckt){



				if(Input.GetButtonDown ("Action")){

					wartezeit = Time.time + 2;

					kameraGezueckt = true;

					LaufZielPfeilClass laufzielPfeil = (LaufZielPfeilClass)laufzielPunkt.GetComponent ("LaufZielPfeilClass");

						// spawnPunkt is set in state 1, which always comes before state 4, so it
						// is non-null here.
						Vector3 spawnPunktPos = spawnPunkt.transform.position;



					laufzielPfeil.enabled = false;
					laufzielPfeil.gameObject.renderer.enabled=false;

					//herde anschauen beim zücken
					pilotModell.transform.LookAt (spawnPunktPos);
					// LookAt can tilt the model toward a higher or lower spawn point. Only yaw is
					// kept, so the pilot stays upright.
					Vector3 modelRotation = pilotModell.transform.localEulerAngles;
					modelRotation.x = 0;
					modelRotation.z = 0;
					pilotModell.transform.localEulerAngles = modelRotation;

					animController.setSonderSperrStatus();

				}//endif

			}else{//die kamera ist gezückt
				
				//abdrücken!
				if(Input.GetButtonDown("Fire1")){
					
					// In hunting mode every shot makes the herd flee fast, whether or not it hits.
					// Herd missions without a herd, such as the single prefab animals, skip this.
					if(!foto && spawnPunkt.getHerde()!=null){
						
						showMessage(BP_Sprache.Text(114),4f);
						
						spawnPunkt.getHerde().fastEscape(spawnPunkt.getHerde().escapeSpeed);
						
					}//endif
					
					checkt = true;
					nextShootTime = Time.time + 0.75f;
					
				}//endif
				
				
				
				//auch abdrücken, aber in der "Action"-Taste!
				if(Input.GetButtonDown("Action") && Time.time > wartezeit){
					
					//schussauslösung in der shootingController klasse
					shootingController.loeseSchussAus();
					
					if(!foto && spawnPunkt.getHerde()!=null){
						
						showMessage(BP_Sprache.Text(114),4f);
						
						spawnPunkt.getHerde().fastEscape(spawnPunkt.getHerde().escapeSpeed);
						
					}//endif
					
					// Both fire buttons open the same 0.75 s hit-check window.
					checkt = true;
					nextShootTime = Time.time + 0.75f;
					
				}//endif
				
				
			}//endelse
				
				
				} else {
				
				//ausserhalb der reichweite
				missionsHinweis = BP_Sprache.Text(115);
				showMessage(BP_Sprache.Text(115),3.5f);
				
				AnimController animController = (AnimController)pilotModell.GetComponent ("AnimController");
				animController.setSperrStatus(true);
				shootingController.setSperrStatus(true);
				
				}//endelse

		break;

		case 5:

				updateSize(); //als letzte geste noch die pfeilegrösse updaten
				missionsHinweis = BP_Sprache.Text(116);
				// Getting back into the plane leaves success state 5 through leaveState. That
				// starts the return flight and goes to state 6.
				hideDauerMessage();

			//wenn der spieler wieder in seinem flugzeug sitzt, wird der state wieder verlassen
			if(!ausgestiegenStatus){

				leaveState(5);

			}//endif


		break;

		case 6:
			
			//nur 1 landebahn filter
			if(ohneZwischenpunkte){enterState(7); }else{ //else ist in diesem fall eine menge code und deswegen lohnt sich die geschweifte klammer
			
			missionsController.checkRueckflugMeldung(landebahnNummer);
			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_RUECKFLUG_ZWISCHENZIEL)+" " +(currentZwischenziel+1);
			
			// Return waypoints are worked through only after rueckflugBereit has been set by the
			// return flight message.
			if(rueckflugBereit){
				
				if(currentZwischenziel<zwischenzielCounter){
					
					//wenn der spieler mit seiner flugmaschine in die nähe des ziel-punktes kommt
					if (checkMaxDistance()) {//groesse wird nur wieder auf klein gesetzt, wenn das ziel nicht erreicht wurde
						
						
						currentZwischenziel++;
						
						if(currentZwischenziel<zwischenzielCounter){
							
							currentZielObject = zwischenziele[currentZwischenziel];
							currentMaxDistance  = zwischenzielAbstand[currentZwischenziel];

							//die zwischen-pfeil-ziele checken
							checkZwischenpfeile();

						}else{
							
							//der nächste state
							enterState(7); //zur landebahn
							
						}//endelse
					
					} else {
						
						updateSize(); //die grösse des zielpfeils updaten
						
					}//endelse
						
						
				}else{
					
					//der nächste state
					enterState(7);//zur landebahn
					
				}//endif
				
			}//endif
			
			}//endelse

		break;
		
		case 7:

			// The target is set back to the home marker only once, on the first frame where it
			// differs, so checkZwischenpfeile does not run every frame.
			if (currentZielObject != zielPunkt) {

				currentZielObject = zielPunkt;					
				checkZwischenpfeile ();

			}//endif

			missionsController.checkRueckflugMeldung (landebahnNummer);

			//erst bei passender landebahn-landemeldung wird der nächste state angesteuert
			checkLandemeldung (0);

			//wenn der spieler mit seiner flugmaschine in die nähe des ziel-punktes kommt
			if (checkMaxDistance ()) {//groesse wird nur wieder auf klein gesetzt, wenn das ziel nicht erreicht wurde
			
				missionsHinweis = BP_Sprache.Text (BuschTexte.MISSION_ZIEL_ANGEFLOGEN);
			
				// Landing at the home strip counts only when rueckflugBereit is set and the plane
				// has almost stopped, with speed in the range 0 to 1.
				if (checkPlaneSpeed (0, 1) && rueckflugBereit) {

				//wenn der spieler im stehen ist wird der nächste state angesteuert
					enterState (8);
				
				}//endif
								
				
			} else {
				
				missionsHinweis = BP_Sprache.Text (BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);
				updateSize (); //die grösse des zielpfeils updaten
				
			}//endelse

			

		break;

		}//end switch

		}//endif
	}






/// <summary>
/// Runs only while checkt is true, which a shot sets for 0.75 s. So a hit is looked for during that
/// window after each shot and not afterwards. A hit ends the search at once and enters success
/// state 5.
/// </summary>
void trefferChecker(){



	//gleichzeitig hier die pause zwischen den schüssen
	if(Time.time>nextShootTime){
		//pause vorbei
		checkt = false;
	}//endif



	if (shootingController.checkTreffer (pruefStringName)) {

		showMessage (BP_Sprache.Text(117),3.5f);

		checkt = false;
		enterState(5); //mission erfolg state
		
	}//endif

}







////////////////////////////
//define und deploy  the FotoGun
////////////////////////////

void initFotoGun(){

	// When the pilot object is not yet known, only getPilot runs. The gun setup follows on a later
	// frame, once it is found.
	if (pilotModell != null) {

		ActionController actionController = (ActionController)pilotModell.GetComponent ("ActionController");
		//hier wird die richtige ShootingController-Klasse gewählt
		shootingController = (ShootingController)pilotModell.GetComponent ("ShootingController");

		AnimController animController = (AnimController)pilotModell.GetComponent ("AnimController");

		if (animController != null) {

			shootingController.resetShootingController(); //alle anims aus

			// The pilot and gun start locked. They are unlocked only on entering state 4, near the
			// animal.
			animController.setSperrStatus(true);
			shootingController.setSperrStatus(true);

			//hier wird die passende Waffe gewählt in der ActionController-Klasse
			if(foto){	

				// Both modes get the same limit of 4. Only the action number passed to
				// ActionController differs: 8 for the camera, 5 for the gun.
				shootingController.setMunitionsLimit(4,true);
				actionController.setAction(8);

			}else{ //abschüsse

				shootingController.setMunitionsLimit(4,true);
				actionController.setAction(5);

			}//endelse

			fotoGunReady = true;

		}//endif


	} else {
		getPilot();
	}//endelse

}



//////////////////////////
//leaveState
//////////////////////////

void leaveState(int stateToLeave){
	
	
	switch(stateToLeave){
		
	//erfolg, noch ausgestiegen
	case 5: 
		showMessage(BP_Sprache.Text(BuschTexte.MISSION_AUSLADEN_OK),3.5f);
			
			
		rueckflug();
			
			enterState(6);
			
		break;
		
	}//endswitch
	
}
	

	
/////////////////////////////
	
	//function to be called when you enter a state
	void enterState(int neuerState){ 
		
		ZielPfeilClass zielScript;
		LaufZielPfeilClass laufzielPfeil;
		
		AnimController animController;
		
		
				
		switch (neuerState){
			
		case 0:
				
			break;

		case 1: //startbahn nach dem erfolgreichen zwischenpunkt-checking

			faunaController faunaCtrl = (faunaController) GameObject.Find ("_Fauna").GetComponent ("faunaController");

			// The spawn point is found by name: landing strip name plus "_Spawnpoint". A scene
			// without that object fails here.
			spawnPunkt = (animalPoint)GameObject.Find(landebahn.name+"_Spawnpoint").GetComponent("animalPoint");

			//die vom letzten mal löschen
			herdenReset();

			//verschiedene herden moeglich
			BuschEnums.herdenwahl currentHerdenwahl = (BuschEnums.herdenwahl) herdenwahl;

			laufzielPfeil = (LaufZielPfeilClass)laufzielPunkt.GetComponent ("LaufZielPfeilClass");

				// The herd values map in order onto herdPrefabs 0 to 14, so that array must keep
				// this order. The single animals and fossilforscher use the animal held by the
				// walk-target arrow instead, moved onto the spawn point. Only the animals are made
				// live; the fossilforscher is not.
				switch (currentHerdenwahl) {
				
				case BuschEnums.herdenwahl.elefantViel:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[0], tierRotation);
					
					break;
				
				case BuschEnums.herdenwahl.elefantWenig:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[1], tierRotation);
				
					break;
				
				case BuschEnums.herdenwahl.gazelleViel:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[2], tierRotation);
				
					break;
				
				case BuschEnums.herdenwahl.gazelleWenig:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[3], tierRotation);
				
					break;
				
				case BuschEnums.herdenwahl.giraffeViel:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[4], tierRotation);

					break;

				case BuschEnums.herdenwahl.giraffeWenig:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[5], tierRotation);
				
					break;
				
				case BuschEnums.herdenwahl.gazelleElefant:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[6], tierRotation);

					break;

				case BuschEnums.herdenwahl.gazelleGiraffe:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[7], tierRotation);
				
					break;

				case BuschEnums.herdenwahl.zebraGazelle:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[8], tierRotation);
				
					break;

				case BuschEnums.herdenwahl.zebraGiraffe:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[9], tierRotation);
				
					break;
				
				case BuschEnums.herdenwahl.zebraGiraffeGazelle:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[10], tierRotation);

					break;

				case BuschEnums.herdenwahl.nashornViel:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[11], tierRotation);
				
					break;

				case BuschEnums.herdenwahl.nashornWenig:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[12], tierRotation);

					break;
				
				case BuschEnums.herdenwahl.zebraViel:
				
					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[13], tierRotation);
				
					break;

				case BuschEnums.herdenwahl.zebraWenig:

					spawnPunkt.setAnimalMission(faunaCtrl.herdPrefabs[14], tierRotation);

					break;

				case BuschEnums.herdenwahl.loewe: //tiere aus dem prefab

					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.loewe);

					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);

					StandAnimalController standAnimalController = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController.live();
					
					break;

				case BuschEnums.herdenwahl.krokodil: //tiere aus dem prefab
					
					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.krokodil);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);
					
					StandAnimalController standAnimalController2 = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController2.live();
					
					break;

				case BuschEnums.herdenwahl.nilpferd: //tiere aus dem prefab

					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.nilpferd);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);
					
					StandAnimalController standAnimalController3 = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController3.live();
					
					break;
					
				case BuschEnums.herdenwahl.wuetendesNashorn: //tiere aus dem prefab
					
					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.wuetendesNashorn);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);
					
					StandAnimalController standAnimalController4 = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController4.live();
					
					break;
					
				case BuschEnums.herdenwahl.wuetenderLoewe: //tiere aus dem prefab
					
					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.wuetenderLoewe);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);
					
					StandAnimalController standAnimalController5 = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController5.live();
					
					break;
					
				case BuschEnums.herdenwahl.wuetendesKrokodil: //tiere aus dem prefab
					
					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.wuetendesKrokodil);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);
					
					StandAnimalController standAnimalController6 = (StandAnimalController)laufzielPfeil.getActiveAnimal().GetComponent("StandAnimalController");
					standAnimalController6.live();
					
					break;
					
				case BuschEnums.herdenwahl.fossilforscher:
					
					waehleInteraktionsZiel(BuschEnums.Interaktionsziel.fossilforscher);
					
					laufzielPfeil.getActiveAnimal().transform.position = spawnPunkt.transform.position;
					laufzielPfeil.rotateActiveAnimal(tierRotation);

					break;
				}//endswitch


			missionsHinweis = BP_Sprache.Text(118);

				//zwischenziel-system
				currentZielObject = zielPunkt;
				currentMaxDistance  = maxZielAbstand;

			currentZielObject.renderer.enabled = true;
			zielScript = (ZielPfeilClass)currentZielObject.GetComponent ("ZielPfeilClass");
			zielScript.enabled = true;
			zielScript.gameObject.renderer.enabled=true;
			
				//den check für die zwischenpfeile
				checkZwischenpfeile();



			break;
			
		case 2:

			missionsHinweis = BP_Sprache.Text(119); //aussteigen message
			missionsController.starteAussteigMeldung(1);

			break;
			
		case 3: //anlaufen der tiernahen zone

			missionsController.beendeAussteigMeldung();
			
			missionsHinweis = BP_Sprache.Text(100); //nachricht an den spieler

				//zwischenziel-system
				currentZielObject = laufzielPunkt;
				currentMaxDistance  = maxLaufZielAbstand;
			
				currentZielObject.renderer.enabled = true;
				laufzielPfeil = (LaufZielPfeilClass)currentZielObject.GetComponent ("LaufZielPfeilClass");
				laufzielPfeil.enabled = true;
				laufzielPfeil.gameObject.renderer.enabled=true;


				//den check für die zwischenpfeile
				checkZwischenpfeile();

			
		break;
		
		case 4: //tier in die zoomansicht
			
			animController = (AnimController)pilotModell.GetComponent ("AnimController");

			animController.setSperrStatus(false);
			shootingController.setSperrStatus(false);


				switch (interaktionsZiel) {
					
					case BuschEnums.Interaktionsziel.fossilforscher:
						
					missionsHinweis = BP_Sprache.Text(111)+" "+BP_Sprache.Text(107);
						break;

					case BuschEnums.Interaktionsziel.loewe: case BuschEnums.Interaktionsziel.krokodil: case BuschEnums.Interaktionsziel.nilpferd: case BuschEnums.Interaktionsziel.wuetendesNashorn: case BuschEnums.Interaktionsziel.wuetenderLoewe:	case BuschEnums.Interaktionsziel.wuetendesKrokodil:
						
					missionsHinweis = BP_Sprache.Text(106)+" "+BP_Sprache.Text(107);
						break;

					default:

					missionsHinweis = BP_Sprache.Text(109)+" "+BP_Sprache.Text(107);

						break;

				}//endswitch
			
			break;
		
		case 5: //tier im kasten - zurück zum flugzeug

			hideDauerMessage();

			animController = (AnimController)pilotModell.GetComponent ("AnimController");

			animController.setSperrStatus(true);
			shootingController.setSperrStatus(true);
				
				missionsHinweis = BP_Sprache.Text(120);
				if(foto){
					showMessage(BP_Sprache.Text(121)+"\n"+BP_Sprache.Text(116)+"!",3.5f);
				}else{
					showMessage(BP_Sprache.Text(122)+"\n"+BP_Sprache.Text(116)+"!",3.5f);
				}

			// This overwrites the hint from 1085 right away. Only this last one is shown.
			missionsHinweis = BP_Sprache.Text(123);
			//das laufzielpfeil-Ziel muss erstmal auf dem zielpunkt deaktiviert werden
			laufzielPfeil = (LaufZielPfeilClass)currentZielObject.GetComponent ("LaufZielPfeilClass");
			laufzielPfeil.enabled = false;

				//zwischenziel-system
				//und das flugzeug-neue-ziel vorgeben
				flugzeugZielPunkt.transform.position = flugzeugDummy.transform.position;

				currentZielObject = flugzeugZielPunkt;
				currentMaxDistance  = maxLaufZielAbstand;
				currentZielObject.renderer.enabled = true;

				laufzielPfeil = (LaufZielPfeilClass)currentZielObject.GetComponent ("LaufZielPfeilClass");
				laufzielPfeil.enabled = true;
				laufzielPfeil.gameObject.renderer.enabled=true;

				//den check für die zwischenpfeile
				checkZwischenpfeile();
			
		break;
		
		case 6: 

			
		break;
		
		case 7: //zurück an der landebahn


			missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG);

			showMessage(BP_Sprache.Text(BuschTexte.MISSION_FLUGZEUG_ANNAEHERUNG),3.5f);
			
			//zwischenziel-system
			currentZielObject = zielPunkt;
			currentMaxDistance  = maxZielAbstand;
			currentZielObject.renderer.enabled = true;
			zielScript = (ZielPfeilClass)currentZielObject.GetComponent ("ZielPfeilClass");
			zielScript.enabled = true;
			zielScript.gameObject.renderer.enabled=true;

			//den check für die zwischenpfeile
			checkZwischenpfeile();
			
			break;
			
		case 8: //sieg
			
			missionsHinweis = BP_Sprache.Text(120);
			
			// The 3 is passed to the base class completion as is.
			missionAbgeschlossen(3); //in der oberklasse
			
		break;
		
		case 9: //mission fehlgeschlagen
			
			switch (abbruchGrund) {
			
				case BuschEnums.Abbruchgrund.feuer:
				
				if(foto){
					missionsHinweis = BP_Sprache.Text(125)+" "+BP_Sprache.Text(124);
				}else{
					missionsHinweis = BP_Sprache.Text(126)+" "+BP_Sprache.Text(124);
				}


					break;

			case BuschEnums.Abbruchgrund.munition:

				missionsHinweis = BP_Sprache.Text(127)+" "+BP_Sprache.Text(124);
				break;

				case BuschEnums.Abbruchgrund.zeit:
				
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ZEIT_ABGELAUFEN);
					
					break;

				case BuschEnums.Abbruchgrund.bilder:
					
					missionsHinweis = BP_Sprache.Text(128)+" "+BP_Sprache.Text(124);
					
					break;

				
				case BuschEnums.Abbruchgrund.absturz:
				
				// A crash shows one of three texts: salvage cost fully paid, cost owed, or no cost
				// when the cost is 0.
				if(crashmelder.hatSpielerVollbezahlt()){
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_BEZAHLT)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0,false)+" $";
						}else{
						
							if (crashmelder.getBergekosten()!=0){

						missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_KOSTET)+" "+Hilfsfunktionen.FormatGTZ(crashmelder.getBergekosten(),0,false)+" $ "+BP_Sprache.Text(BuschTexte.MISSION_BERGUNG_RECHNUNG);
								
							}else{
					
					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_KEINE_BERGUNG_KOSTEN);
					
							}
					
	
				}

				break;

				default:

					missionsHinweis = BP_Sprache.Text(BuschTexte.MISSION_ERFOLGLOS);

					break;

			}//endswitch
			
			showMessage(missionsHinweis,3.5f);
			
			missionAbgebrochen();
			
			
			break;
			
		}//endswitch
		
		// currentState is written only after the entry actions have run. enterState calls from
		// inside the entry code (7 from 6, 6 from 5's leave) therefore finish first, and this
		// outer assignment then overwrites their state. Keep that order in mind before adding
		// nested transitions.
		currentState = neuerState;
		
	}


}
