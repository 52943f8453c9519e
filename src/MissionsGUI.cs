/*
 * Drives the mission-selection screen and the on-screen message boxes of a Unity scene. Start
 * polls once per second until an object named _Fauna exists. It then builds all labels and
 * buttons, looks up the mission and tutorial components on startbahn_O, and polls every three
 * seconds until the mission reader is ready to start the first mission. While the game is paused
 * and the controller reports selection mode, Update handles pad input and OnGUI paints one of
 * three phases: a notice, a newspaper and the mission picker. Both methods advance the phase held
 * by MissionController. OnGUI also draws the timed game, tutorial and damage messages that other
 * scripts post through the public show methods.
 */
using UnityEngine;

public class MissionsGUI : MonoBehaviour {

	//Labels
	private BP_Label missionsInfoLabel;
	private BP_Label missionsWahlLabel;
	
	private	string anzeigeText = string.Empty;
	
	/// <summary>
	/// Pad focus in the picker: 0 is the row of three mission buttons and 1 is the start button.
	/// MupdatePadMenu keeps it within 0 and 1, and OnGUI highlights missionstart whenever it is 1.
	/// </summary>
	private int MEbene = 0; //menuebene, wird runtergegleicht mit PadInput
	
	private Vector2 missBox = Vector2.zero;
	
	private BP_GUI_Token gui_Token ;	
	
	private bool	active = false;
	private float	anzeigeZeitEnde = 0;
	/// <summary>
	/// When set, GUIMessage ignores anzeigeZeitEnde and the box stays until hideDauerMessage clears
	/// the flag.
	/// </summary>
	private bool	dauerMessage = false;
	
	public BP_Label[] mwLabel=new BP_Label[8]; //8 labels für die wahl der mission
	private BP_Button_Menue missionsMenue;
	private BP_Button missionstart;

	private bool guiReady=false;
	/// <summary>
	/// Mission ids returned by getMissionAusPool for the three offered slots. missionsMenue.m_Sel
	/// indexes into this array, both for the detail labels and for the mission that is started.
	/// </summary>
	private int[] missionsAuswahl = new int[3];
	
	/// <summary>
	/// Indexed by the mission's getZielbahn() minus one, so target values 1 to 16 map to entries 0
	/// to 15. For example, a target of 3 reads flugDistanz[2], which is 13.
	/// </summary>
	private int[] flugDistanz=new int[16]; //distanzen der einzelnen missionsstarts zur wiese

	private MissionController missionController;
	private MissionsReaderClass missionsReader;
	private TutorialReader tutorialReader;
	
	private bool erstStart=true;
	
	//tutorial
	private BP_Label TutInfoLabel;
	private	string anzeigeTextTut = string.Empty;
	private Vector2 TutBox = Vector2.zero;
	private	bool activeTut = false;
	private float anzeigeZeitEndeTut = 0;
	/// <summary>
	/// -1 means no tutorial message holds the box. showMessageTut stores the priority of the
	/// message it shows here.
	/// </summary>
	private int activeTutPrioritaet=-1;
	
	//schadens anzeige
	private BP_Label schadenInfoLabel;
	private string schadensAnzeigeText=string.Empty;
	private bool	schadenActive = false;
	private float schadensAnzeigeZeitEnde = 0;
	
	
	private PlayerClass playerClass;
		
	/// <summary>
	/// -1 means the menu reported no new choice on this pass; any other value is copied into
	/// missionsMenue.m_Sel.
	/// </summary>
	private int tempMissionswahl=-1; //ergebnis aus dem gui-pad-kram

	private BP_Button weiterButton;
	/// <summary>
	/// Earliest realtimeSinceStartup at which a button press is accepted again. Presses in phases 0
	/// and 1 push it 0.4 s ahead; the PadA start in MupdatePadMenu only reads it.
	/// </summary>
	private float PadKlickTime = 0; //zeit im moment
	/// <summary>
	/// Stick lock for MupdatePadMenu. It is pushed 0.2 s ahead on every call in which the stick is
	/// past its threshold, so a held stick changes MEbene once and must rest for over 0.2 s before
	/// the next step.
	/// </summary>
	private float PadTime = 0;

