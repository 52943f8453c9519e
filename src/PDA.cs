/*
 * Runs an on-screen handheld panel with five drawn categories (mission, weather, map,
 * selected-plane status, radio) and a sixth state in which nothing is drawn. Kat picks the
 * category and akseite the 1-based page within it. Update turns edge-triggered input axes into
 * calls to NaviKat and NaviSeite, which wrap these counters and call MakeGUI. MakeGUI writes
 * positions, fonts, colours and texts into the shared label array, and OnGUI rebuilds it each GUI
 * pass once start progress reaches 100 before handing off to one Paint method per category. Start
 * must run first, since it creates the labels and sets fertig.
 */
using UnityEngine;
public class PDA : MonoBehaviour {
	
	
	/// <summary>
	/// Found through the "GUIToken" tag in Start. While it is set, OnGUI scales the GUI matrix, and
	/// BP_Optionen is read from its GameObject.
	/// </summary>
	private BP_GUI_Token gui_Token;
	
	/// <summary>
	/// Set true in Start; OnGUI draws nothing while this is false.
	/// </summary>
	private bool visible;
	public Texture2D BG;
	public Texture2D Wetter_BG;
	public Texture2D Radio_BG;
	public Texture2D Mission_BG;
	public Texture2D CPU_BG;
	public Texture2D Karte_BG;
	public Texture2D Karte_BG1;
	public Texture2D Wetter_Clear;
	public Texture2D Wetter_Glamour;
	public Texture2D Wetter_Misty;
	public Texture2D Wetter_Valley_Mist;
	public Texture2D Wetter_Cloudy;
	public Texture2D Wetter_High_Altitude_Clouds;
	public Texture2D Wetter_Summer_Clouds;
	public Texture2D Wetter_Light_Rain;
	public Texture2D Wetter_Storm;
	public Texture2D Wetter_Stormy;
	public Texture2D Leuchte;
	public Texture2D LeuchteS;
	public Texture2D PfeilR;
	public Texture2D PfeilRS;
	public Texture2D PfeilL;
	public Texture2D PfeilLS;
	
	private PlayerClass playerClass;
	/// <summary>
	/// Time.time at which Update next refreshes; each refresh pushes it five seconds ahead.
	/// </summary>
	public float playerUpdateTimer;
	public MissionController missionsController;
	public RadioScript radio;

	private BP_Optionen Optionen;
	private mapController mapCtrl;
	/// <summary>
	/// Forty slots, filled in Start. Categories reuse the same indices: label[0] is the mission
	/// title in category 0 and the first distance heading in category 1. So each MakeGUI case must
	/// set every field its Paint method relies on.
	/// </summary>
	private BP_Label[] label = new BP_Label[40];
	/// <summary>
	/// -1 until Start's first NaviKat moves it to 0. Values 0..4 are drawn; 5 draws nothing.
	/// </summary>
	private int Kat = -1;
	/// <summary>
	/// Number of pages in the current category; akseite runs from 1 to this value.
	/// </summary>
	private int seiten = 1;
	private int akseite = 1;
	
	/// <summary>
	/// Top-left corner of the 512x318 panel in native GUI coordinates; every rect in this class is
	/// offset from it.
	/// </summary>
	private Vector2 Starpos = new Vector2(20,755);
	
	/// <summary>
	/// Axis state from the previous frame, so that one press triggers one step however long the
	/// axis is held.
	/// </summary>
	private bool navKat = false;
	private bool navSeite = false;
	/// <summary>
	/// Keeps Update idle until Start has created the labels and fetched the GUI token.
	/// </summary>
	private bool fertig = false;
	/// <summary>
	/// False while start progress is below 100; set true once OnGUI gets past that check.
	/// </summary>
	private bool gestartet = false;
	/// <summary>
	/// Eleven volume textures, indexed by BP_Optionen.Laut / 10 in PaintRadio.
	/// </summary>
	public Texture2D[] LAnzeige = new Texture2D[11];
	/// <summary>
	/// Index 1 marks the selected radio channel slot and index 0 marks the others.
	/// </summary>
	public Texture2D[] SAnzeige = new Texture2D[2];
	/// <summary>
	/// Map page remembered between visits to the map category; also saved to PlayerPrefs by
	/// NaviSeite.
	/// </summary>
	private int Zoom;
	
