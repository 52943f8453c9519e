/*
 * Drives the game's menus from Unity's per-frame callbacks: a main menu, a profile list, a
 * settings screen, a credits jump and a loading screen. The integer `Schirm` picks the screen, and
 * `popupModus` picks an open yes/no dialog. `Update` polls pad input and `OnGUI` paints, and both
 * send button indices to `MenuePunkt` or `ladeMenuePunkt`. Choosing a profile builds four
 * temporary player objects and keeps the chosen one as "PlayerObject". It then loads the "Flug"
 * scene, while this object survives scene loads and paints the loading screen. `im_Spiel` switches
 * button texts and actions between the start menu and the in-game pause menu.
 */
using UnityEngine;

public class MenueScript : MonoBehaviour {
	
	/// <summary>
	/// Value 99 means this menu shows nothing: `Update` returns at once and `OnGUI` paints only the
	/// loading screen, while `SteuerScript.Startfortschritt` is below 110.
	/// </summary>
	public  int Schirm = 1; // 0 = Hauptmenue, 1 = Profilauswahl, 2 = Einstellungen, 3 = Credits, 99 = unsichtbar nix/
	
	Texture2D bg;
	
	BP_GUI_Token gui_Token;
	
	BP_Button_Menue men;
	
	public bool im_Spiel = false;
	
	BP_Selectfeld_Menue SFeld;
	BP_ScrollLabel scrolllabel;
	BP_Optionen Optionen;
	
	public BP_Sprache bp_Sprache;
	
	/// <summary>
	/// Scratch slots for the four profiles created by initPlayerClasses; only the chosen one
	/// outlives initSpiel.
	/// </summary>
	GameObject[] tempPlayerObjects = new GameObject[4];
	PlayerClass[] tempPlayerClasses = new PlayerClass[4];
	
	PlayerClass playerClass;
	MissionController missionController;
	
	public Texture2D[] Ladeschirme = new Texture2D[2];
	int lastLadeschirmDisplay = -1;
	public int LadeschirmDisplay = 0; // wird in Start nach Schirmen suchen gesetzt
	BP_Label LText;
	public Texture2D[] LadeSterne = new Texture2D[10];
	BP_Popup popupFenster;
	/// <summary>
	/// While this is not -1, Update and OnGUI skip their normal screen work and only checkPopup
	/// reacts to input.
	/// </summary>
	int popupModus = -1; // -1 = kein Popup, 0 = Abbruch im Menue, 1 = Mission Abbrechen, 2 = Spiel beenden

	public Texture2D LBalken;
	
	BP_Label Ver;

	// Use this for initialization
	void Start () {
		// Init
		im_Spiel = false;
		
		// Keeps the menu alive across LoadLevel calls, so it can draw the loading screen of "Flug"
		// and serve as the pause menu there.
		DontDestroyOnLoad(gameObject);
		Schirm = 0;
		
		popupFenster = (BP_Popup)gameObject.GetComponent("BP_Popup");
		popupModus = -1;
		
		if(gui_Token == null){
			
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
	
	
			// On this path the language is started and all options are read before MakeGUI,
			// because MakeGUI and Texte_festlegen read texts and option values at once.
			bp_Sprache = (BP_Sprache)gui_Token.gameObject.GetComponent("BP_Sprache");
			bp_Sprache.StartSprache();
			
			Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");
			Optionen.Config_ReadAll();
		}else{

			Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");
			bp_Sprache = (BP_Sprache)gui_Token.gameObject.GetComponent("BP_Sprache");
		}
		MakeGUI();
	}
	
	/// <summary>
	/// These two references are set only here; the "yes" answers of popup modes 0 and 1 call into
	/// them, so this must run before those dialogs are answered.
	/// </summary>
	public void SetClasses(PlayerClass TplayerClass, MissionController TmissionController){
		playerClass = TplayerClass;
		missionController = TmissionController;
	}
	