	bool vorStart = true;

	//zeitung
	public Zeitung zeitung;
	/// <summary>
	/// Set only by OnGUI, and true only while phase 1 paints the newspaper. Update returns early in
	/// phase 2 while it is set, so pad handling waits until OnGUI has painted phase 2 once.
	/// </summary>
	private bool inZeitung;
	
	//Optionen grid
	private BP_Optionen Optionen ;
	
	//pause von aussen	
	public bool mGUIPaused= false;
	
	// Use this for initialization
	void Start () {
	
		mGUIPaused = false;


		initDistanzen();
		
		//starte mit der abfrage, ob die startwiese da ist
		if( vorStart )
			InvokeRepeating( "tryToInitFauna", 0.1f, 1f);
	}
	
	private void initDistanzen() {
		flugDistanz[0] = 50;
		flugDistanz[1] = 55;
		flugDistanz[2] = 13;
		flugDistanz[3] = 36;
		flugDistanz[4] = 27;
		flugDistanz[5] = 18;
		flugDistanz[6] = 30;
		flugDistanz[7] = 23;
		flugDistanz[8] = 32;
		flugDistanz[9] = 41;
		flugDistanz[10] = 46;
		flugDistanz[11] = 53;
		flugDistanz[12] = 71;
		flugDistanz[13] = 63;
		flugDistanz[14] = 60;
		flugDistanz[15] = 56;
	}
	
	private void tryToInitFauna() {
		GameObject fauna=GameObject.Find("_Fauna");
		
		if( fauna != null ) {
			// block the call
			CancelInvoke("tryToInitFauna");
			vorStart=false;
			
			initMissionsGUI();
			
			SteuerScript.SetzeLadeSchirm(90);
		}
		else {
			//do nothing
		}
	}
	