	void Awake () {
	
		// Reuses an existing PlayerObject's PlayerClass, or creates the object with a new
		// component initialised through initPlayerData(0).
		if (GameObject.Find("PlayerObject")==null) {
			GameObject createPlayer = new GameObject();
			createPlayer.name = "PlayerObject";
			playerClass = (PlayerClass) createPlayer.AddComponent("PlayerClass");
			playerClass.initPlayerData(0);
		} else {

			playerClass = (PlayerClass) GameObject.Find("PlayerObject").GetComponent("PlayerClass");
		}
		// Defaults to 1 when no zoom was saved; NaviSeite only ever stores 1..4.
		Zoom = PlayerPrefs.GetInt("Zoom",1);
		// The map controller sits on the same GameObject; only PaintKarte uses it.
		mapCtrl = GetComponent<mapController>();
	}
	
	private static bool Schonda = false;
	// Use this for initialization
	void Start () {
		// The labels must exist before NaviKat below, because NaviKat calls MakeGUI, which writes
		// into them.
		for (int i=0;i<label.Length; i++) {
			label[i]= new BP_Label();
			label[i].m_Farbe = 0;
		}
		// Moves Kat from -1 to 0, so the panel opens on the mission category at page 1 of 2.
		NaviKat();
		
		gui_Token=(BP_GUI_Token)GameObject.FindWithTag("GUIToken").GetComponent("BP_GUI_Token");
		Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");
		visible = true;
		
		fertig = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (fertig==false)
	
			return;
		// Fetches the options component again as long as the first lookup in Start found none.
		if (Optionen == null) {
			Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");
		}
		if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;

		// Every five seconds, only the weather and status categories are rebuilt here, because
		// their texts come from player data such as the clock, temperatures, money and condition
		// values.
		if (playerClass.isReady() && Time.time>playerUpdateTimer) {
			playerUpdateTimer = Time.time + 5.0f;
			getPlayerData();
			if (Kat==1 || Kat ==3) {
				MakeGUI(Kat);
			}
		}
		
		// Edge detection: a held axis fires once. The axis must fall back to 0.1 or below before
		// the next step can fire.
		if (Input.GetAxis("NaviKat")>0.1f && navKat == false ) {
			NaviKat();
		}
		navKat=(Input.GetAxis("NaviKat")>0.1f);
		if (Input.GetAxis("NaviSeite")>0.1f && navSeite == false ) {
			NaviSeite();
		}
		navSeite=(Input.GetAxis("NaviSeite")>0.1f);
		
	
	}

