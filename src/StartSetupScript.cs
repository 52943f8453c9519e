/*
 * Runs the startup settings screen. It shows a splash image, a title label and a select menu whose
 * fields hold resolution (0), display mode (1), quality (2) and language (3). Awake fetches the
 * language and options components from GUIToken; Start loads the stored config, builds the menu,
 * reads the saved resolution, then fills the fields from the available screen modes and the
 * options. A language change takes effect immediately on each GUI pass. Choosing entry 999, by
 * gamepad in Update or by mouse in OnGUI, saves everything, applies resolution and quality, and
 * loads the "Menue" scene.
 */
using UnityEngine;

public class StartSetupScript : MonoBehaviour {
	
	private Texture2D bmpSplash;
	private BP_Selectfeld_Menue SFeld;
	
	private int Einstellschirm = 0;
	private string[]myRes;
	private Resolution[]myResReso;
	private BP_Label[] label = new BP_Label[20];
	private int prefs_width = 0;
	private int prefs_height = 0;
	private int prefs_vollbild = 0;
	private bool fertig;
	
	public BP_Sprache bp_Sprache;
	public BP_Optionen Optionen;
	
	private void Awake() {
		// Both components must sit on GUIToken before Start runs, because Start calls into them at
		// once.
		bp_Sprache = (BP_Sprache)GameObject.Find("GUIToken").GetComponent("BP_Sprache");
		Optionen = (BP_Optionen)GameObject.Find("GUIToken").GetComponent("BP_Optionen");
	}
	
	private void Start() {
		// Config must be read before GetStarRes, which seeds the field values from Optionen.
		Optionen.Config_ReadAll();
		bp_Sprache.StartSprache();
		
		fertig = false;
		MakeGUI();
		// Saved width and height must be loaded before GetStarRes so that the matching mode can be
		// found; on a first run both are 0 and nothing matches.
		ReadPPrefs();
		GetStarRes();
		
		fertig = true;
	}
	
	private void MakeGUI() {
    	
    	bmpSplash = (Texture2D)Resources.Load("_deutsch/startsplash");
		label[0] = new BP_Label();
	    label[0].m_Groesse = new Rect(0,30,720,70);
	    label[0].m_Alligment = (int)BP_Label.alligment.UpperCenter;
	    label[0].m_Farbe = 1;
		label[0].m_Text = BP_Sprache.Text(7);
    	
    	// The fields are addressed later by fixed index: 0 is resolution, 1 is display mode, 2 is
    	// quality and 3 is language.
    	SFeld = new BP_Selectfeld_Menue(4);
    	SFeld.m_Anzahl_Buttons = 1;
        SFeld.m_Abstand = 80;
        SFeld.m_Startpos = new Rect(210, 80, 300, 70);
        SFeld.ok.m_Text = BP_Sprache.Text(8);
        SFeld.StartB();


		SFeld.ok.m_Text = BP_Sprache.Text(8);
    }
	
	private void Update() {
        // Both UpdatePadMenu and Paint return a negative value when nothing was chosen.
        int sel = SFeld.UpdatePadMenu();
        if (sel >= 0) { MenuePunkt(sel); }
	}
	
	private void OnGUI() {
        if (bmpSplash != null) {
            GUI.DrawTexture(new Rect(0,0,720,540), bmpSplash);
        }
        
		// This is checked on every GUI pass, so a new language is written with Config_Write(0) and
		// the texts are rebuilt before the user confirms.
		if (Optionen.Sprache != SFeld.sfeld[3].m_Wert) {
			Optionen.Sprache = SFeld.sfeld[3].m_Wert;
			Optionen.Config_Write(0);
			bp_Sprache.Sprache_Aendern(Optionen.Sprache);
			Texte_festlegen();
		}
        
		if (Einstellschirm > 0) {
			PaintEinstellSchirm();
		} else {
			PaintWahlSchirm();
		}
	}
	
	private void PaintWahlSchirm() {
		label[0].Paint();
		
        int sel = SFeld.Paint();
        if (sel >= 0) { MenuePunkt(sel); }
	}	
	
	private void PaintEinstellSchirm() {

	}
	
	private void MenuePunkt(int welcher) {
		// Only the confirm index 999 is acted on; other selections are ignored.
		if(welcher == 999) {
			Optionen.vollbild = SFeld.sfeld[1].m_Wert;
			Optionen.Sprache = SFeld.sfeld[3].m_Wert;
			Optionen.qual = SFeld.sfeld[2].m_Wert;
			
			Write_Prefs();
			// A display mode value of 1 passes fullscreen=false, and any other value passes true.
			if (Optionen.vollbild == 1) {
				// If the mode list is missing or Auflnr is out of range, the exception is
				// swallowed and the scene still loads at the current resolution.
				try {
					Screen.SetResolution(myResReso[Optionen.Auflnr].width, myResReso[Optionen.Auflnr].height, false);
				} catch {}
			} else {
				try {
					Screen.SetResolution(myResReso[Optionen.Auflnr].width, myResReso[Optionen.Auflnr].height, true);
				} catch {}
			}
			Hilfsfunktionen.Setze_Quality(Optionen.qual);
			Application.LoadLevel("Menue");
			return;
		}
	}
	