	/// <summary>
	/// Rerolls only while the pick equals the previous one, with at most 20 tries. Random.Range
	/// with ints excludes the upper bound. On the first call the previous pick is -1, so index 0 is
	/// kept. With one texture every reroll gives 0 and the same screen repeats.
	/// </summary>
	void GetLadeschirme(){
		
		for(int i = 0; i < 20; i++){
			if(LadeschirmDisplay == lastLadeschirmDisplay){
				LadeschirmDisplay = Random.Range(0, Ladeschirme.Length);
			}
		}
		lastLadeschirmDisplay = LadeschirmDisplay;
	}
	
	void MakeGUI(){
		
		Ver = new BP_Label();
		Ver.m_Text = "ver 1.2";
		Ver.m_Fontgr = 20;
		Ver.m_Farbe = 2;
		Ver.m_Alligment = (int)BP_Label.alligment.MiddleRight;
		Ver.m_Groesse = new Rect(775, 810, 430, 100);
		
		// The start-menu backdrop is loaded from the same resource path whatever the language;
		// OnGUI draws it only outside the game.
		bg = (Texture2D)Resources.Load (@"_deutsch/startsplash");
		
		GetLadeschirme();
		LText = new BP_Label();
		LText.m_Text = BP_Sprache.Text(306);
		LText.m_Fontgr = 36;
		LText.m_Groesse = new Rect(740, 980, 430, 100);
		LText.m_Alligment = (int)BP_Label.alligment.MiddleCenter;
		LText.m_Farbe = 6;
		
		// Six buttons stacked from y 360 at 90 units apart: 360, 450, …, 810 in the design
		// coordinates set up by the GUI matrix.
		men = new BP_Button_Menue(6);
		men.m_Fontgr = 24;
		men.m_Startpos = new Rect(730, 360, 460, 80);
		men.m_Abstand = 90;
		men.StartB();

		SFeld = new BP_Selectfeld_Menue(6);
		
		SFeld.m_Anzahl_Buttons = 1;
		
		SFeld.m_Fontgr = 20;
		SFeld.m_Abstand = 90;
		SFeld.m_Startpos = new Rect(730, 360, 460, 80);
		
		// StartB comes before Texte_festlegen, which fills the fields StartB prepared;
		// PaintEinstellungen keeps the same order when it resizes the field.
		SFeld.StartB();
		Texte_festlegen();
		
		
		scrolllabel = new BP_ScrollLabel();
		
		scrolllabel.m_Fontgr = 20;
		scrolllabel.m_Farbe = 1;
		
		scrolllabel.m_Text = "Anfang fasdfklas jdfkl fdsfdafd asdfasdfsdgfgsdfg sdfasdf dsaf asfasdf dsfas fsdaf sadfasdf saasdfsd asf sdfaf asdfdffds fgsdfgsdf gfsgf fsdgfjkhjhj jkhjk jk jkhjkhjk hjk hjk jkh jkh jkhjk jk hjkh jkdsfjasldk hjjk jhjk hk jkhk jkh jkh kjfkls dfalf kl dfas df asd fas fa sdfsdf dfasd f ad fadflk a s klfjsdlk fasdfklasjdfkl dsfjasldkfkls dfalfkl dfasdf asdfas fasdfsdf dfasd f adfadflkjasklfjsdlk fasdfklasjdfkl dsfjasldkfkls dfalfkl dfasdf asdfas fasdfsdf dfasd f adfa Ende";
		scrolllabel.m_Groesse = new Rect(730, 360, 460, 300);
		
		// A profile object kept from an earlier session is removed, so a later profile choice can
		// take the name "PlayerObject" again.
		if(GameObject.Find("PlayerObject") != null){
			DestroyObject(GameObject.Find("PlayerObject"));
		}
		
	}