	private void  initMissionsGUI (){
		
		MEbene=0;
		
		// The token is also looked up in initMissionsbuttons. Optionen is taken from the token's
		// own GameObject, and TutorialMessage returns early while it is null.
		if(gui_Token==null)
		
		{
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");
		}
		
		missBox.x=645;
		missBox.y=40;
		
		//pruefe ob ein spielerdaten-script vorhanden ist
		if( GameObject.Find ("PlayerObject") == null ) {
			GameObject g = new GameObject();
			g.name = "PlayerObject";
			playerClass = (PlayerClass)g.AddComponent("PlayerClass");
			playerClass.initPlayerData(0); //initialisiere mit beamtendaten
		}
		else {
			playerClass = (PlayerClass)GameObject.Find ("PlayerObject").GetComponent("PlayerClass");
		}
		
		
			missionsInfoLabel=new BP_Label();
		
			// The text sits 15 px right of and 50 px below the corner of the 650 by 208 box that
			// GUIMessage draws at missBox.
			missionsInfoLabel.m_Groesse=new Rect(missBox.x+15 , missBox.y+50 , 620 , 150);	/// position top/left der Managerpanels
			missionsInfoLabel.m_Fontgr=30;		/// Schriftgröße
			missionsInfoLabel.m_Farbe=6;		/// Textfarbe
			missionsInfoLabel.m_Alligment=(int)BP_Label.alligment.MiddleCenter;	/// Alignment -> linksbündig
			missionsInfoLabel.m_Text=string.Empty;

			missionsWahlLabel=new BP_Label();
			missionsWahlLabel.m_Groesse=new Rect(525, 376, 250, 52);	/// position top/left der Managerpanels
			missionsWahlLabel.m_Fontgr=36;		/// Schriftgröße
			missionsWahlLabel.m_Farbe=12;		/// Textfarbe
			missionsWahlLabel.m_Alligment=(int)BP_Label.alligment.MiddleLeft;	/// Alignment
			missionsWahlLabel.m_Text=BP_Sprache.Text(326);
			
			// Each label starts as a copy of missionsWahlLabel's rect (Rect is a value type, so
			// copies are independent). It then moves down one 70 px row per index and widens to x
			// 1385, so label 0 spans y 446 to 496.
			for(int i=0;i<mwLabel.Length;i++) {
				mwLabel[i]=new BP_Label();
				mwLabel[i].m_Fontgr=24;		/// Schriftgröße
				mwLabel[i].m_Farbe=13;		/// Textfarbe
				mwLabel[i].m_Groesse = missionsWahlLabel.m_Groesse;
				mwLabel[i].m_Groesse.yMin = missionsWahlLabel.m_Groesse.yMin+(i+1)*70;
				mwLabel[i].m_Groesse.yMax = mwLabel[i].m_Groesse.yMin+50;
				mwLabel[i].m_Groesse.xMax = missionsWahlLabel.m_Groesse.xMin+860;
				mwLabel[i].m_Alligment=(int)BP_Label.alligment.MiddleLeft;	/// Alignment
			}
			
			// The generic rows are then rearranged into the PDA layout. Labels 0 and 1 share the
			// top row, aligned left and right. Label 2 is a description block from y 516 to 796,
			// and labels 3 and 4 are stacked rows from 804 to 904. Label 5 shares row 3, and
			// labels 6 and 7 sit at x 780 to 1080 on rows 3 and 4.
			mwLabel[2].m_Farbe=12;
			mwLabel[1].m_Groesse=mwLabel[0].m_Groesse;
			mwLabel[1].m_Alligment=(int)BP_Label.alligment.MiddleRight;
			mwLabel[2].m_Groesse.yMin=mwLabel[1].m_Groesse.yMax+20;
			mwLabel[2].m_Alligment=(int)BP_Label.alligment.UpperLeft;
			mwLabel[2].m_Groesse.yMax=mwLabel[2].m_Groesse.yMin+280;
			mwLabel[3].m_Groesse.yMin=mwLabel[2].m_Groesse.yMax+8;
			mwLabel[3].m_Groesse.yMax=mwLabel[3].m_Groesse.yMin+50;
			mwLabel[4].m_Groesse.yMin=mwLabel[3].m_Groesse.yMax;
			mwLabel[4].m_Groesse.yMax=mwLabel[4].m_Groesse.yMin+50;
			mwLabel[5].m_Groesse=mwLabel[3].m_Groesse;
			mwLabel[5].m_Alligment=(int)BP_Label.alligment.MiddleRight;
			mwLabel[6].m_Groesse=mwLabel[5].m_Groesse;
			mwLabel[6].m_Groesse.xMin=780;
			mwLabel[6].m_Groesse.xMax=mwLabel[6].m_Groesse.xMin+300;
			mwLabel[6].m_Alligment=(int)BP_Label.alligment.MiddleLeft;
			mwLabel[7].m_Groesse=mwLabel[4].m_Groesse;
			mwLabel[7].m_Groesse.xMin=mwLabel[6].m_Groesse.xMin;
			mwLabel[7].m_Groesse.xMax=mwLabel[6].m_Groesse.xMax;
			mwLabel[7].m_Alligment=(int)BP_Label.alligment.MiddleLeft;
			
			//extra button fuer die startbestätigung
			missionstart = new BP_Button();
			// Derived from label 4's rect: 10 px higher and 75 px tall, at x 1168 to 1378, so the
			// button spans y 844 to 919 beside the bottom rows.
			missionstart.m_Groesse=mwLabel[4].m_Groesse;
			missionstart.m_Groesse.yMin-=10;
			missionstart.m_Groesse.yMax=missionstart.m_Groesse.yMin+75;
			missionstart.m_Groesse.xMin=1168;
			missionstart.m_Groesse.xMax=missionstart.m_Groesse.xMin+210;
			missionstart.m_Typ=3;
			missionstart.m_Text=BP_Sprache.Text(327);
			
			// All three components come from the startbahn_O object. The controller and the
			// tutorial reader are initialised here, which happens once, because tryToInitFauna
			// cancels its repeat before calling initMissionsGUI.
			missionController = (MissionController)GameObject.Find("startbahn_O").GetComponent("MissionController");
			missionController.initMissionsController();
			missionsReader = (MissionsReaderClass)GameObject.Find("startbahn_O").GetComponent("MissionsReaderClass");
			tutorialReader = (TutorialReader)GameObject.Find("startbahn_O").GetComponent("TutorialReader");
			tutorialReader.initReader();
			
			//button weiter
			weiterButton = new BP_Button();
			weiterButton.m_Fontgr=18;
			weiterButton.m_Text=BP_Sprache.Text(8);
			
			
			// initMissionsbuttons sets guiReady, so OnGUI starts painting before tryToInit has
			// started the first mission. The labels created after this call also exist before the
			// next OnGUI, because this method finishes first.
			initMissionsbuttons();
			
			TutBox.x = 1450;
			TutBox.y = 860;
			
			TutInfoLabel=new BP_Label();
		
			TutInfoLabel.m_Groesse=new Rect(TutBox.x + 30 , TutBox.y + 23 , 380 , 180);	/// position top/left der Managerpanels
			TutInfoLabel.m_Fontgr=20;		/// Schriftgröße
			TutInfoLabel.m_Farbe=0;		/// Textfarbe
			TutInfoLabel.m_Alligment=(int)BP_Label.alligment.UpperLeft;	/// Alignment -> mittig
			TutInfoLabel.m_Text=string.Empty;
			
			//schaden
			schadenInfoLabel=new BP_Label();
			schadenInfoLabel.m_Groesse=new Rect(TutBox.x + 30 , TutBox.y + 23 , 380 , 180);	/// position top/left der Managerpanels
			schadenInfoLabel.m_Fontgr=20;		/// Schriftgröße
			schadenInfoLabel.m_Farbe=0;		/// Textfarbe
			schadenInfoLabel.m_Alligment=(int)BP_Label.alligment.MiddleCenter;	/// Alignment -> linksbündig
			schadenInfoLabel.m_Text=string.Empty;
			
			
			// erstStart is cleared in tryToInit, so this polling is started at most once.
			if (erstStart) {
				InvokeRepeating( "tryToInit", 0.1f, 3f);
			}
			
	}
	