	private void getPlayerData () {
	}
	private void NaviKat() {
		
		// Cycles -1→0→1→…→5→0. Kat 5 hides the panel, because OnGUI returns for it.
		if (Kat < 5) Kat++; else Kat=0;
		// Sets the page count for each category: mission 2, weather 4, map 4, status 1, radio 5.
		// Kat 5 keeps the previous category's counters.
		switch (Kat) {
				case 1: seiten = 4; akseite = 1;break;
				// The radio opens on the page of the current channel, for example channel 2 → page
				// 3.
				case 4: seiten = 5; akseite = (radio.aktChanel+1); break;
				// With nothing saved, Zoom is 1: page 1, zoom factor 0.
				case 2: seiten = 4; akseite = Zoom; break;
				case 3: seiten = 1; akseite = 1; break;
				case 0: seiten = 2; akseite = 1; break;
				default: break;
		}
		
		MakeGUI(Kat);
	}
	/// <summary>
	/// Lays out the labels for category welche and page akseite. Cases 2 (map) and 5 set nothing,
	/// and case 0 does nothing until start progress reaches 100. It runs from NaviKat, NaviSeite,
	/// the five-second refresh and every OnGUI pass.
	/// </summary>
	void MakeGUI (int welche) {
		
		switch (welche) {
				case 2: break;
			case 1:
				label[10].m_Groesse = new Rect(Starpos.x + 40,Starpos.y+250,100,50);
				label[10].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[10].m_Fontgr = 20;
				label[10].m_Farbe = 0;
				label[10].m_Text = BP_Sprache.Text(216);
				
				label[11].m_Groesse = new Rect(Starpos.x + 90,Starpos.y+240,100,50);
				label[11].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[11].m_Fontgr = 36;
				label[11].m_Farbe = 0;
				label[11].m_Text = playerClass.getUhrzeitString();
				
				label[12].m_Groesse = new Rect(Starpos.x + 310,Starpos.y+240,300,50);
				label[12].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[12].m_Fontgr = 18;
				label[12].m_Farbe = 0;
				label[12].m_Text = BP_Sprache.Text(217);
				
				label[0].m_Groesse = new Rect(Starpos.x+26,Starpos.y+22,100,30);
				label[0].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[0].m_Fontgr = 20;
				label[0].m_Farbe = 0;
								
				// Column headings step by 20 within a page and by 100 between pages. Column c on
				// page p shows (p-1)*100 + 20c, except page 1 column 0, which shows text 218. For
				// example, page 3 column 2 shows 240.
				switch (akseite) {
					case 1: 
				    	label[0].m_Text = BP_Sprache.Text(218);
				    	break;
					case 2:
				    	label[0].m_Text = "100 " + BP_Sprache.Text(219);
				    	break;
					case 3:
				    	label[0].m_Text = "200 " + BP_Sprache.Text(219);
				    	break;
					case 4:
				    	label[0].m_Text = "300 " + BP_Sprache.Text(219);
				    	break;
				}
				label[5].m_Groesse = new Rect(Starpos.x+26,Starpos.y+180,100,50);
				label[5].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[5].m_Fontgr = 28;
				label[5].m_Farbe = 1;
				// Temperature index is column + (akseite-1)*5. Page 1 covers indices 0..4; page 3
				// column 0 reads index 10. PaintWetter uses the same indexing for the weather
				// icons.
				label[5].m_Text= playerClass.getTemperatur(0+(akseite-1)*5) + "°C";
				
				
				
				
				label[1].m_Groesse = new Rect(Starpos.x+114,Starpos.y+22,100,30);
				switch (akseite) {
					case 1: 
				    	label[1].m_Text = "20 " + BP_Sprache.Text(219);
				    	break;
					case 2:
				    	label[1].m_Text = "120 " + BP_Sprache.Text(219);
				    	break;
					case 3:
				    	label[1].m_Text = "220 " + BP_Sprache.Text(219);
				    	break;
					case 4:
				    	label[1].m_Text = "320 " + BP_Sprache.Text(219);
				    	break;
				}
				label[1].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[1].m_Fontgr = 20;
				label[1].m_Farbe = 0;
				
				label[6].m_Groesse = new Rect(Starpos.x+114,Starpos.y+180,100,50);
				label[6].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[6].m_Farbe = 1;
				label[6].m_Fontgr = 28;
				label[6].m_Text= playerClass.getTemperatur(1+(akseite-1)*5) + "°C";
				
				
				label[2].m_Groesse = new Rect(Starpos.x+114+90,Starpos.y+22,100,30);
				switch (akseite) {
					case 1: 
				    	label[2].m_Text = "40 " + BP_Sprache.Text(219);
				    	break;
					case 2:
				    	label[2].m_Text = "140 " + BP_Sprache.Text(219);
				    	break;
					case 3:
				    	label[2].m_Text = "240 " + BP_Sprache.Text(219);
				    	break;
					case 4:
				    	label[2].m_Text = "340 " + BP_Sprache.Text(219);
				    	break;
				}
				label[2].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[2].m_Fontgr = 20;
				label[2].m_Farbe = 0;
				
				label[7].m_Groesse = new Rect(Starpos.x+114+90,Starpos.y+180,100,50);
				label[7].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[7].m_Fontgr = 28;
				label[7].m_Farbe = 1;
				label[7].m_Text= playerClass.getTemperatur(2+(akseite-1)*5) + "°C";
				
				
				label[3].m_Groesse = new Rect(Starpos.x+114+180,Starpos.y+22,100,30);

				switch (akseite) {
					case 1: 
				    	label[3].m_Text = "60 " + BP_Sprache.Text(219);
				    	break;
					case 2:
				    	label[3].m_Text = "160 " + BP_Sprache.Text(219);
				    	break;
					case 3:
				    	label[3].m_Text = "260 " + BP_Sprache.Text(219);
				    	break;
					case 4:
				    	label[3].m_Text = "360 " + BP_Sprache.Text(219);
				    	break;
				}
				label[3].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[3].m_Fontgr = 20;
				label[3].m_Farbe = 0;
				
				label[8].m_Groesse = new Rect(Starpos.x+114+180,Starpos.y+180,100,50);
				label[8].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[8].m_Fontgr = 28;
				label[8].m_Farbe = 1;
				label[8].m_Text= playerClass.getTemperatur(3+(akseite-1)*5) + "°C";
				
				
				label[4].m_Groesse = new Rect(Starpos.x+114+270,Starpos.y+22,100,30);
				switch (akseite) {
					case 1: 
				    	label[4].m_Text = "80 " + BP_Sprache.Text(219);
				    	break;
					case 2:
				    	label[4].m_Text = "180 " + BP_Sprache.Text(219);
				    	break;
					case 3:
				    	label[4].m_Text = "280 " + BP_Sprache.Text(219);
				    	break;
					case 4:
				    	label[4].m_Text = "380 " + BP_Sprache.Text(219);
				    	break;
				}
				
				label[4].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[4].m_Fontgr = 20;
				label[4].m_Farbe = 0;
				 
				label[9].m_Groesse = new Rect(Starpos.x+114+270,Starpos.y+180,100,50);
				label[9].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[9].m_Fontgr = 28;
				label[9].m_Farbe = 1;
				label[9].m_Text= playerClass.getTemperatur(4+(akseite-1)*5) + "°C";
				
				
				break;
			case 0:
				// This returns before touching any label, so the labels keep whatever an earlier
				// category left in them until loading finishes.
				if (SteuerScript.Startfortschritt<100) return;
				label[0].m_Groesse = new Rect(Starpos.x,Starpos.y+26,512,50);
				label[0].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[0].m_Fontgr = 30;
				label[0].m_Farbe = 1;
				label[0].m_Text = missionsController.getMissionsName();
				if (akseite == 1) {
					label[1].m_Groesse = new Rect(Starpos.x+60,Starpos.y+80,400,300);
					label[1].m_Alligment = (int)BP_Label.alligment.UpperLeft;
					label[1].m_Fontgr = 18;
					label[1].m_Farbe = 3;
					label[1].m_Text = missionsController.getHinweisText();
				
					label[4].m_Groesse = new Rect(Starpos.x+60,Starpos.y+150,400,300);
					label[4].m_Alligment = (int)BP_Label.alligment.UpperLeft;
					label[4].m_Fontgr = 18;
					label[4].m_Farbe = 3;
					label[4].m_Text = missionsController.getDistanceText();
				
					label[5].m_Groesse = new Rect(Starpos.x+60,Starpos.y+220,400,300);
					label[5].m_Alligment = (int)BP_Label.alligment.UpperLeft;
					label[5].m_Fontgr = 18;
					label[5].m_Farbe = 3;
					label[5].m_Text = missionsController.getZeitText();
				
	
									
					label[2].m_Groesse = new Rect(Starpos.x+60,Starpos.y+245,400,300);
					label[2].m_Alligment = (int)BP_Label.alligment.UpperLeft;
					label[2].m_Fontgr = 22;
					label[2].m_Farbe = 3;
					// label[2] and label[3] share the row at y+245. Payment is left-aligned from
					// x+60, and the penalty is right-aligned in a rect 390 wide, so it ends at
					// x+450.
					label[2].m_Text = BP_Sprache.Text(220) + "  " + Hilfsfunktionen.FormatGTZ(missionsController.getLohn(),0,false) + " $";
				
					label[3].m_Groesse = new Rect(Starpos.x+60,Starpos.y+245,390,300);
					label[3].m_Alligment = (int)BP_Label.alligment.UpperRight;
					label[3].m_Fontgr = 22;
					label[3].m_Farbe = 3;
					label[3].m_Text = BP_Sprache.Text(221) + "  " + Hilfsfunktionen.FormatGTZ(missionsController.getStrafe(),0,false) + " $";
				} else 
				{
					// Page 2 shows only the mission description in label[1]. Labels 2 to 5 keep
					// their page 1 layout but are not painted.
					label[1].m_Groesse = new Rect(Starpos.x+60,Starpos.y+80,400,300);
					label[1].m_Alligment = (int)BP_Label.alligment.UpperLeft;
					label[1].m_Fontgr = 18;
					label[1].m_Farbe = 3;
					label[1].m_Text = missionsController.getMissionsBeschreibung();
					
				}
				break;
			case 3:
				label[0].m_Groesse = new Rect(Starpos.x+40,Starpos.y+24,100,50);
				label[0].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[0].m_Fontgr = 20;
				label[0].m_Farbe = 4;
				label[0].m_Text = BP_Sprache.Text(234);
				label[1].m_Groesse = new Rect(Starpos.x+170,Starpos.y+24,100,50);
				label[1].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[1].m_Fontgr = 20;
				label[1].m_Farbe = 4;
				label[1].m_Text = BP_Sprache.Text(235);
				label[4].m_Groesse = new Rect(Starpos.x+255,Starpos.y+24,100,50);
				label[4].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[4].m_Fontgr = 20;
				label[4].m_Farbe = 4;
				label[4].m_Text = BP_Sprache.Text(236);
				label[5].m_Groesse = new Rect(Starpos.x+370,Starpos.y+24,100,120);
				label[5].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[5].m_Fontgr = 20;
				label[5].m_Farbe = 4;
				label[5].m_Text = BP_Sprache.Text(237);
				label[2].m_Groesse = new Rect(Starpos.x+50,Starpos.y+245,400,300);
				label[2].m_Alligment = (int)BP_Label.alligment.UpperRight;
				label[2].m_Fontgr = 24;
				label[2].m_Farbe =0;
				label[2].m_Text = Hilfsfunktionen.FormatGTZ(playerClass.getGeld(),0,false) + " $";
				label[3].m_Groesse = new Rect(Starpos.x+180,Starpos.y+245,400,200);
				label[3].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[3].m_Fontgr = 24;
				label[3].m_Farbe =1;
				label[3].m_Text = BP_Sprache.Text(31);
				label[6].m_Groesse = new Rect(Starpos.x+45,Starpos.y+170,100,50);
				label[6].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[6].m_Fontgr = 15;
				label[6].m_Farbe = 4;
				label[6].m_Text = BP_Sprache.Text(233);
				// Rect is a struct, so this copies label[6]'s rect. Shifting both yMin and yMax by
				// 15 moves it down without changing its height: y+170..220 becomes y+185..235.
				label[7].m_Groesse = label[6].m_Groesse;
				label[7].m_Groesse.yMin+=15;
				label[7].m_Groesse.yMax+=15;
				label[7].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[7].m_Fontgr = 22;
				label[7].m_Farbe = 4;
				// The four value labels (7, 9, 11, 13) show percentages for the selected plane,
				// each under a heading at x offsets 45, 150, 255 and 365.
				label[7].m_Text = (playerClass.getMotorzustand(playerClass.getSelectedPlane())) + " %";
				label[8].m_Groesse = new Rect(Starpos.x+150,Starpos.y+170,100,50);
				label[8].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[8].m_Fontgr = 15;
				label[8].m_Farbe = 4;
				label[8].m_Text = BP_Sprache.Text(233);
				label[9].m_Groesse = label[8].m_Groesse;
				label[9].m_Groesse.yMin+=15;
				label[9].m_Groesse.yMax+=15;
				label[9].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[9].m_Fontgr = 22;
				label[9].m_Farbe = 4;
				label[9].m_Text = playerClass.getElektrozustand(playerClass.getSelectedPlane()) + " %";
				label[10].m_Groesse = new Rect(Starpos.x+255,Starpos.y+170,100,50);
				label[10].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[10].m_Fontgr = 15;
				label[10].m_Farbe = 4;
				label[10].m_Text = BP_Sprache.Text(233);
				label[11].m_Groesse = label[10].m_Groesse;
				label[11].m_Groesse.yMin+=15;
				label[11].m_Groesse.yMax+=15;
				label[11].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[11].m_Fontgr = 22;
				label[11].m_Farbe = 4;
				label[11].m_Text = playerClass.getRuderzustand(playerClass.getSelectedPlane()) + " %";
				label[12].m_Groesse = new Rect(Starpos.x+365,Starpos.y+170,100,50);
				label[12].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[12].m_Fontgr = 15;
				label[12].m_Farbe = 4;
				label[12].m_Text = BP_Sprache.Text(233);
				label[13].m_Groesse = label[12].m_Groesse;
				label[13].m_Groesse.yMin+=15;
				label[13].m_Groesse.yMax+=15;
				label[13].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[13].m_Fontgr = 22;
				label[13].m_Farbe = 4;
				label[13].m_Text = playerClass.getKarossezustand(playerClass.getSelectedPlane()) + " %";
				
				break;
			case 4:
				// Labels 1 and 2 are overwritten in PaintRadio with the live station and song
				// text.
				label[0].m_Groesse = new Rect(Starpos.x+115,Starpos.y+45,100,50);
				label[0].m_Alligment = (int)BP_Label.alligment.UpperLeft;
				label[0].m_Fontgr = 14;
				label[0].m_Farbe = 5;
				label[0].m_Text = "FM";
				label[1].m_Groesse = new Rect(Starpos.x+30,Starpos.y+55,450,50);
				label[1].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[1].m_Fontgr = 32;
				label[1].m_Farbe = 5;
				label[1].m_Text = "Radio Klassik";
				label[2].m_Groesse = new Rect(Starpos.x+20,Starpos.y+140,472,40);
				label[2].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[2].m_Fontgr = 22;
				label[2].m_Farbe = 5;
				label[2].m_Text = "Radio Klassikfasfsdaf sdafsadf dfds";
				label[3].m_Groesse = new Rect(Starpos.x+35,Starpos.y+25,50,20);
				label[3].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[3].m_Fontgr = 12;
				label[3].m_Farbe = 5;
				// The channel numbers 1..5 sit on the same rects (y+25 to y+105, step 20) as the
				// SAnzeige slot textures that PaintRadio draws under them.
				label[3].m_Text = "1";
				label[4].m_Groesse = new Rect(Starpos.x+35,Starpos.y+45,50,20);
				label[4].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[4].m_Fontgr = 12;
				label[4].m_Farbe = 5;
				label[4].m_Text = "2";
				label[5].m_Groesse = new Rect(Starpos.x+35,Starpos.y+65,50,20);
				label[5].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[5].m_Fontgr = 12;
				label[5].m_Farbe = 5;
				label[5].m_Text = "3";
				label[6].m_Groesse = new Rect(Starpos.x+35,Starpos.y+85,50,20);
				label[6].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[6].m_Fontgr = 12;
				label[6].m_Farbe = 5;
				label[6].m_Text = "4";
				label[7].m_Groesse = new Rect(Starpos.x+35,Starpos.y+105,50,20);
				label[7].m_Alligment = (int)BP_Label.alligment.UpperCenter;
				label[7].m_Fontgr = 12;
				label[7].m_Farbe = 5;
				label[7].m_Text = "5";
					
				break;
				
				
				
		}
		
	}
	private void NaviSeite() {
		
		// Wraps back to page 1 after the last page, for example mission 1→2→1. With a single page,
		// as in the status category, it stays on 1.
		if (akseite<seiten) akseite++; else akseite=1;
		if (Kat==2) { // Karte soll Zoompeicherung
			// Only the map category persists its page, which Awake reads back into Zoom.
			PlayerPrefs.SetInt("Zoom",akseite);
		}
		MakeGUI(Kat);
	}
	