	/// <summary>
	/// Fields 0 and 1 are type-0 volume values from 0 to 100 in steps of 10, and field 2 is a
	/// two-text choice. Outside the game, fields 3 to 5 hold quality (five texts), language and
	/// tutorial. In the game only four fields exist, and tutorial moves to index 3. OnGUI reads the
	/// values back by these same indices.
	/// </summary>
	void Texte_festlegen(bool imSpiel = false){
		
		//Labels - sound/ems/metrisches System/qual/sprache - linke 2 max
		SFeld.sfeld[0].m_TextAnzahl = 2;
		SFeld.sfeld[0].m_Typ = 0;
		
		SFeld.sfeld[0].m_MinWert = 0;
		SFeld.sfeld[0].m_MaxWert = 100;
		SFeld.sfeld[0].m_Intervall = 10;
		SFeld.sfeld[0].m_Wert = BP_Optionen.Laut;
		
		SFeld.sfeld[0].m_Ueberrolllen = false;
		
		SFeld.sfeld[0].m_Text[0] = BP_Sprache.Text(4);
		
		SFeld.sfeld[1].m_TextAnzahl = 2;
		SFeld.sfeld[1].m_Typ = 0;
		
		SFeld.sfeld[1].m_MinWert = 0;
		SFeld.sfeld[1].m_MaxWert = 100;
		SFeld.sfeld[1].m_Intervall = 10;
		SFeld.sfeld[1].m_Wert = Optionen.ELaut;
		
		SFeld.sfeld[1].m_Ueberrolllen = false;
		
		SFeld.sfeld[1].m_Text[0] = BP_Sprache.Text(579);
		
		SFeld.sfeld[2].m_Wert = Optionen.MetrichesSystem;
		
		SFeld.sfeld[2].m_Text[0] = BP_Sprache.Text(307);
		SFeld.sfeld[2].m_Text[1] = BP_Sprache.Text(308);
		
		SFeld.sfeld[2].m_TextAnzahl = 2;
		SFeld.sfeld[2].m_Typ = 1;
		
		if(!imSpiel){
			SFeld.sfeld[3].m_TextAnzahl = 5;
			SFeld.sfeld[3].m_Typ = 1;
			SFeld.sfeld[3].m_Wert = Optionen.qual;
			
			SFeld.sfeld[3].m_Text[0] = BP_Sprache.Text(10);
			SFeld.sfeld[3].m_Text[1] = BP_Sprache.Text(11);
			SFeld.sfeld[3].m_Text[2] = BP_Sprache.Text(12);
			SFeld.sfeld[3].m_Text[3] = BP_Sprache.Text(13);
			SFeld.sfeld[3].m_Text[4] = BP_Sprache.Text(14);
		
			SFeld.sfeld[4].m_Wert = Optionen.Sprache;
			
			SFeld.sfeld[4].m_Text[0] = BP_Sprache.Text(0);
			SFeld.sfeld[4].m_Text[1] = BP_Sprache.Text(1);
			
			SFeld.sfeld[4].m_TextAnzahl = 2;
			SFeld.sfeld[4].m_Typ = 1;
		
			SFeld.sfeld[5].m_Wert = Optionen.Tutorial;
			
			SFeld.sfeld[5].m_Text[0] = BP_Sprache.Text(6);
			SFeld.sfeld[5].m_Text[1] = BP_Sprache.Text(5);
			
			SFeld.sfeld[5].m_TextAnzahl = 2;
			SFeld.sfeld[5].m_Typ = 1;
		}else{
			SFeld.sfeld[3].m_Wert = Optionen.Tutorial;
			
			SFeld.sfeld[3].m_Text[0] = BP_Sprache.Text(6);
			SFeld.sfeld[3].m_Text[1] = BP_Sprache.Text(5);
			
			SFeld.sfeld[3].m_TextAnzahl = 2;
			SFeld.sfeld[3].m_Typ = 1;
			
		}
		
		
	}
	
	// Update is called once per frame
	