	/// <summary>
	/// Runs every 3 s until missionsReader reports ready, then cancels itself and starts the first
	/// mission through the controller.
	/// </summary>
	private void tryToInit() {
		//missionsreader fertig?
		if( missionsReader.isReady() ) {
			//block invoke
			CancelInvoke("tryToInit");
			erstStart=false; //block future initialisations
			missionController.starteErstMission();
		}
		else {
			//do nothing
		}
	}
	
	/// <summary>
	/// Rebuilds the three button captions and all eight detail labels from the controller's pool on
	/// every call. It runs on each pass of phase 2 in both Update and OnGUI, so the labels follow
	/// the current missionsMenue.m_Sel.
	/// </summary>
	private void getMissionsOptionen() {
		for(int i=0; i<3; i++) {
			missionsAuswahl[i]=missionController.getMissionAusPool(i);
			missionsMenue.button[i].m_Text = BP_Sprache.Text(328)+" "+(i+1); //nummeriere die angebots-vorschlaege
		}
		
		//fuelle die einzelnen labels auf dem PDA neu
		mwLabel[0].m_Text=BP_Sprache.Text(329)+": "+missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getMissionsName();
		mwLabel[1].m_Text=BP_Sprache.Text(330)+": "+missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getMissionsartName();
		mwLabel[2].m_Text=BP_Sprache.Text(331)+":\n"+missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getMissionsBeschreibung();
		// Reward and penalty are each shown as base plus calculateBonus(base). For a base of 1000
		// and a bonus of 200, FormatGTZ receives "1200".
		int betrag = missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getBelohnung();
		betrag += missionController.calculateBonus(betrag); //bonus je nach aktuellem punktekontostand hinzurechenn
		mwLabel[3].m_Text=BP_Sprache.Text(332)+": "+Hilfsfunktionen.FormatGTZ(betrag.ToString(),0,false)+" $";
		betrag = missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getStrafe();
		betrag += missionController.calculateBonus(betrag); //bonus je nach aktuellem punktekontostand hinzurechenn
		mwLabel[4].m_Text=BP_Sprache.Text(333)+": "+Hilfsfunktionen.FormatGTZ(betrag.ToString(),0,false)+" $";
		mwLabel[5].m_Text=BP_Sprache.Text(334)+": "+missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getZeitlimitString();
		mwLabel[6].m_Text=BP_Sprache.Text(335)+": "+missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getUhrzeit().ToString()+" "+BP_Sprache.Text(336);
		mwLabel[7].m_Text=BP_Sprache.Text(577)+": "+ flugDistanz[missionController.getMissionsReader().getMissionsData(missionsAuswahl[missionsMenue.m_Sel]).getZielbahn()-1]+" "+BP_Sprache.Text(578);
	}

