/*
 * Runs the hangar screen: while active, it shows four aircraft on a rotating turntable and lets
 * the player pick one, buy it once unlocked, and repaint, upgrade or repair an owned one, then
 * leave with it. initPlanes must run first, because it finds or creates the PlayerClass data,
 * binds the four FlugzeugClass components and builds every menu and label. initHangar then swaps
 * the camera and sets active. Each frame, OnGUI recomputes prices, texts and button states and
 * handles mouse picks. Update handles keys and pad input, and both share the three-level menu
 * state in menueEbene. Leaving runs hangarVerlassStatemachine, which restores the camera and hands
 * the chosen aircraft to the PlaneChanger.
 */
using UnityEngine;

public class HangarClass : MonoBehaviour {
	/// <summary>
	/// Camera position saved by setKamera before the hangar view takes over; resetKamera writes it
	/// back when the hangar is left.
	/// </summary>
	private Vector3 camOldPos;
	/// <summary>
	/// Camera rotation saved alongside camOldPos, restored by resetKamera.
	/// </summary>
	private Quaternion camOldRot;
	public Transform hangarKameraPosition;
	public GameObject selektionsMarker;
	/// <summary>
	/// Index 0 to 3 of the aircraft on show; it indexes flugzeuge, flugzeugModelle, kosten and the
	/// per-model texture sets, so it must stay in that range.
	/// </summary>
	private int activePlane;
	private BP_GUI_Token gui_Token;
	private BP_Bildutton_Menue aktionsMenue;
	private BP_Bildutton_Menue flugzeugAuswahlMenue;
	private BP_Bildutton_Menue upgradeMenue;
	private BP_Bildutton_Menue farbMenue;
	private BP_Bildutton_Menue reperaturMenue;
	private bool guiReady = false;
	/// <summary>
	/// Earliest Time.time at which ebeneHoch or ebeneRunter may change the menu level again; each
	/// change pushes it 0.5 s ahead so a held pad axis steps once per half second.
	/// </summary>
	private float PadTime = 0;
	private float PadPlaneTime = 0;
	/// <summary>
	/// Menu level: 0 is the aircraft row, 1 the action buttons and 2 the submenu picked by
	/// untermenueWahl; OnGUI and Update both branch on it.
	/// </summary>
	private int menueEbene = 0;
	private PlayerClass playerClass;
	private BP_Label infoFensterR;
	private BP_Label infoFensterL;
	private BP_Label kontoFenster;
	private BP_Label kontoStand;
	private BP_Label textMotorZustand;
	private BP_Label textElektroZustand;
	private BP_Label textRuderZustand;
	private BP_Label textKarosseZustand;
	private BP_Label textMotorStufe;
	private BP_Label textBremsenStufe;
	private BP_Label textKarosseStufe;
	private BP_Label textFlugunfaehig;
	private BP_Label textGeld;
	private BP_Label textUeberschriftZustand;
	private BP_Label textUeberschriftStufe;
	/// <summary>
	/// Upgrade prices for the active aircraft, recomputed in OnGUI each frame;
	/// checkSichtbarkeitMenues uses them for button labels and affordability, and unterMenuePunkt
	/// deducts them.
	/// </summary>
	private int upgradeKostenMotor;
	private int upgradeKostenKarosse;
	private int upgradeKostenBremsen;
	/// <summary>
	/// Repair prices for the active aircraft, computed in OnGUI through getMinimalkostenRepeartur
	/// and charged by unterMenuePunkt.
	/// </summary>
	private int reperaturKostenMotor;
	private int reperaturKostenKarosse;
	private int reperaturKostenElektro;
	private int reperaturkostenRuder;
	/// <summary>
	/// Which submenu level 2 shows: 0 paint, 1 upgrade, 2 repair, -1 none; selectPlane resets it to
	/// -1 for an aircraft not owned.
	/// </summary>
	private int untermenueWahl = -1;
	/// <summary>
	/// Purchase prices by aircraft index; entries 0 to 3 are filled in initPlanes and also set the
	/// scale of the upgrade prices.
	/// </summary>
	private int[] kosten = new int[6];
	/// <summary>
	/// Set by initHangar and cleared when leaving; while false, OnGUI draws nothing and Update
	/// skips all input.
	/// </summary>
	private bool active = false;
	public PilotScript pilot;
	public PlaneChanger planeChanger;
	/// <summary>
	/// Scene aircraft indexed 0 to 3; initPlanes reads each one's FlugzeugClass and checkPlanePos
	/// keeps all of them disabled while the hangar runs.
	/// </summary>
	public Aircraft[] flieger = new Aircraft[4];
	/// <summary>
	/// FlugzeugClass components of flieger, filled by initPlanes with IDs equal to their index;
	/// every ownership, colour, stage and condition query goes through this array.
	/// </summary>
	private FlugzeugClass[] flugzeuge = new FlugzeugClass[4];
	/// <summary>
	/// Display models on the turntable; selectPlane activates only the one at activePlane.
	/// </summary>
	public GameObject[] flugzeugModelle = new GameObject[4];
	/// <summary>
	/// Turned by rotateDrehscheibe each Update while the hangar is active.
	/// </summary>
	public Transform drehscheibe;
	//Upgrade Bilder
	public Texture2D upgradeTextureMotor;
	public Texture2D upgradeTextureKarosse;
	public Texture2D upgradeTextureBremsen;
	public Texture2D upgradeTextureElektro;
	public Texture2D upgradeTextureRuder;
	public Texture2D upgradeTextureMotorGrau;
	public Texture2D upgradeTextureKarosseGrau;
	public Texture2D upgradeTextureBremsenGrau;
	public Texture2D upgradeTextureElektroGrau;
	public Texture2D upgradeTextureRuderGrau;
	//Hintergrundbilder
	public Texture2D fensterRBG;
	public Texture2D fensterLBG;
	public Texture2D fensterLeerBG;
	public Texture2D fensterKontoBG;
	public Texture2D buttonHintergrund;
	public Texture2D buttonActiveHintergrund;
	public Texture2D bildButtonHintergrund;
	public Texture2D bildButtonHintergrundActive;
	public MissionsGUI missionsGUI;
	/// <summary>
	/// Culling mask applied to the main camera by setKamera.
	/// </summary>
	public LayerMask HangarLayer;
	/// <summary>
	/// Overwritten by setKamera with the camera's previous culling mask so resetKamera can restore
	/// it; any Inspector value is lost on entry.
	/// </summary>
	public LayerMask altLayer;
	public Zeitung zeitung;
	public int m_SelAusBildbutton = -1;
	//Modelle
	public Texture2D[] lionceauTextures = new Texture2D[4];
	public Texture2D[] cessnaTextures = new Texture2D[4];
	public Texture2D[] exampleTextures = new Texture2D[4];
	public Texture2D[] aeroTextures = new Texture2D[4];
	/// <summary>
	/// Swatch images loaded into the three paint buttons when the matching model is the owned
	/// active aircraft.
	/// </summary>
	public Texture2D[] lionceauFarben = new Texture2D[3];
	public Texture2D[] cessnaFarben = new Texture2D[3];
	public Texture2D[] exampleFarben = new Texture2D[3];
	public Texture2D[] aeroFarben = new Texture2D[3];
	/// <summary>
	/// Looked up in initGUI from a BP_Popup component on this GameObject.
	/// </summary>
	private BP_Popup popupFenster;
	private int popupModus = -1;
	//Menüposition
	public int xPos;
	public int yPos;
	public int xSize;
	public int ySize;
	//Farbmenue attr
	public int fontGr = 16;
	public int abstand;
	/// <summary>
	/// Time.time after which the rotating tutorial hint in checkUpgradeMeldungen or
	/// checkReperaturMeldungen advances; both methods share it.
	/// </summary>
	private float rotationsZeit = 0;
	/// <summary>
	/// Category whose hint is shown: upgrades use 0 to 2 and repairs 0 to 3, with -1 meaning
	/// nothing left; ebeneHoch resets it to 0 on entering those submenus.
	/// </summary>
	private int rotationsStation = 0;
	