	void Update() {
		
		// Gibt es ein popup?
		if(Schirm == 99){
			return;
		}
		// A dialog is handled here every frame before any screen runs, so menu buttons cannot fire
		// under it.
		if(popupModus != -1){
			
			checkPopup();
			return;
			
		}
		
		int tasklick = -1;
		
		switch(Schirm){
			
		case 0: // Hauptmemue				tasklick in tasklick, falls es ein Clikevent gab - gleich nach Update Clikaktion
			tasklick = men.updatePadMenuPlus();
			if(tasklick >= 0){
				MenuePunkt(tasklick);
			}
			
			break;
			
		case 1: // Ladebildschirm			tasklick in tasklick, falls es ein Clikevent gab - gleich nach Update Clikaktion
			
			// The profile buttons are polled only once all four profile components report ready;
			// until then clicks on this screen are ignored.
			if(playerClassesReady()){
			
				tasklick = men.updatePadMenuPlus();
				if(tasklick >= 0){
					ladeMenuePunkt(tasklick);
				}
			
			}
			
			break;
			
		case 2: // Einstellungen			tasklick in tasklick, falls es ein Clikevent gab - gleich nach Update Clikaktion
			
			// in Paint alles einstellen
			
			// in Update reagieren big Menuepunkt
			
			tasklick = SFeld.UpdatePadMenu();
			if(tasklick >= 0){
				MenuePunkt(tasklick);
			}
			break;
		
		case 3: // Credits/Regeln				tasklick in tasklick, falls es ein Clikevent gab - gleich nach Update Clikaktion
			
			
			break;
			
		}
		
		
	}
	
	
	
	void PaintLadeschirm(){
		
		// Both the full-screen picture and the bar overlay are drawn before GUI.matrix is scaled,
		// so they fill the real screen and not the design area.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Ladeschirme[LadeschirmDisplay]);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), LBalken);
		
		if(gui_Token != null){
			float yfaktor = Screen.height / BP_GUI_Token.native_height;
			float xfaktor = Screen.width / BP_GUI_Token.native_width;

			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (xfaktor, yfaktor, 1));
		}
		
		// Picks one of ten star textures from the progress value: 35 gives 35/10−1 = 2, and 100
		// gives 9. Values above 100 stay at 9, and values of 0 or below show index 0.
		if(SteuerScript.Startfortschritt > 0 && SteuerScript.Startfortschritt <= 100){
			GUI.DrawTexture(new Rect(540, 800, 816, 80), LadeSterne[(SteuerScript.Startfortschritt / 10 ) - 1]);
		}else if(SteuerScript.Startfortschritt > 0 && SteuerScript.Startfortschritt > 100){
			GUI.DrawTexture(new Rect(540, 800, 816, 80), LadeSterne[9]);
		}else{
			GUI.DrawTexture(new Rect(540, 800, 816, 80), LadeSterne[0]);
		}
		