	private void  initMissionsbuttons (){
		
		if(gui_Token==null)

			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");

		// Three horizontal buttons start at x 750, y 360 and are placed 210 px apart. StartB is
		// called after these layout fields are set.
		missionsMenue=new BP_Button_Menue (3);
		////Missions Buttons///////////////////////////////

			missionsMenue.m_Fontgr=24;										/// Schriftgröße auf 24pt setzen
			missionsMenue.m_Startpos= new Rect(  750,360, 200, 80 );				/// gewünschter Startpunkt ( x-position, y-position, breite, höhe )
			missionsMenue.m_Abstand=210;									/// Abstand der Menüpunkte
			missionsMenue.m_Typ=2;
			missionsMenue.horizontal=true;
			missionsMenue.StartB();
			missionsMenue.m_Sel=0;											/// default Button auf den ersten -> Buttonnr=0;
			
			// guiReady gates OnGUI and is set only here.
			guiReady=true;
	}
	
	private void Update() {
		
		// Input is handled only while the game is paused and the controller is in selection mode.
		// The phase number lives in MissionController, so a change made here also changes what
		// OnGUI paints.
		if( GameStateClass.getGameState() == GameStateClass.Gamestate.paused && missionController.getWaehlStatus() ) {

			switch( missionController.getWaehlphase() ) {
				//case 0 - anzeige warum pause (disclaimer)
				
				case 0:
						
						
						// realtimeSinceStartup ignores Time.timeScale. The 0.4 s lock drops a
						// second press within that time, so a quick double press does not also
						// skip the newspaper.
						if( Input.GetButtonDown("Action") && PadKlickTime < Time.realtimeSinceStartup ) {
							PadKlickTime = Time.realtimeSinceStartup + 0.4f;
							missionController.setWaehlphase(1);
						}
						
				break;
				
				//case 1 - anzeige der zeitung
				case 1:
						
				
						if( Input.GetButtonDown("Action") && PadKlickTime < Time.realtimeSinceStartup ) {
							PadKlickTime = Time.realtimeSinceStartup + 0.4f;
							missionController.setWaehlphase(2);
						}
				
				break;
				
				//case 2 - missions-auswahl
				case 2:
						if( inZeitung )
							return;
				
						getMissionsOptionen();
						MupdatePadMenu();
						// The menu reads the pad only while focus is on the button row, and only
						// after PadKlickTime has passed.
						if (MEbene==0) {
							if (PadKlickTime < Time.realtimeSinceStartup ) {
								tempMissionswahl=missionsMenue.UpdatePadMenu();
							}
							if (tempMissionswahl!=-1) {
								missionsMenue.m_Sel=tempMissionswahl;
							}
						}
						
				
				break;
			}	
		}
	}
	
	public void resetMessages() {
		active = false;
		activeTut = false;
		activeTutPrioritaet = -1;
		schadenActive = false;
		dauerMessage = false;
	}

	/// <summary>
	/// Timed message: the box hides on the first GUIMessage pass after Time.time passes the end. A
	/// later call replaces both the text and the end time and ends the permanent mode.
	/// </summary>
	public void showMessage(string message, float dauer ) {
		//zeige eine spielmeldung an , z.bsp. @
		anzeigeText=message;
		active = true;
		anzeigeZeitEnde = Time.time + dauer;
		dauerMessage = false;
	}
	
	public void showSchadensMessage(string message, float dauer ) {
		//zeige eine spielmeldung an , z.bsp. @
		schadensAnzeigeText=message;
		schadenActive = true;
		schadensAnzeigeZeitEnde = Time.time + dauer;
	}
	