	/// <summary>
	/// Builds every menu and label with fixed coordinates in the native GUI resolution, which OnGUI
	/// scales to the screen. It is called by initPlanes after playerClass is set, because the
	/// aircraft row preselects playerClass.getSelectedPlane().
	/// </summary>
	private void initGUI(){
		if(gui_Token == null){
			// The GUIToken object is looked up only once; OnGUI scales its matrix only when this
			// token was found.
			gui_Token = GameObject.Find("GUIToken").GetComponent("BP_GUI_Token") as BP_GUI_Token;
		}
		popupFenster = gameObject.GetComponent("BP_Popup") as BP_Popup;
		popupModus = -1;
		
		//Kaufoption
		flugzeugAuswahlMenue = new BP_Bildutton_Menue(4);
		flugzeugAuswahlMenue.m_Fontgr = 16;
		flugzeugAuswahlMenue.m_Startpos.x = 560;
		flugzeugAuswahlMenue.m_Startpos.y = 60;
		flugzeugAuswahlMenue.m_Startpos.width = 188;
		flugzeugAuswahlMenue.m_Startpos.height = 188;
		flugzeugAuswahlMenue.m_Abstand = 200;
		flugzeugAuswahlMenue.button[0].m_Text = "LO 55";
		flugzeugAuswahlMenue.button[0].m_Bild = lionceauTextures[0];
		flugzeugAuswahlMenue.button[0].m_TextUnten = true;
		flugzeugAuswahlMenue.button[0].labelHintergrund = bildButtonHintergrund;
		flugzeugAuswahlMenue.button[1].m_Text = "CB 34";
		flugzeugAuswahlMenue.button[1].m_Bild = cessnaTextures[0];
		flugzeugAuswahlMenue.button[1].m_TextUnten = true;
		flugzeugAuswahlMenue.button[1].labelHintergrund = bildButtonHintergrund;
		flugzeugAuswahlMenue.button[2].m_Text = "UY 1200";
		flugzeugAuswahlMenue.button[2].m_Bild = exampleTextures[0];
		flugzeugAuswahlMenue.button[2].m_TextUnten = true;
		flugzeugAuswahlMenue.button[2].labelHintergrund = bildButtonHintergrund;
		flugzeugAuswahlMenue.button[3].m_Text = "CM 800";
		flugzeugAuswahlMenue.button[3].m_Bild = aeroTextures[0];
		flugzeugAuswahlMenue.button[3].m_TextUnten = true;
		flugzeugAuswahlMenue.button[3].labelHintergrund = bildButtonHintergrund;
		flugzeugAuswahlMenue.horizontal = true;
		flugzeugAuswahlMenue.StartB();
		// Marks the previously selected aircraft without calling selectPlane; initHangar does that
		// later.
		flugzeugAuswahlMenue.setSelection(playerClass.getSelectedPlane());
		
		//Aktionsmenü
		aktionsMenue = new BP_Bildutton_Menue(6);
		aktionsMenue.m_Fontgr = 16;
		// Offsets from the aircraft row; OnGUI moves this menu again every frame depending on
		// ownership.
		aktionsMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+60;
		aktionsMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+210;
		aktionsMenue.m_Startpos.width = 160;
		aktionsMenue.m_Startpos.height = 60;
		aktionsMenue.m_Abstand = 180;
		aktionsMenue.button[0].m_Text = BP_Sprache.Text(26);
		aktionsMenue.button[0].m_Bild = buttonHintergrund;
		aktionsMenue.button[1].m_Text = BP_Sprache.Text(27);
		aktionsMenue.button[1].m_Bild = buttonHintergrund;
		aktionsMenue.button[2].m_Text = BP_Sprache.Text(28);
		aktionsMenue.button[2].m_Bild = buttonHintergrund;
		aktionsMenue.button[3].m_Text = BP_Sprache.Text(29);
		aktionsMenue.button[3].m_Bild = buttonHintergrund;
		aktionsMenue.button[4].m_Text = BP_Sprache.Text(30);
		aktionsMenue.button[4].m_Bild = buttonHintergrund;
		aktionsMenue.horizontal = true;
		aktionsMenue.StartB();
		
		//Upgrademenü
		upgradeMenue = new BP_Bildutton_Menue(3);
		upgradeMenue.m_Fontgr = 16;
		upgradeMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+270;;
		upgradeMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+280;
		upgradeMenue.m_Startpos.width = 80;
		upgradeMenue.m_Startpos.height = 80;
		upgradeMenue.m_Abstand = 85;
		upgradeMenue.button[0].m_Text = "";
		upgradeMenue.button[0].m_Bild = upgradeTextureMotor;
		upgradeMenue.button[0].labelHintergrund = bildButtonHintergrund;
		upgradeMenue.button[1].m_Text = "";
		upgradeMenue.button[1].m_Bild = upgradeTextureKarosse;
		upgradeMenue.button[1].labelHintergrund = bildButtonHintergrund;
		upgradeMenue.button[2].m_Text = "";
		upgradeMenue.button[2].m_Bild = upgradeTextureBremsen;
		upgradeMenue.button[2].labelHintergrund = bildButtonHintergrund;
		upgradeMenue.horizontal = true;
		upgradeMenue.StartB();
		
		//Farbmenü
		farbMenue = new BP_Bildutton_Menue(3);
		farbMenue.m_Fontgr = 16;
		farbMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+270;;
		farbMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+280;
		farbMenue.m_Startpos.width = 80;
		farbMenue.m_Startpos.height = 80;
		farbMenue.m_Abstand = 85;
		farbMenue.button[0].m_Text = "";
		farbMenue.button[0].labelHintergrund = bildButtonHintergrund;
		farbMenue.button[1].m_Text = "";
		farbMenue.button[1].labelHintergrund = bildButtonHintergrund;
		farbMenue.button[2].m_Text = "";
		farbMenue.button[2].labelHintergrund = bildButtonHintergrund;
		farbMenue.horizontal = true;
		farbMenue.StartB();
		
		//Reperaturmenü
		reperaturMenue = new BP_Bildutton_Menue(4);
		reperaturMenue.m_Fontgr = 16;
		reperaturMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+220;;
		reperaturMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+280;
		reperaturMenue.m_Startpos.width = 80;
		reperaturMenue.m_Startpos.height = 80;
		reperaturMenue.m_Abstand = 85;
		reperaturMenue.button[0].m_Text = "";
		reperaturMenue.button[0].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[1].m_Text = "";
		reperaturMenue.button[1].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[2].m_Text = "";
		reperaturMenue.button[2].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[3].m_Text = "";
		reperaturMenue.button[3].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.horizontal = true;
		reperaturMenue.StartB();
		
		//Infofenster links
		infoFensterL = new BP_Label();
		// With the aircraft row at x 560, this puts the left window at x 80 and the right one at x
		// 1420.
		infoFensterL.m_Groesse.x = flugzeugAuswahlMenue.m_Startpos.x-480;
		infoFensterL.m_Groesse.y = 60;
		infoFensterL.m_Groesse.width = 384;
		infoFensterL.m_Groesse.height = 382;
		infoFensterL.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		infoFensterL.m_Text = "";
		
		//Infofenster rechts
		infoFensterR = new BP_Label();
		infoFensterR.m_Groesse.x = flugzeugAuswahlMenue.m_Startpos.x+860;
		infoFensterR.m_Groesse.y = 60;
		infoFensterR.m_Groesse.width = 384;
		infoFensterR.m_Groesse.height = 382;
		infoFensterR.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		infoFensterR.m_Text = "";
		
		//TextMotor
		textMotorZustand = new BP_Label();
		// The four condition labels share an x position and are spaced 70 units apart vertically:
		// engine at 150, electrics 220, rudder 290 and body 360.
		textMotorZustand.m_Groesse.x = infoFensterL.m_Groesse.x+110;
		textMotorZustand.m_Groesse.y = 150;
		textMotorZustand.m_Groesse.width = 250;
		textMotorZustand.m_Groesse.height = 240;
		textMotorZustand.m_Fontgr = 30;
		textMotorZustand.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textMotorZustand.m_Text = "";
		
		//TextKarosserie
		textKarosseZustand = new BP_Label();
		textKarosseZustand.m_Groesse.x = infoFensterL.m_Groesse.x+110;
		textKarosseZustand.m_Groesse.y = 360;
		textKarosseZustand.m_Groesse.width = 250;
		textKarosseZustand.m_Groesse.height = 240;
		textKarosseZustand.m_Fontgr = 30;
		textKarosseZustand.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textKarosseZustand.m_Text = "";
		
		//TextElektro
		textElektroZustand = new BP_Label();
		textElektroZustand.m_Groesse.x = infoFensterL.m_Groesse.x+110;
		textElektroZustand.m_Groesse.y = 220;
		textElektroZustand.m_Groesse.width = 250;
		textElektroZustand.m_Groesse.height = 240;
		textElektroZustand.m_Fontgr = 30;
		textElektroZustand.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textElektroZustand.m_Text = "";
		
		//TextRuder
		textRuderZustand = new BP_Label();
		textRuderZustand.m_Groesse.x = infoFensterL.m_Groesse.x+110;
		textRuderZustand.m_Groesse.y = 290;
		textRuderZustand.m_Groesse.width = 250;
		textRuderZustand.m_Groesse.height = 240;
		textRuderZustand.m_Fontgr = 30;
		textRuderZustand.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textRuderZustand.m_Text = "";
		
		//textFlugunfaehig
		textFlugunfaehig = new BP_Label();
		// Starts empty each frame and is filled in OnGUI when any condition falls below 25.
		textFlugunfaehig.m_Groesse.x = infoFensterR.m_Groesse.x+150;
		textFlugunfaehig.m_Groesse.y = 360;
		textFlugunfaehig.m_Groesse.width = 250;
		textFlugunfaehig.m_Groesse.height = 240;
		textFlugunfaehig.m_Fontgr = 30;
		textFlugunfaehig.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textFlugunfaehig.m_Text = "";
		
		
		//TextMotor
		textMotorStufe = new BP_Label();
		// Stage labels in the right window, stacked at 150, 220 and 290 for engine, body and
		// brakes.
		textMotorStufe.m_Groesse.x = infoFensterR.m_Groesse.x+110;
		textMotorStufe.m_Groesse.y = 150;
		textMotorStufe.m_Groesse.width = 250;
		textMotorStufe.m_Groesse.height = 240;
		textMotorStufe.m_Fontgr = 30;
		textMotorStufe.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textMotorStufe.m_Text = "";
		
		//TextKarosserie
		textKarosseStufe = new BP_Label();
		textKarosseStufe.m_Groesse.x = infoFensterR.m_Groesse.x+110;
		textKarosseStufe.m_Groesse.y = 220;
		textKarosseStufe.m_Groesse.width = 250;
		textKarosseStufe.m_Groesse.height = 240;
		textKarosseStufe.m_Fontgr = 30;
		textKarosseStufe.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textKarosseStufe.m_Text = "";
		
		//TextBremsen
		textBremsenStufe = new BP_Label();
		textBremsenStufe.m_Groesse.x = infoFensterR.m_Groesse.x+110;
		textBremsenStufe.m_Groesse.y = 290;
		textBremsenStufe.m_Groesse.width = 250;
		textBremsenStufe.m_Groesse.height = 240;
		textBremsenStufe.m_Fontgr = 30;
		textBremsenStufe.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		textBremsenStufe.m_Text = "";
		
		//Geld
		textGeld = new BP_Label();
		// Money label, refreshed each frame from playerClass.getGeld().
		textGeld.m_Groesse.x = 280;
		textGeld.m_Groesse.y = 970;
		textGeld.m_Groesse.width = 200;
		textGeld.m_Groesse.height = 50;
		textGeld.m_Fontgr = 30;
		textGeld.m_Alligment = (int)BP_Label.alligment.MiddleRight;
		textGeld.m_Text = "";
		
		//Ueberschrift Zustand
		textUeberschriftZustand = new BP_Label();
		// Heading for the left window; OnGUI fills and repositions it only for owned aircraft.
		textUeberschriftZustand.m_Groesse.x = 85;
		textUeberschriftZustand.m_Groesse.y = 80;
		textUeberschriftZustand.m_Groesse.width = 280;
		textUeberschriftZustand.m_Groesse.height = 60;
		textUeberschriftZustand.m_Fontgr = 30;
		textUeberschriftZustand.m_Alligment = (int)BP_Label.alligment.MiddleCenter;
		textUeberschriftZustand.m_Text = "";
		
		//Ueberschrift Stufe
		textUeberschriftStufe = new BP_Label();
		// Heading for the right window; OnGUI reshapes it to a taller upper-left text block for
		// aircraft not owned, to hold name, unlock status and price.
		textUeberschriftStufe.m_Groesse.x = 1400;
		textUeberschriftStufe.m_Groesse.y = 80;
		textUeberschriftStufe.m_Groesse.width = 280;
		textUeberschriftStufe.m_Groesse.height = 60;
		textUeberschriftStufe.m_Fontgr = 30;
		textUeberschriftStufe.m_Alligment = (int)BP_Label.alligment.MiddleCenter;
		textUeberschriftStufe.m_Text = "";
		
		// Das Kontofenster	
		kontoFenster = new BP_Label();
		kontoFenster.m_Groesse.x = 40;
		kontoFenster.m_Groesse.y = 950;
		kontoFenster.m_Groesse.width = 472;
		kontoFenster.m_Groesse.height = 79;
		kontoFenster.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		kontoFenster.m_Text = "";
		
		// Das Kontotitel
		kontoStand = new BP_Label();
		// Rect is a struct, so kontoStand gets its own copy of the account rectangle; shifting its
		// edges below does not move kontoFenster.
		kontoStand.m_Groesse = kontoFenster.m_Groesse;
		kontoStand.m_Groesse.xMin += 20;
		kontoStand.m_Groesse.yMin += 15;
		kontoStand.m_Groesse.yMax += 15;
		kontoStand.m_Alligment = (int)BP_Label.alligment.UpperLeft;
		kontoStand.m_Fontgr = 36;
		kontoStand.m_Text = BP_Sprache.Text(31);
		// Set last so OnGUI draws nothing until every menu and label above exists.
		guiReady = true;
	}
	/// <summary>
	/// Enters the hangar: engine off, aircraft disabled, pilot moved in, the permanent mission
	/// message hidden and the menu reset to the aircraft row. The stored selection is then shown,
	/// particles are switched off, active is set and the camera swaps to the hangar view.
	/// initPlanes must already have run, since selectPlane and setKamera use what it sets up.
	/// </summary>
	public void initHangar()
	{
		planeChanger.setEngineState(Engine.EngineState.Off);
		checkPlanePos();
		pilot.hangarBetreten();
		missionsGUI.hideDauerMessage();
		menueEbene = 0;
		selectPlane(playerClass.getSelectedPlane());
		// Disables every ParticleRenderer in the scene; regenStart turns them all back on when
		// leaving.
		regenStop();
		active = true;
		// Must follow a matching leave, because setKamera overwrites the saved camera state that
		// resetKamera restores.
		setKamera();
	}
	/// <summary>
	/// Prepares the hangar data: reuses the PlayerObject's PlayerClass or creates that object with
	/// fresh data. It then binds and numbers the four aircraft, builds the GUI and sets the
	/// purchase prices.
	/// </summary>
	public void initPlanes(){
		if(playerClass == null){
			
			
			// Creating the object only when none exists keeps a single PlayerObject; a new one
			// starts from initPlayerData(0).
			if(GameObject.Find("PlayerObject")==null)
			{
				GameObject playerObject = new GameObject();
				playerObject.name="PlayerObject";
				playerClass = playerObject.AddComponent("PlayerClass") as PlayerClass;
				playerClass.initPlayerData(0);
			}
			else
			{
				playerClass = GameObject.Find ("PlayerObject").GetComponent("PlayerClass") as PlayerClass;
			}
		}

		// The ID given to each FlugzeugClass equals its index, so getID() and activePlane name the
		// same aircraft in the PlayerClass calls.
		for(int i=0;i<4;i++){
			flugzeuge[i] = flieger[i].gameObject.GetComponent("FlugzeugClass") as FlugzeugClass;
			flugzeuge[i].setID(i);
		}
		// The aircraft row needs playerClass here, so this call stays after the lookup above.
		initGUI();
		// Purchase prices of aircraft 0 to 3; upgrade prices scale with them, while repair prices
		// always use kosten[0].
		kosten[0] = 50000;
		kosten[1] = 80000;
		kosten[2] = 200000;
		kosten[3] = 400000;
		kosten[4] = 45678;
		kosten[5] = 56789;
	}
	//Funktion zur Anzeige der Menüs an "Hangar" prüfen
	//und Infos entfernen
	private void checkSichtbarkeitMenues(){
		
		// All backgrounds are reset first so only the current selection ends up highlighted; a
		// selection outside 0 to 2 highlights none.
		upgradeMenue.button[0].labelHintergrund = bildButtonHintergrund;
		upgradeMenue.button[1].labelHintergrund = bildButtonHintergrund;
		upgradeMenue.button[2].labelHintergrund = bildButtonHintergrund;
		switch(upgradeMenue.getSelection()){
		case 0:
		upgradeMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
		break;
		case 1:
		upgradeMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
		break;
		case 2:
		upgradeMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
		break;
		}

		reperaturMenue.button[0].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[1].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[2].labelHintergrund = bildButtonHintergrund;
		reperaturMenue.button[3].labelHintergrund = bildButtonHintergrund;
		switch(reperaturMenue.getSelection()){
		case 0:
		reperaturMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
		break;
		case 1:
		reperaturMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
		break;
		case 2:
		reperaturMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
		break;
		case 3:
		reperaturMenue.button[3].labelHintergrund = bildButtonHintergrundActive;
		break;
		}
		
		// Upgrade Motor vorhanden, sonst raus
		if(flugzeuge[activePlane].getUpgradestufeMotor()==3 || !playerClass.checkMoney(upgradeKostenMotor)){
			upgradeMenue.button[0].m_Bild = upgradeTextureMotorGrau;
			upgradeMenue.button[0].m_Text = "";
			upgradeMenue.setAuswaehlbarkeit(0,false);
		}
		else // Sonst ja
		{
			upgradeMenue.button[0].m_Bild = upgradeTextureMotor;
			upgradeMenue.button[0].m_TextUnten = true;
			// Price shown under the icon, formatted by Hilfsfunktionen.FormatGTZ with a dollar
			// sign appended.
			upgradeMenue.button[0].m_Text = Hilfsfunktionen.FormatGTZ(upgradeKostenMotor,0,false)+"$";
			upgradeMenue.setAuswaehlbarkeit(0,true);
		}
		
		if(flugzeuge[activePlane].getKarosseStufe() == 3 || !playerClass.checkMoney(upgradeKostenKarosse)){
			upgradeMenue.button[1].m_Bild = upgradeTextureKarosseGrau;
			upgradeMenue.button[1].m_Text = "";
			upgradeMenue.setAuswaehlbarkeit(1,false);
		}
		else // Sonst ja
		{
			upgradeMenue.button[1].m_Bild = upgradeTextureKarosse;
			upgradeMenue.button[1].m_TextUnten = true;
			upgradeMenue.button[1].m_Text = Hilfsfunktionen.FormatGTZ(upgradeKostenKarosse,0,false)+"$";
			upgradeMenue.setAuswaehlbarkeit(1,true);
		}
		
		if(flugzeuge[activePlane].getBremsenstufe() == 3 || !playerClass.checkMoney(upgradeKostenBremsen)){
			upgradeMenue.button[2].m_Bild = upgradeTextureBremsenGrau;
			upgradeMenue.button[2].m_Text = "";
			upgradeMenue.setAuswaehlbarkeit(2,false);
		}
		else // Sonst ja
		{
			upgradeMenue.button[2].m_Bild = upgradeTextureBremsen;
			upgradeMenue.button[2].m_TextUnten = true;
			upgradeMenue.button[2].m_Text = Hilfsfunktionen.FormatGTZ(upgradeKostenBremsen,0,false)+"$";
			upgradeMenue.setAuswaehlbarkeit(2,true);
		}
		
		// Repair is offered only below condition 100, so a part at 95 % is still repairable at the
		// minimum price from getMinimalkostenRepeartur.
		if(flugzeuge[activePlane].getZustandMotor() == 100 || !playerClass.checkMoney(reperaturKostenMotor)){
			reperaturMenue.button[0].m_Bild = upgradeTextureMotorGrau;
			reperaturMenue.button[0].m_Text = "";
			reperaturMenue.setAuswaehlbarkeit(0,false);
		}
		else // Sonst ja
		{
			reperaturMenue.button[0].m_Bild = upgradeTextureMotor;
			reperaturMenue.button[0].m_TextUnten = true;
			reperaturMenue.button[0].m_Text = Hilfsfunktionen.FormatGTZ(reperaturKostenMotor,0,false)+"$";
			reperaturMenue.setAuswaehlbarkeit(0,true);
		}
		
		if(flugzeuge[activePlane].getElektrozustand() == 100 || !playerClass.checkMoney(reperaturKostenElektro)){
			reperaturMenue.button[1].m_Bild = upgradeTextureElektroGrau;
			reperaturMenue.button[1].m_Text = "";
			reperaturMenue.setAuswaehlbarkeit(1,false);
		}
		else // Sonst ja
		{
			reperaturMenue.button[1].m_Bild = upgradeTextureElektro;
			reperaturMenue.button[1].m_TextUnten = true;
			reperaturMenue.button[1].m_Text = Hilfsfunktionen.FormatGTZ(reperaturKostenElektro,0,false)+"$";
			reperaturMenue.setAuswaehlbarkeit(1,true);
		}
		
		if(flugzeuge[activePlane].getRuderzustand() == 100 || !playerClass.checkMoney(reperaturkostenRuder)){
			reperaturMenue.button[2].m_Bild = upgradeTextureRuderGrau;
			reperaturMenue.button[2].m_Text = "";
			reperaturMenue.setAuswaehlbarkeit(2,false);
		}
		else // Sonst ja
		{
			reperaturMenue.button[2].m_Bild = upgradeTextureRuder;
			reperaturMenue.button[2].m_TextUnten = true;
			reperaturMenue.button[2].m_Text = Hilfsfunktionen.FormatGTZ(reperaturkostenRuder,0,false)+"$";
			reperaturMenue.setAuswaehlbarkeit(2,true);
		}
		
		if(flugzeuge[activePlane].getKarossezustand() == 100 || !playerClass.checkMoney(reperaturKostenKarosse)){
			reperaturMenue.button[3].m_Bild = upgradeTextureKarosseGrau;
			reperaturMenue.button[3].m_Text = "";
			reperaturMenue.setAuswaehlbarkeit(3,false);
		}
		else // Sonst ja
		{
			reperaturMenue.button[3].m_Bild = upgradeTextureKarosse;
			reperaturMenue.button[3].m_TextUnten = true;
			reperaturMenue.button[3].m_Text = Hilfsfunktionen.FormatGTZ(reperaturKostenKarosse,0,false)+"$";
			reperaturMenue.setAuswaehlbarkeit(3,true);
		}
	}
	/// <summary>
	/// Draws the hangar and handles mouse picks each GUI event. It recomputes the headings,
	/// aircraft row, prices, condition texts and colours, and which action buttons are visible. It
	/// then paints the action menu and, at level 2, the active submenu. Nothing runs while paused,
	/// before initGUI has finished or while the hangar is inactive.
	/// </summary>
	void OnGUI(){
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
		{
			return;
		}
		
		if(!guiReady){return;}
		if(!active){return;}
		if(gui_Token != null)
		{
		// Scales every rectangle from the native GUI size to the current screen size, so the fixed
		// coordinates in initGUI work at any resolution.
		float diffY = Screen.height / BP_GUI_Token.native_height;
		float diffX = Screen.width / BP_GUI_Token.native_width;		
		GUI.matrix = Matrix4x4.TRS ( new Vector3 ( 0, 0, 0), 
				Quaternion.identity, new Vector3 ( diffX, diffY, 1)); 
		}
		
		//BESITZ
		//INFOFENSTER RECHTS
		if(flugzeuge[activePlane].getImBesitz())
		{
			GUI.DrawTexture(infoFensterR.m_Groesse, fensterRBG);
			textUeberschriftStufe.m_Groesse.x = 1400;
			textUeberschriftStufe.m_Groesse.y = 80;
			textUeberschriftStufe.m_Groesse.width = 280;
			textUeberschriftStufe.m_Groesse.height = 60;
			textUeberschriftStufe.m_Alligment = (int)BP_Label.alligment.MiddleCenter;
			textUeberschriftStufe.m_Text = BP_Sprache.Text(32);
			
			aktionsMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+60;
			aktionsMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+210;
			aktionsMenue.m_Startpos.width = 160;
			aktionsMenue.m_Startpos.height = 60;
		}
		//NICHT BESITZ
		//INFOFENSTER RECHTS
		else
		{
			GUI.DrawTexture(infoFensterR.m_Groesse, fensterLeerBG);
			textUeberschriftStufe.m_Groesse.x = 1440;
			textUeberschriftStufe.m_Groesse.y = 80;
			textUeberschriftStufe.m_Groesse.width = 290;
			textUeberschriftStufe.m_Groesse.height = 360;
			textUeberschriftStufe.m_Alligment = (int)BP_Label.alligment.UpperLeft;
			
			// An aircraft can be bought only after the one before it in the row is owned; aircraft
			// 0 has no predecessor and is always eligible.
			bool vorhandenesErstesFlugzeugGekauft = false;
			if(activePlane == 0)
			{
				vorhandenesErstesFlugzeugGekauft = true;
			}else{
				vorhandenesErstesFlugzeugGekauft = playerClass.getImBesitz(activePlane-1);
			}
			
			string stringModellNamen = "";
			switch(activePlane){
			case 0:
				stringModellNamen = "LO 55";
				break;
			case 1:
				stringModellNamen = "CB 34";	
				break;
			case 2:
				stringModellNamen = "UY 1200";			
				break;
			case 3:
				stringModellNamen = "CM 800";			
				break;
			}
			// Text 33 marks an unlocked aircraft and text 34 one whose Zeitung.Meldung threshold
			// is not yet reached. The thresholds are 10, 20 and 30 for aircraft 1, 2 and 3, and
			// the same rule decides the buy button further down.
			if(vorhandenesErstesFlugzeugGekauft)
			{
				switch(activePlane){
					case 0:
						// 50000
						stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(33)+"\n\n";
						break;
					case 1:
						// 80000
						if(Zeitung.Meldung>=10)
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(33)+"\n\n";
						else
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(34)+"\n\n";
						break;
					case 2:
						// 200000
						if(Zeitung.Meldung>=20)
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(33)+"\n\n";
						else
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(34)+"\n\n";
						break;
					case 3:
						// 400000
						if(Zeitung.Meldung>=30)
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(33)+"\n\n";
						else
							stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(34)+"\n\n";
						break;
				}
			}else{
				// Text 35 is shown when the predecessor is not owned, whatever Zeitung.Meldung
				// holds.
				stringModellNamen = stringModellNamen+"\n\n"+BP_Sprache.Text(35)+"\n\n";
			}
			// For example, aircraft 2 shows its name, the status text, text 36 and its price from
			// kosten[2] on separate lines.
			textUeberschriftStufe.m_Text = stringModellNamen+BP_Sprache.Text(36)+"\n"+Hilfsfunktionen.FormatGTZ(kosten[activePlane],0,false)+" $";
			
			aktionsMenue.m_Startpos.x = flugzeugAuswahlMenue.m_Startpos.x+330;
			aktionsMenue.m_Startpos.y = flugzeugAuswahlMenue.m_Startpos.y+210;
			aktionsMenue.m_Startpos.width = 160;
			aktionsMenue.m_Startpos.height = 60;
		}
		//BESITZ
		//INFOFENSTER LINKS
		if(flugzeuge[activePlane].getImBesitz())
		{
			GUI.DrawTexture(infoFensterL.m_Groesse, fensterLBG);
			textUeberschriftZustand.m_Groesse.x = 85;
			textUeberschriftZustand.m_Groesse.y = 80;
			textUeberschriftZustand.m_Groesse.width = 280;
			textUeberschriftZustand.m_Groesse.height = 60;
			textUeberschriftZustand.m_Alligment = (int)BP_Label.alligment.MiddleCenter;
			textUeberschriftZustand.m_Text = BP_Sprache.Text(37);
		}
		//NICHT BESITZ
		//INFOFENSTER LINKS
		else
		{
		}
		
		GUI.DrawTexture(kontoFenster.m_Groesse, fensterKontoBG);
		
		// The balance is reformatted every frame, so it changes as soon as a purchase or repair is
		// charged.
		textGeld.m_Text = Hilfsfunktionen.FormatGTZ(playerClass.getGeld(),0,false)+" $";
		textGeld.Paint();
		if(flugzeuge[activePlane].getImBesitz()){
		textUeberschriftZustand.Paint();}
		textUeberschriftStufe.Paint();
		
		// Refreshes the aircraft row. An owned model shows the picture for its current colour and
		// one not owned shows picture 3; the active one gets the active background. For the owned
		// active aircraft, the paint buttons also receive that model's swatches, with the current
		// colour highlighted.
		for(int i=0;i<4;i++){
			if(flugzeuge[i].getImBesitz())
			{
				switch(i){
					case 0:
					flugzeugAuswahlMenue.button[i].m_Bild = lionceauTextures[flugzeuge[i].getColor()];
						if(activePlane == 0)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
							farbMenue.button[0].m_Bild = lionceauFarben[0];
							farbMenue.button[0].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[1].m_Bild = lionceauFarben[1];
							farbMenue.button[1].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[2].m_Bild = lionceauFarben[2];
							farbMenue.button[2].labelHintergrund = bildButtonHintergrund;
							switch(flugzeuge[0].getColor()){
							case 0:
							farbMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 1:
							farbMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 2:
							farbMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
							break;
							}
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 1:
					flugzeugAuswahlMenue.button[i].m_Bild = cessnaTextures[flugzeuge[i].getColor()];
						if(activePlane == 1)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
							farbMenue.button[0].m_Bild = cessnaFarben[0];
							farbMenue.button[0].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[1].m_Bild = cessnaFarben[1];
							farbMenue.button[1].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[2].m_Bild = cessnaFarben[2];
							farbMenue.button[2].labelHintergrund = bildButtonHintergrund;
							switch(flugzeuge[1].getColor()){
							case 0:
							farbMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 1:
							farbMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 2:
							farbMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
							break;
							}
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 2:
					flugzeugAuswahlMenue.button[i].m_Bild = exampleTextures[flugzeuge[i].getColor()];
						if(activePlane == 2)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
							farbMenue.button[0].m_Bild = exampleFarben[0];
							farbMenue.button[0].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[1].m_Bild = exampleFarben[1];
							farbMenue.button[1].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[2].m_Bild = exampleFarben[2];
							farbMenue.button[2].labelHintergrund = bildButtonHintergrund;
							switch(flugzeuge[2].getColor()){
							case 0:
							farbMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 1:
							farbMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 2:
							farbMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
							break;
							}
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 3:
					flugzeugAuswahlMenue.button[i].m_Bild = aeroTextures[flugzeuge[i].getColor()];
						if(activePlane == 3)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
							farbMenue.button[0].m_Bild = aeroFarben[0];
							farbMenue.button[0].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[1].m_Bild = aeroFarben[1];
							farbMenue.button[1].labelHintergrund = bildButtonHintergrund;
							farbMenue.button[2].m_Bild = aeroFarben[2];
							farbMenue.button[2].labelHintergrund = bildButtonHintergrund;
							switch(flugzeuge[3].getColor()){
							case 0:
							farbMenue.button[0].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 1:
							farbMenue.button[1].labelHintergrund = bildButtonHintergrundActive;
							break;
							case 2:
							farbMenue.button[2].labelHintergrund = bildButtonHintergrundActive;
							break;
							}
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
				}
			}
			else
			{
				switch(i){
					case 0:
					flugzeugAuswahlMenue.button[i].m_Bild = lionceauTextures[3];
						if(activePlane == 0)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 1:
					flugzeugAuswahlMenue.button[i].m_Bild = cessnaTextures[3];
						if(activePlane == 1)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 2:
					flugzeugAuswahlMenue.button[i].m_Bild = exampleTextures[3];
						if(activePlane == 2)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
					case 3:
					flugzeugAuswahlMenue.button[i].m_Bild = aeroTextures[3];
						if(activePlane == 3)
						{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrundActive;
						}else{
							flugzeugAuswahlMenue.button[i].labelHintergrund = bildButtonHintergrund;
						}
						break;
				}
			}
		}
		// A result of -1, or a click on the aircraft already shown, falls back to the row's stored
		// selection. Values above 3 wrap to 0 and below 0 wrap to 3, so a step past either end
		// cycles round.
		int tmpSelFlug = flugzeugAuswahlMenue.paintPlus();
		if(tmpSelFlug == -1)
		{
			tmpSelFlug = flugzeugAuswahlMenue.getSelection();
		}else if(tmpSelFlug == activePlane)
		{
			tmpSelFlug = flugzeugAuswahlMenue.getSelection();
		}
		if(tmpSelFlug > 3)
		{
			tmpSelFlug = 0;
		}
		if(tmpSelFlug < 0)
		{
			tmpSelFlug = 3;
		}
		// selectPlane runs only on a real change, because it also resets the menu level for
		// aircraft not owned.
		if(tmpSelFlug!=activePlane)
		{
			selectPlane(tmpSelFlug);
		}
		
		// Cleared each frame and set again below if any condition is under 25, so the warning
		// disappears after a repair.
		textFlugunfaehig.m_Text = "";
		textFlugunfaehig.m_Farbe = 8;
		if(flugzeuge[activePlane].getImBesitz())
		{
			textMotorStufe.m_Text = BP_Sprache.Text(38)+" "+playerClass.getMotorstufe(flugzeuge[activePlane].getID());
			textKarosseStufe.m_Text = BP_Sprache.Text(39)+" "+playerClass.getKarosseStufe(flugzeuge[activePlane].getID());
			textBremsenStufe.m_Text = BP_Sprache.Text(40)+" "+playerClass.getBremsenstufe(flugzeuge[activePlane].getID());
			
			
			//Ausrechnen der Preise für die Upgrades
			if(flugzeuge[activePlane].getUpgradestufeMotor()<3)
			{
				// Integer division happens before the multiply: for aircraft 0 at engine stage 0
				// the price is 50000/20*2 = 5000, and at stage 1 it is 2500*3 = 7500. Past stage 3
				// the old value is kept, but the button is then greyed anyway.
				upgradeKostenMotor = Mathf.RoundToInt(kosten[activePlane]/20*(2+flugzeuge[activePlane].getUpgradestufeMotor()));
			}
			else
			{
			}
			if(flugzeuge[activePlane].getKarosseStufe() < 3)
			{
				// Body uses a divisor of 30: for aircraft 0 at stage 0 the price is 1666*2 = 3332,
				// since 50000/30 truncates to 1666.
				upgradeKostenKarosse = Mathf.RoundToInt(kosten[activePlane]/30*(2+flugzeuge[activePlane].getKarosseStufe()));
			}
			else
			{
			}
			if(flugzeuge[activePlane].getBremsenstufe() < 3)
			{
				// Brakes use a divisor of 40: for aircraft 0 at stage 0 the price is 1250*2 =
				// 2500.
				upgradeKostenBremsen = Mathf.RoundToInt(kosten[activePlane]/40*(2+flugzeuge[activePlane].getBremsenstufe()));
			}
			else
			{
			}
			
			// Zustände ausgeben
			//Motor
			textMotorZustand.m_Text = BP_Sprache.Text(41)+" "+playerClass.getMotorzustand(flugzeuge[activePlane].getID())+" %";
			// Repair prices always scale from kosten[0], whichever aircraft is active; only the
			// minimum price in getMinimalkostenRepeartur depends on the aircraft.
			int grundkosten = kosten[0];
			// Four bands set colour code and price per missing percent. Under 25 gives colour 8, a
			// rate of 50 and the unfit warning; 25 to 59 gives colour 7 at 40; 60 to 89 gives
			// colour 6 at 33; 90 or more gives colour 5 at the minimum price. Example: engine at
			// 20 % costs 80*50 = 4000, and engine at 70 % costs 30*33 = 990.
			if(flugzeuge[activePlane].getZustandMotor()<90)
			{
				if(flugzeuge[activePlane].getZustandMotor()<25)
				{
					reperaturKostenMotor = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getZustandMotor())*((grundkosten/50)/20)));
					textMotorZustand.m_Farbe=8;
					textFlugunfaehig.m_Text = BP_Sprache.Text(42);
				}else if(flugzeuge[activePlane].getZustandMotor()<60){
					reperaturKostenMotor = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getZustandMotor())*((grundkosten/50)/25)));
					textMotorZustand.m_Farbe=7;
				}else{
					textMotorZustand.m_Farbe=6;
					reperaturKostenMotor = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getZustandMotor())*((grundkosten/50)/30)));
				}
			}
			else
			{
				textMotorZustand.m_Farbe=5;
				// At 90 % or more the price is always the per-aircraft minimum, because 0 is below
				// 100.
				reperaturKostenMotor = getMinimalkostenRepeartur(0);
			}
			
			//Elektro
			textElektroZustand.m_Text = BP_Sprache.Text(43)+" "+playerClass.getElektrozustand(flugzeuge[activePlane].getID())+" %";
			// Electrics use half the engine rate: 500/20 = 25, 500/25 = 20 and 500/30 = 16 per
			// missing percent. Electrics at 50 % therefore cost 50*20 = 1000, and at 80 % cost
			// 20*16 = 320.
			if(flugzeuge[activePlane].getElektrozustand()<90)
			{
				if(flugzeuge[activePlane].getElektrozustand()<25)
				{
					textElektroZustand.m_Farbe=8;
					textFlugunfaehig.m_Text = BP_Sprache.Text(42);
					reperaturKostenElektro = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getElektrozustand())*((grundkosten/100)/20)));
				}else if(flugzeuge[activePlane].getElektrozustand()<60){
					textElektroZustand.m_Farbe=7;
					reperaturKostenElektro = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getElektrozustand())*((grundkosten/100)/25)));
				}else{
					textElektroZustand.m_Farbe=6;
					reperaturKostenElektro = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getElektrozustand())*((grundkosten/100)/30)));
				}
			}
			else
			{
				textElektroZustand.m_Farbe=5;
				reperaturKostenElektro = getMinimalkostenRepeartur(0);
			}
			
			//Ruder
			textRuderZustand.m_Text = BP_Sprache.Text(44)+" "+playerClass.getRuderzustand(flugzeuge[activePlane].getID())+" %";
			// The rudder uses the same rates as electrics; at 85 % it costs 15*16 = 240.
			if(flugzeuge[activePlane].getRuderzustand()<90)
			{
				if(flugzeuge[activePlane].getRuderzustand()<25)
				{
					textRuderZustand.m_Farbe=8;
					textFlugunfaehig.m_Text = BP_Sprache.Text(42);
					reperaturkostenRuder = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getRuderzustand())*((grundkosten/100)/20)));
				}else if(flugzeuge[activePlane].getRuderzustand()<60){
					textRuderZustand.m_Farbe=7;
					reperaturkostenRuder = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getRuderzustand())*((grundkosten/100)/25)));
				}else{
					textRuderZustand.m_Farbe=6;
					reperaturkostenRuder = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getRuderzustand())*((grundkosten/100)/30)));
				}
			}
			else
			{
				reperaturkostenRuder = getMinimalkostenRepeartur(0);
				textRuderZustand.m_Farbe=5;
			}
			
			//Karosserie
			textKarosseZustand.m_Text = BP_Sprache.Text(45)+" "+playerClass.getKarossezustand(flugzeuge[activePlane].getID())+" %";
			// The body uses the same rates as the engine; at 10 % it costs 90*50 = 4500 and shows
			// the unfit warning.
			if(flugzeuge[activePlane].getKarossezustand()<90)
			{
				if(flugzeuge[activePlane].getKarossezustand()<25)
				{
					textKarosseZustand.m_Farbe=8;
					textFlugunfaehig.m_Text = BP_Sprache.Text(42);
					reperaturKostenKarosse = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getKarossezustand())*((grundkosten/50)/20)));
				}else if(flugzeuge[activePlane].getKarossezustand()<60){
					textKarosseZustand.m_Farbe=7;
					reperaturKostenKarosse = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getKarossezustand())*((grundkosten/50)/25)));
				}else{
					textKarosseZustand.m_Farbe=6;
					reperaturKostenKarosse = getMinimalkostenRepeartur(Mathf.RoundToInt((100-flugzeuge[activePlane].getKarossezustand())*((grundkosten/50)/30)));
				}
			}
			else
			{
				reperaturKostenKarosse = getMinimalkostenRepeartur(0);
				textKarosseZustand.m_Farbe=5;
			}
		}
		//NICHT BESITZ
		//INFOFENSTER LINKS
		else
		{
			// For an aircraft not owned, all condition and stage texts are blanked so the shared
			// labels painted below show nothing.
			textMotorZustand.m_Text="";
			textElektroZustand.m_Text = "";
			textRuderZustand.m_Text = "";
			textKarosseZustand.m_Text = "";
			textMotorStufe.m_Text = "";
			textBremsenStufe.m_Text = "";
			textKarosseStufe.m_Text = "";
			// Test ob kaufbar
			bool vorhandenesErstesFlugzeugGekauft = false;
			if(activePlane == 0)
			{
				vorhandenesErstesFlugzeugGekauft = true;
			}else{
				vorhandenesErstesFlugzeugGekauft = playerClass.getImBesitz(activePlane-1);
			}
			if(vorhandenesErstesFlugzeugGekauft==true)
			{
				if(playerClass.checkMoney(kosten[flugzeuge[activePlane].getID()])==true)
				{
				}
				else
				{
				}
			}else{

			}
		}	
		// Labels are painted after their texts were set this frame; the background textures were
		// drawn earlier, so these labels appear on top of them.
		kontoFenster.Paint();
		kontoStand.Paint();
		infoFensterR.Paint();
		infoFensterL.Paint();
		textMotorZustand.Paint();
		textRuderZustand.Paint();
		textElektroZustand.Paint();
		textKarosseZustand.Paint();
		textBremsenStufe.Paint();
		textMotorStufe.Paint();
		textKarosseStufe.Paint();
		textFlugunfaehig.Paint();
		// Called after the prices above so greyed buttons and price labels match this frame's
		// values.
		checkSichtbarkeitMenues();
		// Owned: the buy button is hidden and paint, upgrade and repair are shown. The leave
		// button is hidden while checkFlugunfaehigkeit reports the aircraft unfit.
		if(flugzeuge[activePlane].getImBesitz())
		{
			aktionsMenue.setUnsichtbarkeit(4,true);
			aktionsMenue.setUnsichtbarkeit(0,false);
			aktionsMenue.setUnsichtbarkeit(1,false);
			aktionsMenue.setUnsichtbarkeit(2,false);
			if(flugzeuge[activePlane].checkFlugunfaehigkeit()){
				aktionsMenue.setUnsichtbarkeit(3,true);
			}else{
				// The V key leaves the hangar, but only while the aircraft is owned and fit, the
				// same cases in which the leave button is shown.
				if(Input.GetKeyDown(KeyCode.V))
				{
					resetHangar();
				}else{
				}
				aktionsMenue.setUnsichtbarkeit(3,false);
			}
		}else{
			// Not owned: only the buy button can appear, and only when the predecessor is owned,
			// the Zeitung.Meldung threshold is met and the player can pay the price.
			aktionsMenue.setUnsichtbarkeit(0,true);
			aktionsMenue.setUnsichtbarkeit(1,true);
			aktionsMenue.setUnsichtbarkeit(2,true);
			aktionsMenue.setUnsichtbarkeit(3,true);
			bool vorhandenesErstesFlugzeugGekauft = false;
			if(activePlane == 0)
			{
				vorhandenesErstesFlugzeugGekauft = true;
			}else{
				vorhandenesErstesFlugzeugGekauft = playerClass.getImBesitz(activePlane-1);
			}
			
			bool vorraussetzungDesGewinnes = false;
			switch(activePlane){
				case 0:
					vorraussetzungDesGewinnes = true;
					break;
				case 1:
					// 80000
					if(Zeitung.Meldung>=10)
						vorraussetzungDesGewinnes = true;
					break;
				case 2:
					// 200000
					if(Zeitung.Meldung>= 20)
						vorraussetzungDesGewinnes = true;
					break;
				case 3:
					// 400000
					if(Zeitung.Meldung>= 30)
						vorraussetzungDesGewinnes = true;
					break;
			}
			if(vorhandenesErstesFlugzeugGekauft==true && vorraussetzungDesGewinnes == true)
			{
				if(playerClass.checkMoney(kosten[flugzeuge[activePlane].getID()])==true)
				{
					aktionsMenue.setUnsichtbarkeit(4,false);
				}
				else // zu wenig Geld
				{
					aktionsMenue.setUnsichtbarkeit(4,true);
				}
			}
			else // Mindestanzahl Verdienst
			{
				aktionsMenue.setUnsichtbarkeit(4,true);
			}
		}
		// A pick on the action menu returns its index, and MenuePunkt carries out the action.
		int tmpSel = aktionsMenue.paintPlus();
		if(tmpSel >= 0)
		{
			MenuePunkt(tmpSel);
		}
		// All action backgrounds are reset before the level-based highlighting below, so only one
		// button at most stays marked.
		aktionsMenue.button[0].m_Bild = buttonHintergrund;
		aktionsMenue.button[1].m_Bild = buttonHintergrund;
		aktionsMenue.button[2].m_Bild = buttonHintergrund;
		aktionsMenue.button[3].m_Bild = buttonHintergrund;
		aktionsMenue.button[4].m_Bild = buttonHintergrund;
		int tmpSelUnter = -1;
		switch(menueEbene){
		case 0:
		aktionsMenue.button[0].m_Bild = buttonHintergrund;
		aktionsMenue.button[1].m_Bild = buttonHintergrund;
		aktionsMenue.button[2].m_Bild = buttonHintergrund;
		aktionsMenue.button[3].m_Bild = buttonHintergrund;
		aktionsMenue.button[4].m_Bild = buttonHintergrund;
		break;
		// Level 2 paints only the chosen submenu and marks its action button. Upgrade and repair
		// also show the rotating hint, and paint shows tutorial message 5.
		case 2:
		switch(untermenueWahl){
			case 0:
				tmpSelUnter = farbMenue.paintPlus();
				aktionsMenue.button[0].m_Bild = buttonActiveHintergrund;
				missionsGUI.showMessageTut(5,1f,0);
				break;
			case 1:
				checkUpgradeMeldungen();
				tmpSelUnter = upgradeMenue.paintPlus();
				aktionsMenue.button[1].m_Bild = buttonActiveHintergrund;
				break;
			case 2:
				checkReperaturMeldungen();
				tmpSelUnter = reperaturMenue.paintPlus();
				aktionsMenue.button[2].m_Bild = buttonActiveHintergrund;
				break;
		}
		break;
		// At level 1 the button under the current selection is highlighted.
		case 1:
		switch(aktionsMenue.getSelection()){
		case 0:
		aktionsMenue.button[0].m_Bild = buttonActiveHintergrund;
		break;
		case 1:
		aktionsMenue.button[1].m_Bild = buttonActiveHintergrund;
		break;
		case 2:
		aktionsMenue.button[2].m_Bild = buttonActiveHintergrund;
		break;
		case 3:
		aktionsMenue.button[3].m_Bild = buttonActiveHintergrund;
		break;
		case 4:
		aktionsMenue.button[4].m_Bild = buttonActiveHintergrund;
		break;
		}
		break;
		}
		// A submenu pick runs after the menus are painted; greyed buttons cannot be selected, so
		// only affordable, available actions reach unterMenuePunkt.
		if(tmpSelUnter >= 0)
		{
			unterMenuePunkt(tmpSelUnter);
		}
	}
	/// <summary>
	/// Saves the main camera's position, rotation and culling mask, then moves it to
	/// hangarKameraPosition and shows only HangarLayer. Calling it twice without resetKamera in
	/// between loses the original view.
	/// </summary>
	private void setKamera(){
		camOldPos = Camera.main.transform.position;
		Camera.main.transform.position = hangarKameraPosition.position;
		altLayer = Camera.main.cullingMask;
		Camera.main.cullingMask = HangarLayer;
		camOldRot = Camera.main.transform.rotation;
		Camera.main.transform.rotation = hangarKameraPosition.rotation;
	}
	private void resetKamera(){
		Camera.main.transform.position = camOldPos;
		Camera.main.transform.rotation = camOldRot;
		Camera.main.cullingMask = altLayer;
	}
	/// <summary>
	/// Disables any enabled aircraft; Update calls it every frame so no flyable aircraft becomes
	/// active while the hangar is shown.
	/// </summary>
	private void checkPlanePos(){
		for(int i=0;i<4;i++){
			if(flieger[i].AircraftEnabled==true){
				flieger[i].AircraftEnabled = false;
			}
		}
	}
	private void rotateDrehscheibe(){
		// Rotate takes Euler degrees, so the turntable turns 10 degrees per second about its Y
		// axis at any frame rate.
		drehscheibe.Rotate(new Vector3(0f ,1f,0f)*Time.deltaTime*10);
	}
	/// <summary>
	/// Handles keyboard and pad input each frame while active and not paused. It keeps aircraft
	/// disabled, turns the turntable and moves between menu levels. It then forwards pad navigation
	/// to whichever menu the current level owns.
	/// </summary>
	void Update(){
		if(GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
		{
			return;
		}
		// Starts from the current aircraft so a level without an aircraft pick leaves the
		// selection unchanged.
		int tmpSel = activePlane;
		if(!active){return;}
		checkPlanePos();
		rotateDrehscheibe();
		// The pad axis fires every frame while held, so ebeneHoch and ebeneRunter throttle it
		// through PadTime.
		if(Input.GetAxis("PadY")>0.5f || Input.GetKeyDown(KeyCode.UpArrow)|| Input.GetKeyDown(KeyCode.W)){
			ebeneHoch();
		}
		if(Input.GetAxis("PadY")<-0.5f || Input.GetKeyDown(KeyCode.DownArrow)|| Input.GetKeyDown(KeyCode.S)){
			ebeneRunter();
		}
		int tmpSelUnter = -1;
		switch(menueEbene){
			case 0:
			// Same fallback and wrap rules as the mouse path in OnGUI: -1 or the current aircraft
			// keeps the stored selection, 4 wraps to 0 and -1 wraps to 3.
			tmpSel = flugzeugAuswahlMenue.updatePadMenuPlus();
			if(tmpSel == -1){
				tmpSel = flugzeugAuswahlMenue.getSelection();
			}else if(tmpSel == activePlane){
				tmpSel = flugzeugAuswahlMenue.getSelection();
			}
			if(tmpSel > 3)
			{
				tmpSel = 0;
			}
			if(tmpSel < 0)
			{
				tmpSel = 3;
			}
			if(tmpSel!=activePlane)
			{
				selectPlane(tmpSel);	
			}
			break;
			case 1:
			tmpSel = aktionsMenue.updatePadMenuPlus();
			if(tmpSel >= 0)
			{
				MenuePunkt(tmpSel);
			}
			break;
			case 2:
				switch(untermenueWahl){
				case 0:
					// The paint menu uses the Direkt variant of pad navigation, while upgrade and
					// repair use the normal one.
					tmpSelUnter = farbMenue.updatePadMenuPlusDirekt();
					break;
				case 1:
					tmpSelUnter = upgradeMenue.updatePadMenuPlus();
					break;
				case 2:
					tmpSelUnter = reperaturMenue.updatePadMenuPlus();
					break;
				}
				if(tmpSelUnter >= 0)
				{
					unterMenuePunkt(tmpSelUnter);
				}
				break;
		}
	}
	/// <summary>
	/// Raises the menu level at most once per 0.5 s. For an aircraft not owned, it stops at level 1
	/// and selects the buy button. For an owned one, it goes from 0 to 1, and from 1 to 2 only when
	/// paint, upgrade or repair (0 to 2) is selected. Level 2 is the ceiling.
	/// </summary>
	public void ebeneHoch(){
		int alen = menueEbene;
		// The selection is read before any level change, because selectFirstElement below may
		// overwrite it.
		int alsel = aktionsMenue.getSelection();
		if(Time.time > PadTime)
		{
			if(!flugzeuge[activePlane].getImBesitz())
			{
				if(menueEbene < 1){
					menueEbene += 1;
				}else{
					menueEbene = 1;
				}	
				if(menueEbene ==1){
					aktionsMenue.setSelection(4);	
				}
			}else{
				if(menueEbene < 2){
					if(menueEbene ==1){
					if(alsel == 0 || alsel == 1 || alsel == 2){
						untermenueWahl = alsel;
						// Entering upgrade or repair restarts the hint rotation at category 0.
						if(untermenueWahl ==1 || untermenueWahl ==2)
						{
							rotationsStation = 0;
						}
						menueEbene += 1;
					}
					}else{
						menueEbene += 1;
					}
				}else{	
					if(alsel == 0 || alsel == 1 || alsel == 2){
						untermenueWahl = alsel;
						if(untermenueWahl ==1 || untermenueWahl ==2)
						{
							rotationsStation = 0;
						}
						menueEbene += 1;
					}
					// Whatever the branch above did, level 2 is the ceiling, so the level is
					// clamped back to 2.
					menueEbene = 2;
				}
				// Arriving at level 1 from another level always starts on the first action button.
				if(menueEbene ==1 && alen!=menueEbene){
					aktionsMenue.selectFirstElement();	
				}
				// Keeps a valid submenu index once an owned aircraft has moved through the levels,
				// so level 2 never draws with -1.
				if(untermenueWahl == -1)
				{
					untermenueWahl = 0;
				}
			}
			PadTime = Time.time+0.5f;
		}
	}
	/// <summary>
	/// Lowers the menu level by one, not below 0, at most once per 0.5 s, sharing PadTime with
	/// ebeneHoch.
	/// </summary>
	public void ebeneRunter(){
		int alen = menueEbene;
		if(Time.time > PadTime)
		{
			if(menueEbene > 0){
				menueEbene -= 1;
			}else{
				menueEbene = 0;
			}
			PadTime = Time.time+0.5f;
		}
		// Landing on level 1 from level 2 resets the action selection to the first button.
		if(menueEbene ==1 && alen!=menueEbene){
			aktionsMenue.selectFirstElement();	
		}
	}
	/// <summary>
	/// Applies a submenu pick to the active aircraft and stores the result in PlayerClass. Paint
	/// sets the colour, upgrade raises a stage and charges its price, and repair restores a part
	/// and charges its price. The value saved is read back from FlugzeugClass after the change, so
	/// PlayerClass always gets the new stage or condition.
	/// </summary>
	private void unterMenuePunkt(int welcher){
		switch(untermenueWahl)
		{
		case 0: // Lackierung
		switch(welcher){
			case 0:
			flugzeuge[activePlane].setColor(0);
			break;
			case 1:
			flugzeuge[activePlane].setColor(1);
			break;
			case 2:
			flugzeuge[activePlane].setColor(2);
			break;
		}
		// A pick outside 0 to 2 changes nothing, but the current colour is still saved.
		playerClass.setFarbe(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getColor());
		break;
		case 1: // Upgrade
		switch(welcher){
		case 0:
			flugzeuge[activePlane].upgradeMotor();
			playerClass.setMotorstufe(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getUpgradestufeMotor());
			// The price charged was computed in OnGUI for the stage before this upgrade; the next
			// frame shows the price of the next stage.
			playerClass.substractMoney(upgradeKostenMotor);
			zeitung.makeHangarUpdate();
			// Upgrades also notify the newspaper and make planeChanger rebuild its aircraft.
			planeChanger.initPlanes();
			break;
		case 1:
			flugzeuge[activePlane].upgradeKarosse();
			playerClass.setKarossenstufe(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getKarosseStufe());
			playerClass.substractMoney(upgradeKostenKarosse);
			zeitung.makeHangarUpdate();
			planeChanger.initPlanes();
			break;
		case 2:
			flugzeuge[activePlane].upgradeBremsen();
			playerClass.setBremsentufe(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getBremsenstufe());
			playerClass.substractMoney(upgradeKostenBremsen);
			zeitung.makeHangarUpdate();
			planeChanger.initPlanes();
			break;
		}
		break;
		case 2: // Reperatur
		switch(welcher){
		case 0:
			flugzeuge[activePlane].repariereMotor();
			playerClass.setMotorzustand(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getZustandMotor());
			playerClass.substractMoney(reperaturKostenMotor);
			// After a repair, planeChanger.rauswurfUeberdenken is given the active aircraft and
			// the newspaper is notified.
			planeChanger.rauswurfUeberdenken(activePlane);
			zeitung.makeHangarReperatur();
			break;
		case 1:
			flugzeuge[activePlane].repariereElektronik();
			playerClass.setElektrozustand(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getElektrozustand());
			playerClass.substractMoney(reperaturKostenElektro);
			planeChanger.rauswurfUeberdenken(activePlane);
			zeitung.makeHangarReperatur();
			break;
		case 2:
			flugzeuge[activePlane].repariereRuder();
			playerClass.setRuderzustand(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getRuderzustand());
			playerClass.substractMoney(reperaturkostenRuder);
			planeChanger.rauswurfUeberdenken(activePlane);
			zeitung.makeHangarReperatur();
			break;
		case 3:
			flugzeuge[activePlane].repariereKarroserie();
			playerClass.setKarossezustand(flugzeuge[activePlane].getID(),flugzeuge[activePlane].getKarossezustand());
			playerClass.substractMoney(reperaturKostenKarosse);
			planeChanger.rauswurfUeberdenken(activePlane);
			zeitung.makeHangarReperatur();
			break;
		}
		break;
		}
	}
	/// <summary>
	/// Runs an action-menu pick. Buttons 0 to 2 select their entry and step up a level, button 3
	/// leaves the hangar, and button 4 buys the active aircraft. Buying marks it owned, deducts
	/// kosten for it and records ownership in PlayerClass.
	/// </summary>
	private void MenuePunkt(int welcher){
		int tmpPlaneID = activePlane;
		switch(welcher){
			case 0:
				aktionsMenue.setSelection(0);
				// ebeneHoch is throttled by PadTime, so a click within 0.5 s of the last level
				// change does not move the level.
				ebeneHoch();
				break;
			case 1:
				aktionsMenue.setSelection(1);
				ebeneHoch();
				break;
			case 2:
				aktionsMenue.setSelection(2);
				ebeneHoch();
				break;
			case 3:
				resetHangar();
				break;
			case 4:
				// After this, ownership is true, so from the next frame OnGUI shows the paint,
				// upgrade and repair buttons and hides the buy button.
				flugzeuge[activePlane].setImBesitz(true);
				playerClass.substractMoney(kosten[activePlane]);
				playerClass.setBesitz(flugzeuge[activePlane].getID());

				break;
		}
		if(tmpPlaneID != activePlane)
		{
			selectPlane(tmpPlaneID);
		}
	}
	/// <summary>
	/// Shows one aircraft. It stores the index, syncs the aircraft row and activates only the
	/// matching model. For an aircraft not owned it drops back to level 0 with no submenu, since
	/// those menus do not apply.
	/// </summary>
	private void selectPlane(int newSelection){
		activePlane = newSelection;
		flugzeugAuswahlMenue.setSelection(newSelection);
		for(int i=0;i<4;i++){
			if(i!=activePlane){
				flugzeugModelle[i].SetActive(false);
			}else{
				flugzeugModelle[i].SetActive(true);
			}
		}
		if(!flugzeuge[activePlane].getImBesitz())
		{
			menueEbene = 0;
			untermenueWahl = -1;
		}
	}
	/// <summary>
	/// Starts leaving the hangar through the state machine at state 0.
	/// </summary>
	public void resetHangar(){
		hangarVerlassStatemachine(0);
	}
	/// <summary>
	/// Each state calls the next before finishing. State 0 turns input and drawing off, and state 1
	/// moves the pilot to the entrance and restores the camera. State 2 stores and hands over the
	/// active aircraft. Because of the nested call, state 2 runs before state 1 marks the player as
	/// a hangar visitor and turns particles back on.
	/// </summary>
	private void hangarVerlassStatemachine(int neuerState){
		switch(neuerState)
		{
		case 0:
			active = false;
			hangarVerlassStatemachine(1);
			break;
		case 1:
			// Expects a GameObject named HangarEingang carrying a HangarEingang component, whose
			// pilotenpunkt is passed to the pilot.
			HangarEingang tmpEingangScript = GameObject.Find("HangarEingang").GetComponent("HangarEingang") as HangarEingang;
			pilot.hangarVerlassen(tmpEingangScript.pilotenpunkt);
			resetKamera();
			hangarVerlassStatemachine(2);
			playerClass.hangarBesucher = true;
			regenStart();
			break;
		case 2:
			playerClass.setSelectedPlane(activePlane);
			// The aircraft's ID equals its index, so the PlaneChanger receives the same aircraft
			// that was shown.
			planeChanger.setcurrentplane(flugzeuge[activePlane].getID(), true);
			break;
		}
	}
	private void regenStop(){
		// Turns off every ParticleRenderer found in the scene at this moment; renderers created
		// later are not affected.
		ParticleRenderer[] particles = FindObjectsOfType(typeof(ParticleRenderer)) as ParticleRenderer[];
		foreach(ParticleRenderer particle in particles){
			particle.enabled = false;
		}
	}
	private void regenStart(){
		// Re-enables every ParticleRenderer found in the scene, including any that were already
		// disabled before the hangar was entered.
		ParticleRenderer[] particles = FindObjectsOfType(typeof(ParticleRenderer)) as ParticleRenderer[];
		foreach(ParticleRenderer particle in particles){
			particle.enabled = true;
		}
	}
	/// <summary>
	/// Every 5 seconds, moves the hint to the next upgrade category that is still below stage 3,
	/// cycling engine 0, body 1, brakes 2. It falls to -1 when none is left, and shows the matching
	/// tutorial message on every call. Example: at 0, with the body at stage 3 and brakes at 1, the
	/// next station is 2.
	/// </summary>
	private void checkUpgradeMeldungen(){
		if(Time.time > rotationsZeit)
		{
			// The timer is shared with the repair hints, so switching submenus keeps the countdown
			// already running.
			rotationsZeit = Time.time+5;
			switch(rotationsStation)
			{
			case 0:
				if(flugzeuge[activePlane].getKarosseStufe() < 3){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getBremsenstufe()<3){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getUpgradestufeMotor()<3){
					rotationsStation = 0;
				}else{
					// -1 is reached only when all three parts are at stage 3; the -1 case starts
					// the search again from the engine.
					rotationsStation = -1;
				}
				break;
			case 1:
				if(flugzeuge[activePlane].getBremsenstufe()<3){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getUpgradestufeMotor()<3){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getKarosseStufe() < 3){
					rotationsStation = 1;
				}else{
					rotationsStation = -1;
				}
				break;
			case 2:
				if(flugzeuge[activePlane].getUpgradestufeMotor()<3){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getKarosseStufe() < 3){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getBremsenstufe()<3){
					rotationsStation = 2;
				}else{
					rotationsStation = -1;
				}
				break;
			case -1:
				if(flugzeuge[activePlane].getUpgradestufeMotor()<3){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getKarosseStufe() < 3){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getBremsenstufe()<3){
					rotationsStation = 2;
				}else{
					rotationsStation = -1;
				}
				break;
			}
		}
		// The message is shown on every call, not only when the station changes. Until the timer
		// first elapses, the station set by ebeneHoch (0) is shown even if the engine is already
		// at stage 3.
		switch(rotationsStation)
		{
			case 0:
			missionsGUI.showMessageTut(6,1,0);
			break;
			case 1:
			missionsGUI.showMessageTut(7,1,0);
			break;
			case 2:
			missionsGUI.showMessageTut(8,1,0);
			break;
			case -1:
			break;
		}
	}
	/// <summary>
	/// Applies a per-aircraft floor to a repair price: any value under 100 becomes 100, 150, 200 or
	/// 300 for aircraft 0 to 3. Values of 100 or more are returned unchanged, so a price of 120 for
	/// aircraft 3 stays 120.
	/// </summary>
	private int getMinimalkostenRepeartur(int grundkosten){
		int tmpKosten = grundkosten;
		if(tmpKosten < 100)
		{
			switch(activePlane){
				case 0:
					tmpKosten = 100;
				break;
				case 1:
					tmpKosten = 150;
				break;
				case 2:
					tmpKosten = 200;
				break;
				case 3:
					tmpKosten = 300;
				break;
			}
		}
		return tmpKosten;
	}
	/// <summary>
	/// Every 3 seconds, moves the hint to the next part below condition 100, cycling engine 0,
	/// electrics 1, rudder 2, body 3. It falls to -1 when all are at 100, and shows a message on
	/// every call. Example: at 1, with the rudder at 100 and the body at 40, the next station is 3.
	/// </summary>
	private void checkReperaturMeldungen(){
		if(Time.time > rotationsZeit)
		{
			rotationsZeit = Time.time+3;
			switch(rotationsStation)
			{
			case 0:
				if(flugzeuge[activePlane].getElektrozustand() != 100){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getRuderzustand()!= 100){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getKarossezustand()!=100){
					rotationsStation = 3;
				}else if(flugzeuge[activePlane].getZustandMotor()!= 100){
					rotationsStation = 0;
				}else{
					rotationsStation = -1;
				}
				break;
			case 1:
				if(flugzeuge[activePlane].getRuderzustand()!= 100){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getKarossezustand()!=100){
					rotationsStation = 3;
				}else if(flugzeuge[activePlane].getZustandMotor()!= 100){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getElektrozustand() != 100){
					rotationsStation = 1;
				}else{
					rotationsStation = -1;
				}
				break;
			case 2:
				if(flugzeuge[activePlane].getKarossezustand()!=100){
					rotationsStation = 3;
				}else if(flugzeuge[activePlane].getZustandMotor()!= 100){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getElektrozustand() != 100){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getRuderzustand()!= 100){
					rotationsStation = 2;
				}else{
					rotationsStation = -1;
				}
				break;
			case 3:
				if(flugzeuge[activePlane].getZustandMotor()!= 100){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getElektrozustand() != 100){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getRuderzustand()!= 100){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getKarossezustand()!=100){
					rotationsStation = 3;
				}else{
					rotationsStation = -1;
				}
				break;
			case -1:
				if(flugzeuge[activePlane].getZustandMotor()!= 100){
					rotationsStation = 0;
				}else if(flugzeuge[activePlane].getElektrozustand() != 100){
					rotationsStation = 1;
				}else if(flugzeuge[activePlane].getRuderzustand()!= 100){
					rotationsStation = 2;
				}else if(flugzeuge[activePlane].getKarossezustand()!=100){
					rotationsStation = 3;
				}else{
					rotationsStation = -1;
				}
				break;
			}
		}
		// Stations map to tutorial messages 9, 10, 12 and 11, so the rudder hint uses 12 and the
		// body hint 11.
		switch(rotationsStation)
		{
			case 0:
			missionsGUI.showMessageTut(9,1,0);
			break;
			case 1:
			missionsGUI.showMessageTut(10,1,0);
			break;
			case 2:
			missionsGUI.showMessageTut(12,1,0);
			break;
			case 3:
			missionsGUI.showMessageTut(11,1,0);
			break;
			case -1:
			break;
		}
	}
}