		LText.m_Text = BP_Sprache.Text(306);
		LText.Paint();
	}
	
	
	void OnGUI(){
		
		if(popupModus != -1){
			return;
		}
		
		if(!im_Spiel){
			if(Schirm == 3){ // keine Credits im Menue
				return;
			}
		}
		
		// After initSpiel sets Schirm to 99 and progress to 0, this keeps painting the loading
		// screen until progress reaches 110; after that nothing is drawn while Schirm stays 99.
		if(SteuerScript.Startfortschritt < 110 && Schirm == 99){
			PaintLadeschirm();
			return;
		}
		
		GUI.depth = 1;
		
		// Button texts are set anew on every GUI pass, so a language change or a switch of
		// `im_Spiel` shows up at once without rebuilding the buttons.
		if(im_Spiel){
			men.button[0].m_Text = BP_Sprache.Text(309);
		}else{
			men.button[0].m_Text = BP_Sprache.Text(310);
		}
		
		if(im_Spiel){
			men.button[1].m_Text = BP_Sprache.Text(311);
		}else{
			men.button[1].m_Text = BP_Sprache.Text(312);
		}
		
		if(im_Spiel){
			men.button[2].m_Text = BP_Sprache.Text(313);
		}else{
			men.button[2].m_Text = BP_Sprache.Text(313);
		}
		
		if(im_Spiel){
			men.button[3].m_Text = BP_Sprache.Text(314);
		}else{
			men.button[3].m_Text = BP_Sprache.Text(315);
		}
		
		if(im_Spiel){
			men.button[4].m_Text = BP_Sprache.Text(316);
		}else{
			men.button[4].m_Text = BP_Sprache.Text(317);
		}
		
		if(im_Spiel){
			men.button[5].m_Text = BP_Sprache.Text(318);
		}else{
			men.button[5].m_Text = "";
		}
		
		// The sixth button is used only in the game; out of the game it is hidden, and its text is
		// blank.
		if(im_Spiel){
			if(men.getUnsichtbarkeit(5)){
				men.setUnsichtbarkeit(5,false);
			}
		}else{
			if(!men.getUnsichtbarkeit(5)){
				men.setUnsichtbarkeit(5,true);
			}
		}
		
		if(Schirm == 99){ // keine gui im jetzt-geleert-Menue
			return;
		}
		
		if(bg != null && !im_Spiel){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
		}
		
		// Scales all later GUI drawing from the token's native design size to the screen, so every
		// Rect below is written in design coordinates.
		if(gui_Token != null){
			float yfaktor = Screen.height / BP_GUI_Token.native_height;
			float xfaktor = Screen.width / BP_GUI_Token.native_width;

			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3 (xfaktor, yfaktor, 1));
		}
		
		switch(Schirm){
		
		case 0:	// Auf jeden Fall paint vor Update aufrufen!
			
			PaintHauptmenue();
			break;
		case 1:	// Auf jeden Fall paint vor Update aufrufen!
			
			if(playerClassesReady()){
				
				paintLademenue();
			}
			break;
		case 2:	// Auf jeden Fall paint vor Update aufrufen!
			
			PaintEinstellungen();
			
			// Out of the game index 3 is quality. In the game it is tutorial, because
			// Texte_festlegen(true) moved it there.
			if(!im_Spiel){
				Optionen.qual = SFeld.sfeld[3].m_Wert;
			}else if(Optionen.Tutorial != SFeld.sfeld[3].m_Wert){ // im Spiel keine andere qual einstellung
				Optionen.Tutorial = SFeld.sfeld[3].m_Wert;
			}
			if(BP_Optionen.Laut != SFeld.sfeld[0].m_Wert){
				BP_Optionen.Laut = SFeld.sfeld[0].m_Wert;
				Optionen.AendereMusikLaut();
			}
			if(Optionen.ELaut != SFeld.sfeld[1].m_Wert){
				Optionen.SetELaut(SFeld.sfeld[1].m_Wert);
			}
			if(Optionen.MetrichesSystem != SFeld.sfeld[2].m_Wert){
				Optionen.MetrichesSystem = SFeld.sfeld[2].m_Wert;
			}
			// A language change saves the options, switches the language and refills the field
			// texts in the new language, then writes config entry 0.
			if(Optionen.Sprache != SFeld.sfeld[4].m_Wert){
				Optionen.Sprache = SFeld.sfeld[4].m_Wert;
				Optionen.Config_WriteAll();
				bp_Sprache.Sprache_Aendern(Optionen.Sprache);
				Texte_festlegen();
				Optionen.Config_Write(0);
			}
			if(!im_Spiel){
				if(Optionen.Tutorial != SFeld.sfeld[5].m_Wert){
					Optionen.Tutorial = SFeld.sfeld[5].m_Wert;
				}
			}
			
			break;
		case 3:
			break;
		}
		
		
	}
	
	
	
	void PaintGUITest(){
		
		
		
		men.m_Typ = 0;
		
		
		
		if(scrolllabel.Paint()){
			
			men.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
			
			Schirm = 0;
			
		}
		
	}
	
	/// <summary>
	/// The settings field is rebuilt only when its count fails to match the mode: 6 fields in the
	/// start menu, 4 in the game. Switching between the two rebuilds it once, with the matching
	/// Texte_festlegen variant.
	/// </summary>
	void PaintEinstellungen(){
		
		men.m_Typ = 0;
		
		if(gui_Token.BGHauptmenu != null){
			if(!im_Spiel){	
				GUI.DrawTexture(new Rect(520, 55, 880, 968), gui_Token.BGHauptmenu_ggr);
			}else{
				GUI.DrawTexture(new Rect(520, 55, 880, 880), gui_Token.BGHauptmenu_gr);
			}
			GUI.DrawTexture(new Rect(520, 55, 880, 306), gui_Token.TextBP[BP_Sprache.Sprach_ID]);
		}
		
		if(!im_Spiel){
			if(SFeld.AnzahlFelder != 6){
				SFeld.AnzahlFelder = 6;
				SFeld.StartB();
				Texte_festlegen();
			}
		}else{
			if(SFeld.AnzahlFelder != 4){
				SFeld.AnzahlFelder = 4;
				SFeld.StartB();
				Texte_festlegen(true);
			}
		}
		
		int tasklick = SFeld.Paint();
		
		if(tasklick >= 0){
			MenuePunkt(tasklick);
		}
		
	}
	
	void PaintHauptmenue(){
		
		men.m_Typ = 0;
		
		if(im_Spiel){
		if(gui_Token.BGHauptmenu != null){
			GUI.DrawTexture(new Rect(520, 55, 880, 880), gui_Token.BGHauptmenu_gr);
		}
		}else{
			if(gui_Token.BGHauptmenu != null){
				GUI.DrawTexture(new Rect(520, 55, 880, 880), gui_Token.BGHauptmenu);
			}
			Ver.Paint();
		}
		
		// The title graphic is indexed by the current language id, so TextBP needs one texture per
		// language.
		GUI.DrawTexture(new Rect(520, 55, 880, 306), gui_Token.TextBP[BP_Sprache.Sprach_ID]);
		
		int tasklick = men.paintPlus();
		if(tasklick < 0){
			
		}
		// When a click has just opened a dialog, the dialog is checked here in the same paint
		// pass, and no further menu action is taken.
		if(popupModus != -1){checkPopup();}
		
		else if(tasklick >= 0){
			MenuePunkt(tasklick);
		}
		
	}
	
	void paintLademenue(){
		
		// Type 1 switches the shared button set to the profile-list layout, and the main and
		// settings painters set it back to 0.
		men.m_Typ = 1;
		
		
		if(!men.getUnsichtbarkeit(5)){
			men.setUnsichtbarkeit(5,true);
		}
		
		if(gui_Token.BGHauptmenu != null){
			GUI.DrawTexture(new Rect(520, 55, 880, 880), gui_Token.BGHauptmenu);
			GUI.DrawTexture(new Rect(520, 55, 880, 306), gui_Token.TextBP[BP_Sprache.Sprach_ID]);
		}
		
		int tasklick = men.paintPlus();
		if(tasklick < 0){
			
		}
		
		if(tasklick >= 0){
			ladeMenuePunkt(tasklick);
		}
		
	}
	
	/// <summary>
	/// Creates a profile object only where none with that name exists yet, and each new component
	/// loads the data of its own slot index.
	/// </summary>
	void initPlayerClasses(){
		
		for(int i = 0; i<4; i++){
			if(GameObject.Find("PlayerObject_"+ i) == null){
				tempPlayerObjects[i] = new GameObject("PlayerObject_"+ i);
				tempPlayerClasses[i] = (PlayerClass)tempPlayerObjects[i].AddComponent("PlayerClass");
				tempPlayerClasses[i].initPlayerData(i);
			}
		}
		
	}
	
	/// <summary>
	/// Removes the four profile objects by name; the kept profile was renamed to "PlayerObject" in
	/// initSpiel and is not among them.
	/// </summary>
	void aufraeumen(){
		for(int i = 0; i<4; i++){
			GameObject destroy = GameObject.Find("PlayerObject_"+ i);
			DestroyObject(destroy);
		}
	}
	
	/// <summary>
	/// Ready means all four slots hold a component whose isReady is true. Only then are the labels
	/// written: an empty profile gets the "empty" wording, and the others get their profile info
	/// appended. Button 4 becomes the back button.
	/// </summary>
	bool playerClassesReady(){
		
		bool returns = true;
		
		for(int i = 0; i<4; i++){
			if(tempPlayerClasses[i] == null){
				returns = false;
			}else{
				if(!tempPlayerClasses[i].isReady()){
					returns = false;
				}
			}
		}
		
		if(returns){
			for(int i = 0; i<4; i++){
				if(tempPlayerClasses[i].istLeerdatei()){
					men.button[i].m_Text = BP_Sprache.Text(323)+" "+(i+1)+" "+BP_Sprache.Text(324);
				}else{
					men.button[i].m_Text = BP_Sprache.Text(323)+" "+ (i+1) + " "+BP_Sprache.Text(325)+" "+tempPlayerClasses[i].getProfilInfo();
				}
			}
			
			men.button[4].m_Text = BP_Sprache.Text(212);
		}
		
		return returns;
	}
	
	void initSpiel(int profilWahl){
		
		if(GameObject.Find("PlayerObject") != null){
			DestroyObject(GameObject.Find("PlayerObject"));
		}
		
		// Only the chosen profile survives: it is renamed to the name other code searches for and
		// kept across the scene load, while the other three are destroyed.
		for(int i = 0; i<4; i++){
			
			if(i != profilWahl){
				DestroyObject(tempPlayerObjects[i]);//Profile im Buffer vernichten
			}else{
				tempPlayerObjects[i].name = "PlayerObject";
				DontDestroyOnLoad(tempPlayerObjects[i]);
			}
		}
		
		// Both branches reset progress to 0, set the lock time one second ahead and hide the menu
		// before loading "Flug". The in-game branch also resumes the paused game and leaves pause
		// mode first.
		if(!im_Spiel){
			GetLadeschirme();
			SteuerScript.Startfortschritt = 0;
			SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
			Schirm = 99;
			Application.LoadLevel("Flug");
		}else{
			
			GetLadeschirme();
			SteuerScript.Startfortschritt = 0;
			GameStateClass.resumeGame();
			im_Spiel = false;
			SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
			Schirm = 99;
			Application.LoadLevel("Flug");
		}
		
	}
	
	
	void ladeMenuePunkt(int welcher){
		
		switch(welcher){
			
		case 0:		//Profil 1
			initSpiel(0);
			break;
			
		case 1:		// Profil 2
			initSpiel(1);
			
			break;
			
		case 2:		// Profil 3
			initSpiel(2);
			
			break;
			
		case 3:		// Profil 4
			initSpiel(3);
			
			break;
			
		case 4:		// Zurueck
			Schirm = 0;
			
			break;
		
		}
		
	}
	
	/// <summary>
	/// Polls the dialog each frame, where -1 means no answer yet. Every answer resets the dialog
	/// and sets popupModus back to -1, which returns control to the normal screens.
	/// </summary>
	void checkPopup(){
		
		switch(popupModus){
			
		case -1: 	// keine Aktion
			break;
		
		case 0: 	// Abbruch im Menue
			
			switch(popupFenster.getAuswahl()){
			
			case -1:	// keine Aktion
				break;
			
			case 0:		// ja
				
				men.PadKlickTime = Time.realtimeSinceStartup + 0.5f;
				
				popupFenster.resetAbbruchMenue();
				
				// The abort-to-menu answer resets the current player data and loads "MenueIm" with
				// the game resumed, leaving pause mode.
				playerClass.resetPlayerData();
				
				Application.LoadLevel("MenueIm");
				
				GameStateClass.resumeGame();
				
				im_Spiel = false;
				
				popupModus = -1;
				
				break;
			
			case 1:		// nein
				
				men.PadKlickTime = Time.realtimeSinceStartup + 0.5f;
				
				popupFenster.resetAbbruchMenue();
				
				popupModus = -1;
				
				break;
			}
			
			break;
		
		case 1: 	// Mission Abbrechen
			
			switch(popupFenster.getAuswahl()){
			
			case -1:	// keine Aktion
				break;
			
			case 0:		// ja
				
				popupFenster.resetAbbruchMenue();
				
				SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
				// The mission is aborted through the controller given to SetClasses, and the menu
				// is hidden with Schirm 99.
				missionController.missionAbbrechen();
				Schirm = 99;
				
				popupModus = -1;
				
				break;
			
			case 1:		// nein
				
				popupFenster.resetAbbruchMenue();
				
				popupModus = -1;
				
				break;
			}
			
			break;
		
		case 2: 	// Spiel Beenden
			
			switch(popupFenster.getAuswahl()){
			
			case -1:	// keine Aktion
				break;
			
			case 0:		// ja
				
				// In the game "yes" goes back to the menu scene; in the start menu it quits the
				// application.
				if(im_Spiel){
					popupFenster.resetAbbruchMenue();
					
					Application.LoadLevel("MenueIm");
				
					GameStateClass.resumeGame();
				
					im_Spiel = false;
				
					SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
				
					popupModus = -1;
				}else{
					popupFenster.resetAbbruchMenue();
					popupModus = -1;
					
					Application.Quit();
				}
				
				break;
			
			case 1:		// nein
				
				popupFenster.resetAbbruchMenue();
				
				popupModus = -1;
				
				break;
			}
			
			break;
		}
		
	}
	
	/// <summary>
	/// Button meaning depends on `im_Spiel`. Index 1 opens a web page from the start menu, but in
	/// the game it asks to abort to the menu. Index 3 loads credits from the start menu, but in the
	/// game it asks to abort the mission. Index 4 asks to quit from the start menu, but in the game
	/// it closes the pause menu and removes the profile objects.
	/// </summary>
	void MenuePunkt(int welcher){
		
		switch(welcher){
			
		case 0:
			
			initPlayerClasses();
			Schirm = 1;
			
			break;
			
		case 1:		// Missionsabbruch
			
			if(!im_Spiel){
				Application.OpenURL("http://www.studio.example/");
			}else{
				
				popupFenster.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
				popupFenster.initAbbruchMenue(BP_Sprache.Text(322));
				popupModus = 0;
				
			}
			
			break;
			
		case 2:		// Einstellungen
			
			SFeld.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
			
			Schirm = 2;
			
			break;
			
		case 3:		// credits
			
			if(!im_Spiel){
				
				// Credits load only once the lock time has passed, and the lock then moves 0.5 s
				// ahead, so repeated clicks within that time do not load the scene again.
				if(SteuerScript.Speerzeit < Time.realtimeSinceStartup){
					Application.LoadLevel("Credits");
					
					SteuerScript.Speerzeit = Time.realtimeSinceStartup + 0.5f;
					// The switch to screen 3 is delayed by 0.2 s through Invoke, which calls the
					// method by its name "Schirm3"; renaming that method breaks it silently.
					Invoke("Schirm3",0.2f);
				}
				
			}else{
				
				popupFenster.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
				popupFenster.initAbbruchMenue(BP_Sprache.Text(321));
				popupModus = 1;
				
			}
			
			break;
			
		case 4:		// beenden
			
			if(!im_Spiel){
				
				popupFenster.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
				popupFenster.initAbbruchMenue(BP_Sprache.Text(320));
				popupModus = 2;
				
			}else{
				
				SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
				Schirm = 99;

				aufraeumen();

				GameStateClass.resumeGame();

			}
			
			break;
			
		case 5:
			
			if(im_Spiel){
				
				popupFenster.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
				popupFenster.initAbbruchMenue(BP_Sprache.Text(319));
				popupModus = 2;
				
			}else{
				
				// In the start menu this index only hides the menu, which is why OnGUI keeps
				// button 5 hidden there.
				SteuerScript.Speerzeit = Time.realtimeSinceStartup + 1.0f;
				
				Schirm = 99;
				
			}
			
			break;
			
		case 999:	// zurueck - menue 2

			// Leaving the settings saves all options and applies the chosen quality level before
			// returning to the main menu.
			Optionen.Config_WriteAll();
			Hilfsfunktionen.Setze_Quality(Optionen.qual);

			men.PadKlickTime = Time.realtimeSinceStartup + 0.4f;
			
			Schirm = 0;
			
			break;
			
		}
		
	}
	void Schirm3(){
		Schirm = 3;
	}
}