	 void OnGUI ()
	{ 
		// Nothing is drawn while the game is still starting.
		if (SteuerScript.Startfortschritt<100) { gestartet = false; return;}
			// Rebuilding every pass keeps the label texts in step with live data between the
			// five-second refreshes.
			MakeGUI(Kat);
			gestartet =true;
		if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused) return;

		if (missionsController.istImHangar()) return;

		if (visible == false)
			return;

		// Kat 5 is the hidden state of the NaviKat cycle.
		if (Kat>=5) return;
		if (gui_Token != null)
		{
			// Scales the native layout to the current screen size, so the fixed Starpos-based
			// rects stay in proportion.
			float resize_y = Screen.height / BP_GUI_Token.native_height; 
			float resize_x = Screen.width / BP_GUI_Token.native_width; 
			GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(resize_x, resize_y, 1));
		}
		switch (Kat) {
			case 1: 
				PaintWetter();
				break;
			case 4: 
				PaintRadio();
				break;
			case 2: 
				PaintKarte();
				break;
			case 3: 
				PaintCPU();
				break;
			case 0:
				PaintMission();
				break;
					
		}
		// BG is drawn after the category content, so it layers over it in the same 512x318 rect.
		GUI.DrawTexture(new Rect(Starpos.x,Starpos.y,512,318),BG);
			
		PaintLeuchte();


		PaintPfeile();
	}
	/// <summary>
	/// Draws five category lamps 75 px apart above the panel; the lamp whose index equals Kat uses
	/// LeuchteS.
	/// </summary>
	void PaintLeuchte() {
     Texture2D leuchtBild = Leuchte;
	if (Kat == 0) {
		leuchtBild = LeuchteS;
	}
	GUI.DrawTexture(new Rect(Starpos.x+114,Starpos.y-18,60,32), leuchtBild);
	leuchtBild =Leuchte;
	if (Kat == 1) {
		leuchtBild = LeuchteS;
	}
	GUI.DrawTexture(new Rect(Starpos.x+114+75,Starpos.y-18,60,32), leuchtBild);
	leuchtBild = Leuchte;
	if (Kat == 2) {
		leuchtBild = LeuchteS;
	}
	GUI.DrawTexture(new Rect(Starpos.x+114+150,Starpos.y-18,60,32), leuchtBild);
	leuchtBild = Leuchte;
	if (Kat == 3) {
		leuchtBild = LeuchteS;
	}
	GUI.DrawTexture(new Rect(Starpos.x+114+225,Starpos.y-18,60,32), leuchtBild);
	leuchtBild=Leuchte;
	if (Kat == 4) {
		leuchtBild = LeuchteS;
	}
	GUI.DrawTexture(new Rect(Starpos.x+114+300,Starpos.y-18,60,32),leuchtBild );
	
	}
	void PaintPfeile() {
		Texture2D pfeilLinks = PfeilL;
		Texture2D pfeilRechts = PfeilR;
		// An arrow switches to its highlighted texture when a further page exists in that
		// direction. In the status category both arrows stay plain, though NaviSeite still wraps.
		if (seiten > akseite) {
			pfeilRechts = PfeilRS;
		}
		if (akseite > 1) {
			pfeilLinks = PfeilLS;
		}
		
		GUI.DrawTexture(new Rect(Starpos.x+13,Starpos.y+130,15,56),pfeilLinks);
		
		GUI.DrawTexture(new Rect(Starpos.x+512-26,Starpos.y+130,15,56),pfeilRechts);
	}

	void PaintCPU() {
		GUI.DrawTexture(new Rect(Starpos.x,Starpos.y,512,318),CPU_BG);
		
		// Paints labels 0..13 exactly as MakeGUI case 3 laid them out.
		label[0].Paint();
		label[1].Paint();
		label[2].Paint();
		label[3].Paint();
		label[4].Paint();
		label[5].Paint();
		label[6].Paint();
		label[7].Paint();
		label[8].Paint();
		label[9].Paint();
		label[10].Paint();
		label[11].Paint();
		label[12].Paint();
		label[13].Paint();
	}
	void PaintMission() {
		GUI.DrawTexture(new Rect(Starpos.x,Starpos.y,512,318),Mission_BG);
					
		// Re-reads the mission texts on every draw, so they track the mission controller directly.
		label[0].m_Text = missionsController.getMissionsName();
		label[0].Paint();
				
		if (akseite==1) {
			label[1].m_Text = missionsController.getHinweisText();
			label[1].Paint();
					
			// Payment and penalty are not refreshed here; they keep the values from the latest
			// MakeGUI call.
			label[2].Paint();
			label[3].Paint();
					
			label[4].m_Text = missionsController.getDistanceText();
			label[4].Paint();
			label[5].m_Text = missionsController.getZeitText();
			label[5].Paint();
		}
		else {
			label[1].m_Text = missionsController.getMissionsBeschreibung();
			label[1].Paint();
			
		}
	}
	void PaintKarte() {
		// Map page 1..4 becomes zoom factor 0..3. Zoom keeps the page, so the next visit through
		// NaviKat reopens the same zoom.
		mapCtrl.setZoomFactor(akseite-1);
		Zoom = akseite;
		mapCtrl.drawMap();
	}
	/// <summary>
	/// Maps the weather at slot welche to its icon; a value not listed keeps Wetter_Clear.
	/// </summary>
	Texture2D getWetterTexture(int welche) {
		BuschEnums.Wetter wetter = playerClass.getWetterEnum(welche);
		Texture2D wetterBild = Wetter_Clear;
		switch (wetter) {
			case BuschEnums.Wetter.clear:
				wetterBild = Wetter_Clear;
				break;
			case BuschEnums.Wetter.summerClouds:
    			wetterBild = Wetter_Summer_Clouds;
				break;
			case BuschEnums.Wetter.partlyCloudy:
    			wetterBild = Wetter_Glamour;
				break;
			case BuschEnums.Wetter.highAltitudeClouds:
    			wetterBild = Wetter_High_Altitude_Clouds;
				break;
			case BuschEnums.Wetter.cloudy:
    			wetterBild = Wetter_Cloudy;
				break;
			case BuschEnums.Wetter.valleyMist:
    			wetterBild = Wetter_Valley_Mist;
				break;
			case BuschEnums.Wetter.misty:
    			wetterBild = Wetter_Misty;
				break;
			case BuschEnums.Wetter.lightRain:
    			wetterBild = Wetter_Light_Rain;
				break;
			case BuschEnums.Wetter.stormy:
    			wetterBild = Wetter_Stormy;
				break;
			case BuschEnums.Wetter.storm:
    			wetterBild = Wetter_Storm;
				break;
		}
		return wetterBild;
	}
	/// <summary>
	/// Maps the weather value to language texts 223..232 in the same order as getWetterTexture. A
	/// value not listed leaves str as it was initialised.
	/// </summary>
	string getWetterText(int welche) {
		BuschEnums.Wetter wetter = playerClass.getWetterEnum(welche);
		string str = string.Empty;
		switch (wetter) {
			case BuschEnums.Wetter.clear:
				str = BP_Sprache.Text(223);
				break;
			case BuschEnums.Wetter.summerClouds:
    			str = BP_Sprache.Text(224);
				break;
			case BuschEnums.Wetter.partlyCloudy:
    			str = BP_Sprache.Text(225);
				break;
			case BuschEnums.Wetter.highAltitudeClouds:
    			str = BP_Sprache.Text(226);
				break;
			case BuschEnums.Wetter.cloudy:
    			str = BP_Sprache.Text(227);
				break;
			case BuschEnums.Wetter.valleyMist:
    			str = BP_Sprache.Text(228);
				break;
			case BuschEnums.Wetter.misty:
    			str = BP_Sprache.Text(229);
				break;
			case BuschEnums.Wetter.lightRain:
    			str = BP_Sprache.Text(230);
				break;
			case BuschEnums.Wetter.stormy:
    			str = BP_Sprache.Text(231);
				break;
			case BuschEnums.Wetter.storm:
    			str = BP_Sprache.Text(232);
				break;
		}
		return str;
		
	}
	void PaintWetter() {
		
		GUI.DrawTexture(new Rect(Starpos.x,Starpos.y,512,318),Wetter_BG);
		// Five icon columns start at x+30 and step by about 90 px. Each uses slot column +
		// (akseite-1)*5, matching the temperature labels.
		GUI.DrawTexture(new Rect(Starpos.x+30,Starpos.y+63,91,172),getWetterTexture(0+(akseite-1)*5));
			
		GUI.DrawTexture(new Rect(Starpos.x+30+91,Starpos.y+63,90,172),getWetterTexture(1+(akseite-1)*5));
	
		GUI.DrawTexture(new Rect(Starpos.x+30+180,Starpos.y+63,90,172),getWetterTexture(2+(akseite-1)*5));
	
		GUI.DrawTexture(new Rect(Starpos.x+30+270,Starpos.y+63,90,172),getWetterTexture(3+(akseite-1)*5));
	
		GUI.DrawTexture(new Rect(Starpos.x+30+360,Starpos.y+63,90,172),getWetterTexture(4+(akseite-1)*5));
			
		
		label[0].Paint();
		label[1].Paint();
		label[2].Paint();
		label[3].Paint();
		label[4].Paint();
		label[5].Paint();
		label[6].Paint();
		label[7].Paint();
		label[8].Paint();
		label[9].Paint();
		label[10].Paint();
		// The clock is re-read each draw rather than waiting for the five-second rebuild.
		label[11].m_Text = playerClass.getUhrzeitString();
		label[11].Paint();
		// Replaces the text MakeGUI put in label[12] with text 222 and the weather of slot 0,
		// whatever page is shown.
		label[12].m_Text = BP_Sprache.Text(222) + "\n" + getWetterText (0);
		label[12].Paint();
	}
	void PaintRadio() {
		
		GUI.DrawTexture(new Rect(Starpos.x,Starpos.y,512,318),Radio_BG);
		// Drawing the radio page is what switches the channel: page p selects channel p-1 whenever
		// the radio is on another one.
		if ((akseite-1)!= radio.aktChanel) 
			radio.selectChannel((akseite-1),false);
		label[0].Paint();
		
		label[1].m_Text = radio.RadioText();
		label[1].Paint();
		label[2].m_Text = radio.radioSong;
		label[2].Paint();
		int wer = 0;
		// The slot matching the current page gets SAnzeige[1] and label colour 1; the others get
		// SAnzeige[0] and colour 5.
		if (akseite==1) {wer = 1; label[3].m_Farbe = 1;} else { wer = 0; label[3].m_Farbe = 5;}
		GUI.DrawTexture(new Rect(Starpos.x + 35,Starpos.y+25,50,20),SAnzeige[wer]);
		label[3].Paint();
		if (akseite==2) {wer = 1; label[4].m_Farbe = 1;} else { wer = 0; label[4].m_Farbe = 5;}
		GUI.DrawTexture(new Rect(Starpos.x + 35,Starpos.y+45,50,20),SAnzeige[wer]);
		label[4].Paint();
		if (akseite==3) {wer = 1; label[5].m_Farbe = 1;} else { wer = 0; label[5].m_Farbe = 5;}
		GUI.DrawTexture(new Rect(Starpos.x + 35,Starpos.y+65,50,20),SAnzeige[wer]);
		label[5].Paint();
		if (akseite==4) {wer = 1; label[6].m_Farbe = 1;} else { wer = 0; label[6].m_Farbe = 5;}
		GUI.DrawTexture(new Rect(Starpos.x + 35,Starpos.y+85,50,20),SAnzeige[wer]);
		label[6].Paint();
		if (akseite==5) {wer = 1; label[7].m_Farbe = 1;} else { wer = 0; label[7].m_Farbe = 5;}
		GUI.DrawTexture(new Rect(Starpos.x + 35,Starpos.y+105,50,20),SAnzeige[wer]);
		label[7].Paint();
		
		// Integer division picks the volume texture: Laut 73 → index 7. The eleven textures cover
		// values 0..109.
		GUI.DrawTexture(new Rect(Starpos.x + 55,Starpos.y+220,400,48),LAnzeige[BP_Optionen.Laut/10]);
	}
}