	private void GetStarRes() {
		try {
			Resolution[]resolutions = Screen.resolutions;
			
			int anzahlResos = 0;
			// The first pass counts the modes that are at least 800x600 and the second fills the
			// arrays; for example, 640x480, 800x600 and 1920x1080 give two entries.
			for (int i = 0; i < resolutions.Length; i++) {
				if (resolutions[i].width >= 800 && resolutions[i].height >= 600) {
					anzahlResos++;
				}
			}
			myRes = new string[anzahlResos];
			myResReso = new Resolution[anzahlResos];
			
			int zaehler = 0;
			for (int i = 0; i < resolutions.Length; i++) {
				if (resolutions[i].width >= 800 && resolutions[i].height >= 600) {
					if (zaehler <= anzahlResos) {
						myRes[zaehler] = resolutions[i].width + " x " + resolutions[i].height;
						myResReso[zaehler] = resolutions[i];
						// When several modes share the saved size (for example, at different
						// refresh rates), the last one wins.
						if (resolutions[i].width == prefs_width && resolutions[i].height == prefs_height) {
							Optionen.Auflnr = zaehler;
						}
					}
					zaehler++;
				}
			}
			
			// With no match and no valid stored index, the last filtered mode becomes the choice.
			if (Optionen.Auflnr < 0 && myRes.Length > 0) {
				prefs_width = myResReso[myRes.Length - 1].width;
				prefs_height = myResReso[myRes.Length - 1].height;
				Optionen.Auflnr = myRes.Length - 1;
			}
			
			SFeld.sfeld[0].m_TextAnzahl = myRes.Length;
			SFeld.sfeld[0].m_Typ = 1;
			for (int i = 0; i < SFeld.sfeld[0].m_TextAnzahl; i++) {
				SFeld.sfeld[0].m_Text[i] = BP_Sprache.Text(9)+"\n"+myResReso[i].width + " x " + myResReso[i].height;
			}
			// A stored index beyond the current list falls back to the first mode.
			if (Optionen.Auflnr < myRes.Length) {
				SFeld.sfeld[0].m_Wert = Optionen.Auflnr;
			} else {
				SFeld.sfeld[0].m_Wert = 0;
			}
			
			
			SFeld.sfeld[1].m_TextAnzahl = 2;
			SFeld.sfeld[1].m_Typ = 1;
			SFeld.sfeld[1].m_Wert = Optionen.vollbild;
			SFeld.sfeld[3].m_TextAnzahl = 2;
			SFeld.sfeld[3].m_Typ = 1;
			SFeld.sfeld[3].m_Wert = Optionen.Sprache;
			
			SFeld.sfeld[2].m_TextAnzahl = 5;
			SFeld.sfeld[2].m_Typ = 1;
			SFeld.sfeld[2].m_Wert = Optionen.qual;
			
			Texte_festlegen();
			fertig = true;
		} catch {
			// If building the mode list fails, only the language field is prepared, so the
			// language choice still works.
			SFeld.sfeld[3].m_TextAnzahl = 2;
			Texte_festlegen();
			SFeld.sfeld[3].m_Typ = 1;
			SFeld.sfeld[3].m_Wert = Optionen.Sprache;
			fertig = true;
		}
	}
	
	private void Texte_festlegen() {
		SFeld.sfeld[1].m_Text[0] = BP_Sprache.Text(2);
		SFeld.sfeld[1].m_Text[1] = BP_Sprache.Text(3);
		
		SFeld.sfeld[3].m_Text[0] = BP_Sprache.Text(0);
		SFeld.sfeld[3].m_Text[1] = BP_Sprache.Text(1);
		
		SFeld.sfeld[2].m_Text[0] = BP_Sprache.Text(10);
		SFeld.sfeld[2].m_Text[1] = BP_Sprache.Text(11);
		SFeld.sfeld[2].m_Text[2] = BP_Sprache.Text(12);
		SFeld.sfeld[2].m_Text[3] = BP_Sprache.Text(13);
		SFeld.sfeld[2].m_Text[4] = BP_Sprache.Text(14);
		
		for (int i = 0; i < SFeld.sfeld[0].m_TextAnzahl; i++) {
			SFeld.sfeld[0].m_Text[i] = BP_Sprache.Text(9) + "\n" + myResReso[i].width + " x " + myResReso[i].height;
		}
	}
	private void ReadPPrefs() {
		// GetInt returns 0 for keys that were never saved.
		prefs_width = PlayerPrefs.GetInt("prefs_width");
		prefs_height = PlayerPrefs.GetInt("prefs_height");
	}
	
	private void Write_Prefs() {
		try {
			// The chosen index is copied before lookup; if it is out of range, the catch logs, and
			// the config is still written below.
			Optionen.Auflnr = SFeld.sfeld[0].m_Wert;
			prefs_width = myResReso[Optionen.Auflnr].width;
			prefs_height = myResReso[Optionen.Auflnr].height;
			PlayerPrefs.SetInt("prefs_width", prefs_width);
			PlayerPrefs.SetInt("prefs_height", prefs_height);
		} catch {
			Debug.Log("Auflösung kann nicht geaendert werden");
		}
		Optionen.Config_WriteAll();
	}
}