	/// <summary>
	/// Example: while a priority 2 message is shown, a priority 1 request is dropped and a priority
	/// 2 or 3 request replaces it. Once the shown message expires, TutorialMessage resets the
	/// stored priority to -1, so any request is accepted.
	/// </summary>
	public void showMessageTut(int message, float dauer, int prioritaet ) {
		//zeige eine tutorial- meldung oder ueberspringe
		if( prioritaet >= activeTutPrioritaet ) {
			//mach nur dann weiter, wenn die neue prioritaet hoher oder gleich der aktiven ist
			anzeigeTextTut = tutorialReader.TutorialData(message);
			activeTut = true;
			anzeigeZeitEndeTut = Time.time + dauer;
			activeTutPrioritaet = prioritaet;
		}
	}

	public void showDauerMessage(string message) {
		//zeige eine spielmeldung an , die nur per hideDauerMessage() verschwindet
		anzeigeText=message;
		active = true;
		dauerMessage = true;
	}
	
	/// <summary>
	/// Only clears the flag. The box then closes on the next GUIMessage pass if the anzeigeZeitEnde
	/// from the last showMessage has passed, otherwise at that time.
	/// </summary>
	public void hideDauerMessage() {
		dauerMessage = false;
	}
	
	/// <summary>
	/// The timeout is checked before drawing, so an expired message is still painted one last time
	/// on the pass that clears active.
	/// </summary>
	private void GUIMessage() {
		if (!active)
			return;		
		
		if (!dauerMessage)
		if (Time.time > anzeigeZeitEnde) {
			
			active = false;
		}
		
		if(gui_Token!=null) {
			// Both sizes are ints. If native_height and native_width are ints as well, the
			// division drops fractions, for example 1080/1080 = 1 but 900/1080 = 0.
			float hscaler = Screen.height/BP_GUI_Token.native_height;
			float wscaler = Screen.width/BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (wscaler, hscaler, 1)); 
		}
		
		GUI.DrawTexture(new Rect(missBox.x, missBox.y , 650 , 208),gui_Token.Mbox);
		
		missionsInfoLabel.m_Text=anzeigeText;
		
		missionsInfoLabel.Paint();
		
	}
	
	private void TutorialMessage() {
		
		if ( Optionen == null )
			return;
		 	
		// With tutorials switched off in the options, nothing is drawn and the expiry check below
		// is not reached.
		if( Optionen.Tutorial == 0 )
			return;
		
		if (!activeTut)
			return;		
		
		if (Time.time > anzeigeZeitEndeTut) {
			activeTut = false;
			activeTutPrioritaet = -1;
		}
		
		if(gui_Token!=null) {
			float hscaler = Screen.height/BP_GUI_Token.native_height;
			float wscaler = Screen.width/BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (wscaler, hscaler, 1)); 
		}
		
		GUI.DrawTexture(new Rect(TutBox.x, TutBox.y , 460 , 210),gui_Token.TBox);
		
		TutInfoLabel.m_Text=anzeigeTextTut;
		
		TutInfoLabel.Paint();
		
	}
	
	private void schadenMessage() {
		if (!schadenActive)
			return;		
		
		if (Time.time > schadensAnzeigeZeitEnde) {
			schadenActive = false;
		}
		
		if(gui_Token!=null) {
			float hscaler = Screen.height/BP_GUI_Token.native_height;
			float wscaler = Screen.width/BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (wscaler, hscaler, 1)); 
		}
		
		GUI.DrawTexture(new Rect(820,250 , 300 , 80),gui_Token.TBox);
		
		// The label rect is reset to the box rect on every pass, replacing the rect set in
		// initMissionsGUI.
		schadenInfoLabel.m_Groesse = new Rect(820,250 , 300 , 80);
		
		schadenInfoLabel.m_Text=schadensAnzeigeText;
		
		schadenInfoLabel.Paint();
		
	}
	
	
	/// <summary>
	/// Draws the three message boxes first, then sets the scaling matrix again, because each
	/// message method sets it only when it draws.
	/// </summary>
	private void OnGUI() {
 		
		if ( !guiReady )
			return;
 		
 		
		if( mGUIPaused )
			return;
 		
		GUIMessage();
		
		TutorialMessage();
		
		schadenMessage();
		
		if(gui_Token!=null) {
			float hscaler = Screen.height/BP_GUI_Token.native_height;
			float wscaler = Screen.width/BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (wscaler, hscaler, 1)); 
		}
			
		// In phase 2, r stays the empty default Rect; weiterButton is not painted in that phase.
		Rect r = new Rect();
		switch( missionController.getWaehlphase() )	{
			case 0 : r = new Rect( 830,  330, 290,80);  break; 
			case 1 : r = new Rect( 820,  850, 290,80);  break; 
			case 2 : break; 
		}
		weiterButton.m_Groesse = r;
		
		if( GameStateClass.getGameState() == GameStateClass.Gamestate.paused && missionController.getWaehlStatus() ) {
			switch( missionController.getWaehlphase() ) {
				//case 0 - anzeige warum pause (disclaimer)
				case 0:
					inZeitung=false;
					// This button advances the same phase value as the Action button in Update, so
					// mouse and pad both drive the sequence.
					if( weiterButton.Paint() ) {
						
						missionController.setWaehlphase(1);
						
					}
				break;
				
				//case 1 - anzeige der zeitung
				case 1:
					inZeitung=true;
					zeitung.PaintZeitung(new Rect(569, 300, 782, 547),gui_Token);
					
					if( weiterButton.Paint() ) {
						
					
						missionController.setWaehlphase(2);
						
					}
	
				break;
				//case 2 - missions-auswahl
				case 2:
					inZeitung=false;
					getMissionsOptionen();
					GUI.DrawTexture(new Rect( 440 , 320  , 1035 , 640),gui_Token.PDAbig);
					missionsWahlLabel.m_Text=BP_Sprache.Text(326);
					tempMissionswahl=missionsMenue.Paint();
					for(int i=0; i<mwLabel.Length;i++) {
						mwLabel[i].Paint();
					}
					
					if (tempMissionswahl!=-1) {
						missionsMenue.m_Sel=tempMissionswahl;
					}
					
					// The start button is highlighted exactly when pad focus is on it.
					if( MEbene == 0 ) {
						missionstart.m_selektiert=false;
					}
					else {
						missionstart.m_selektiert=true;
					}
					// A click here sets the phase back to 0, which ends this picker pass.
					if( missionstart.Paint() ) {
						
						// The same start done by pad also sets Erstversetzung.
						FloatingOrigin.Erstversetzung = true;
						missionController.waehleMission(missionsAuswahl[missionsMenue.m_Sel], true);
						missionController.setWaehlphase(0); //resete waehlphase
					}
												
					missionsWahlLabel.Paint();
					
				break;
			}
		}
	}
	
	
		///// pad Auswahl
	public void MupdatePadMenu () {
		// Pushing the stick up toggles focus between 0 and 1; pushing it down only moves focus
		// from 1 to 0. Either direction past 0.3 renews PadTime.
		if (Input.GetAxis("PadY") > 0.3f) {
			if (Time.realtimeSinceStartup>PadTime) {
				if (MEbene<1) {
					MEbene++;
				}
				else {
					MEbene=0;
				}
			}
			PadTime=Time.realtimeSinceStartup+0.2f;
		}
		
		if (Input.GetAxis("PadY") <-0.3f)
		{
			if (Time.realtimeSinceStartup>PadTime) {
				if (MEbene>0) {
					MEbene--;
				}
				else {
						MEbene=0;
				}
			
			}
			PadTime=Time.realtimeSinceStartup+0.2f;
		}
		
		// A pad start needs focus on the start button, PadA held and the PadKlickTime lock passed.
		// GetButton is true on every held frame, but phase 0 afterwards stops Update from calling
		// this method again.
		if( MEbene != 0 && Input.GetButton("PadA") && PadKlickTime < Time.realtimeSinceStartup ) {
			
			FloatingOrigin.Erstversetzung = true;
			missionController.waehleMission(missionsAuswahl[missionsMenue.m_Sel], true);
			
			missionController.setWaehlphase(0); //resete waehlphase
			// Only the pad path sets this 0.6 s real-time lock in SteuerScript after starting a
			// mission.
			SteuerScript.Speerzeit = Time.realtimeSinceStartup+0.6f;
		}
	}
}
