using UnityEngine;
using System.IO;

/// <summary>
/// The player's profile in one of four save slots (0 to 3): money, current mission and the three
/// offers, mission counters, the four planes, the newspaper counters, the game clock and the
/// 20-slot weather forecast. It lives on "PlayerObject" (the menu keeps the four slots on
/// "PlayerObject_0..3"). Each slot is kept in its own file in the working directory, one encoded
/// line per value group, and the file is rewritten whenever a setter changes something.
/// </summary>
public class PlayerClass : MonoBehaviour {

	/// <summary>
	/// Set when the player leaves the hangar; the next mission start skips one weather reroll and
	/// clears it. Not saved.
	/// </summary>
	public bool hangarBesucher = false;

	const int missionsAnzahl = 60;
	const int wetterSlots = 20;

	int profil = -1;
	bool ready = false;
	bool leerdatei = true;

	// Geld und Missionen
	int geld;
	int aktuelleMission;
	int[] missionsPool = new int[3];
	int abgeschlosseneMissionen;
	int gewonneneMissionen;
	int fehlgeschlageneMissionen;
	int crashs;

	// Flugzeuge, Index = Flugzeug-ID 0..3
	int selectedPlane;
	bool[] imBesitz = new bool[4];
	int[] farbe = new int[4];
	int[] motorzustand = new int[4];
	int[] elektrozustand = new int[4];
	int[] ruderzustand = new int[4];
	int[] karossezustand = new int[4];
	int[] motorstufe = new int[4];
	int[] karossestufe = new int[4];
	int[] bremsenstufe = new int[4];

	// Zeitung; die drei Arrays gibt initZeitungswerte per Referenz an die Zeitung weiter, beide
	// arbeiten also auf denselben Werten
	int meldung;
	int hangarRep;
	int hangarUpdate;
	int[] missionErf = new int[4];
	int[] geldVerdient = new int[4];
	int[] fluegeohneCrash = new int[4];
	Zeitung zeitung;

	// Uhrzeit
	int stunden;
	int minuten;
	/// <summary>
	/// Real seconds per game minute; ClockClass sets it (6) once the profile is ready.
	/// </summary>
	float zeitfaktor = 6f;
	bool uhrzeitErzwungen = false;
	int erzwungeneStunden;

	// Wetter, Slot 0 = aktuelles Wetter (BuschEnums.Wetter als int)
	int[] wetter = new int[wetterSlots];
	int[] temperatur = new int[wetterSlots];

	/// <summary>
	/// 0 Nuaj, 1 UniStorm, 2 Skybox; 9 = none chosen yet (as SteuerScript.Wetter_System).
	/// </summary>
	int wetterSystem = 9;
	NuajController nuajController;
	UnistormController unistormController;
	SkyBoxController skyBoxController;

	/// <summary>
	/// Sky index (0 Clear, 1 Glamour, 2 Misty, 3 Valley Mist, 4 Cloudy, 5 High Altitude Clouds,
	/// 6 Summer Clouds, 7 Light Rain, 8 Storm, 9 Stormy) for each BuschEnums.Wetter value.
	/// </summary>
	static readonly int[] himmelIndex = { 0, 6, 1, 5, 4, 3, 2, 7, 9, 8 };

	AchievementClass achievementHandler;

	void Update () {
		// Only the profile in play (named "PlayerObject") hands its values to the newspaper; the
		// menu's slot objects must not overwrite them.
		if (ready && gameObject.name == "PlayerObject") {
			getZeitung ();
		}
	}

	// ---------------- Profil ----------------

	/// <summary>
	/// Loads slot 0..3 from its file, or sets up a new profile when the slot has no file yet.
	/// </summary>
	public void initPlayerData (int neuesProfil) {
		profil = neuesProfil;
		ready = false;
		setzeStandardwerte ();
		leerdatei = !File.Exists (getDateiname ());
		if (!leerdatei) {
			laden ();
		}
		ready = true;
	}

	public bool isReady () {
		return ready;
	}

	/// <summary>
	/// True while the slot has never been saved.
	/// </summary>
	public bool istLeerdatei () {
		return leerdatei;
	}

	/// <summary>
	/// Short line for the profile button: money and finished missions.
	/// </summary>
	public string getProfilInfo () {
		return Hilfsfunktionen.FormatGTZ (geld, 0, false) + " $ (" + abgeschlosseneMissionen + ")";
	}

	/// <summary>
	/// Starts the slot afresh and saves it.
	/// </summary>
	public void resetPlayerData () {
		setzeStandardwerte ();
		hangarBesucher = false;
		uhrzeitErzwungen = false;
		// the newspaper gets the fresh values on the next bind
		zeitung = null;
		speichern ();
	}

	// ---------------- Geld ----------------

	public int getGeld () {
		return geld;
	}

	public bool checkMoney (int betrag) {
		return geld >= betrag;
	}

	/// <summary>
	/// Money earned; it also counts for the newspaper, for the selected plane.
	/// </summary>
	public void addMoney (int betrag) {
		geld += betrag;
		if (getZeitung () != null) {
			zeitung.addMoney (selectedPlane, betrag);
		}
		speichern ();
	}

	/// <summary>
	/// Takes betrag. Returns true when the money was not enough: then all there was is taken and
	/// the balance is 0 (PlaneChanger.crash shows the old balance as paid, "not fully paid").
	/// Returns false when betrag was paid in full.
	/// </summary>
	public bool substractMoney (int betrag) {
		bool nichtVollBezahlt = geld < betrag;
		if (nichtVollBezahlt) {
			geld = 0;
		} else {
			geld -= betrag;
		}
		speichern ();
		return nichtVollBezahlt;
	}

	// ---------------- Missionen ----------------

	public int getAktuelleMission () {
		return aktuelleMission;
	}

	public void setAktuelleMission (int neueMission, bool mitSpeichern) {
		aktuelleMission = neueMission;
		if (mitSpeichern) {
			speichern ();
		}
	}

	/// <summary>
	/// Offer 0..2: a mission number 0..59.
	/// </summary>
	public int getMissionAusPool (int welche) {
		return missionsPool[welche];
	}

	/// <summary>
	/// Counts a finished mission and draws the three offers for the next choice.
	/// </summary>
	public void addAbgeschlosseneMission () {
		abgeschlosseneMissionen++;
		neuerMissionsPool ();
		speichern ();
	}

	public void countGewinn () {
		gewonneneMissionen++;
		if (getZeitung () != null) {
			zeitung.addMissionErf (selectedPlane);
		}
		speichern ();
	}

	public void countFehlschlag () {
		fehlgeschlageneMissionen++;
		speichern ();
	}

	public void countCrash () {
		crashs++;
		if (getZeitung () != null) {
			zeitung.crash (selectedPlane);
		}
		speichern ();
	}

	/// <summary>
	/// Made on first use on this object; initAchievements loads (and rewrites) BuschpilotA.tva.
	/// </summary>
	public AchievementClass getAchievementHandler () {
		if (achievementHandler == null) {
			achievementHandler = (AchievementClass)gameObject.AddComponent ("AchievementClass");
			achievementHandler.initAchievements ();
		}
		return achievementHandler;
	}

	// ---------------- Flugzeuge ----------------

	public int getSelectedPlane () {
		return selectedPlane;
	}

	public void setSelectedPlane (int id) {
		selectedPlane = id;
		speichern ();
	}

	public bool getImBesitz (int id) {
		return imBesitz[id];
	}

	public void setBesitz (int id) {
		imBesitz[id] = true;
		speichern ();
	}

	public int getFarbe (int id) {
		return farbe[id];
	}

	public void setFarbe (int id, int neueFarbe) {
		farbe[id] = neueFarbe;
		speichern ();
	}

	// Zustand in Prozent 0..100

	public int getMotorzustand (int id) {
		return motorzustand[id];
	}

	public void setMotorzustand (int id, int wert) {
		motorzustand[id] = wert;
		speichern ();
	}

	public int getElektrozustand (int id) {
		return elektrozustand[id];
	}

	public void setElektrozustand (int id, int wert) {
		elektrozustand[id] = wert;
		speichern ();
	}

	public int getRuderzustand (int id) {
		return ruderzustand[id];
	}

	public void setRuderzustand (int id, int wert) {
		ruderzustand[id] = wert;
		speichern ();
	}

	public int getKarossezustand (int id) {
		return karossezustand[id];
	}

	public void setKarossezustand (int id, int wert) {
		karossezustand[id] = wert;
		speichern ();
	}

	// Upgradestufen 0..3

	public int getMotorstufe (int id) {
		return motorstufe[id];
	}

	public void setMotorstufe (int id, int stufe) {
		motorstufe[id] = stufe;
		speichern ();
	}

	public int getKarosseStufe (int id) {
		return karossestufe[id];
	}

	public void setKarossenstufe (int id, int stufe) {
		karossestufe[id] = stufe;
		speichern ();
	}

	public int getBremsenstufe (int id) {
		return bremsenstufe[id];
	}

	public void setBremsentufe (int id, int stufe) {
		bremsenstufe[id] = stufe;
		speichern ();
	}

	// ---------------- Zeitung (Wert, Flugzeug) ----------------

	public void setMeldung (int neueMeldung) {
		meldung = neueMeldung;
		speichern ();
	}

	public void setHangarRep (int anzahl) {
		hangarRep = anzahl;
		speichern ();
	}

	public void setHangarUpdate (int anzahl) {
		hangarUpdate = anzahl;
		speichern ();
	}

	public void setMissionErf (int anzahl, int flugzeug) {
		missionErf[flugzeug] = anzahl;
		speichern ();
	}

	public void setFluegeohneCrash (int anzahl, int flugzeug) {
		fluegeohneCrash[flugzeug] = anzahl;
		speichern ();
	}

	public void setGeldVerdient (int betrag, int flugzeug) {
		geldVerdient[flugzeug] = betrag;
		speichern ();
	}

	/// <summary>
	/// Clears the counters of the issue (not the issue number). The arrays are cleared in place,
	/// as the newspaper holds them.
	/// </summary>
	public void resetZeitungswerte () {
		resetZeitungswerteOhneSpeichern ();
		speichern ();
	}

	// ---------------- Uhrzeit ----------------

	public int getStunden () {
		return stunden;
	}

	public int getMinuten () {
		return minuten;
	}

	/// <summary>
	/// The clock's tick (ClockClass); the new hour goes to the sky when it changed.
	/// </summary>
	public void setUhrzeit (int neueStunden, int neueMinuten, bool stundeGewechselt) {
		stunden = neueStunden;
		minuten = neueMinuten;
		zeitAnWettersystem (stundeGewechselt);
		speichern ();
	}

	/// <summary>
	/// Real seconds per game minute.
	/// </summary>
	public void setZeitfaktor (float neuerZeitfaktor) {
		zeitfaktor = neuerZeitfaktor;
		if (nuajController != null) {
			nuajController.setZeitfaktor (zeitfaktor);
		}
		if (unistormController != null) {
			unistormController.setStunden (stunden, minuten, zeitfaktor);
		}
	}

	/// <summary>
	/// A mission's start hour: the time jumps to neueStunden:00 and ClockClass takes it over
	/// through wurdeUhrzeitErzwungen.
	/// </summary>
	public void forceUhrzeit (int neueStunden) {
		stunden = neueStunden;
		minuten = 0;
		erzwungeneStunden = neueStunden;
		uhrzeitErzwungen = true;
		zeitAnWettersystem (true);
		speichern ();
	}

	/// <summary>
	/// True once after forceUhrzeit; reading it clears the flag.
	/// </summary>
	public bool wurdeUhrzeitErzwungen () {
		bool erzwungen = uhrzeitErzwungen;
		uhrzeitErzwungen = false;
		return erzwungen;
	}

	public int getErzwungeneStunden () {
		return erzwungeneStunden;
	}

	public string getUhrzeitString () {
		return Hilfsfunktionen.getUhrzeitFormatiert (stunden, minuten);
	}

	// ---------------- Wetter ----------------

	/// <summary>
	/// Forecast slot 0..19 as the int of BuschEnums.Wetter.
	/// </summary>
	public int getWetter (int slot) {
		return wetter[slot];
	}

	public BuschEnums.Wetter getWetterEnum (int slot) {
		return (BuschEnums.Wetter)wetter[slot];
	}

	public int getTemperatur (int slot) {
		return temperatur[slot];
	}

	/// <summary>
	/// The new forecast from WetterControllerClass; when the current weather (slot 0) changed it
	/// goes to the sky.
	/// </summary>
	public void updateWetter (int[] neuesWetter, int[] neueTemperatur) {
		int altesWetter = wetter[0];
		for (int i = 0; i < wetterSlots; i++) {
			wetter[i] = neuesWetter[i];
			temperatur[i] = neueTemperatur[i];
		}
		if (wetter[0] != altesWetter) {
			wetterAnWettersystem ();
		}
		speichern ();
	}

	/// <summary>
	/// Rebuilds the forecast in the mood 0 gut, 1 normal, 2 schlecht (3 zufall), through the clock's
	/// weather controller, which hands the result back with updateWetter.
	/// </summary>
	public void recalculateWeather (int wetterstimmung) {
		ClockClass uhr = FindObjectOfType (typeof(ClockClass)) as ClockClass;
		uhr.recalculateWeather (wetterstimmung);
	}

	/// <summary>
	/// The sky system chosen by SteuerScript: 0 Nuaj, 1 UniStorm, 2 Skybox. Its controller gets
	/// the time and weather at once if it is already there, else when it calls startWetterSystem.
	/// </summary>
	public void initWetterSystem (int system) {
		wetterSystem = system;
		startWetterSystem ();
	}

	/// <summary>
	/// Called by the sky controllers' Start: finds the chosen system's controller and gives it
	/// the time, the time factor and the current weather.
	/// </summary>
	public void startWetterSystem () {
		nuajController = null;
		unistormController = null;
		skyBoxController = null;
		switch (wetterSystem) {
		case 0:
			nuajController = FindObjectOfType (typeof(NuajController)) as NuajController;
			break;
		case 1:
			unistormController = FindObjectOfType (typeof(UnistormController)) as UnistormController;
			break;
		case 2:
			skyBoxController = FindObjectOfType (typeof(SkyBoxController)) as SkyBoxController;
			break;
		}
		if (nuajController != null) {
			nuajController.setZeitfaktor (zeitfaktor);
		}
		// UniStorm takes the time factor with the time
		zeitAnWettersystem (true);
		wetterAnWettersystem ();
	}

	// ---------------- intern ----------------

	void zeitAnWettersystem (bool mitStunden) {
		if (nuajController != null && mitStunden) {
			nuajController.setStunden (stunden, minuten);
		}
		if (unistormController != null && mitStunden) {
			unistormController.setStunden (stunden, minuten, zeitfaktor);
		}
		if (skyBoxController != null) {
			if (mitStunden) {
				skyBoxController.setStunden (stunden);
			}
			skyBoxController.setMinuten (minuten);
		}
	}

	void wetterAnWettersystem () {
		int himmel = himmelIndex[wetter[0]];
		if (nuajController != null) {
			nuajController.Set_Weather (himmel);
		}
		if (unistormController != null) {
			unistormController.Set_Weather (himmel);
		}
		if (skyBoxController != null) {
			skyBoxController.Set_Weather (himmel);
		}
	}

	/// <summary>
	/// Finds the newspaper of the scene once and hands it the saved values; the arrays go by
	/// reference, so its counters are this profile's.
	/// </summary>
	Zeitung getZeitung () {
		if (zeitung == null) {
			zeitung = FindObjectOfType (typeof(Zeitung)) as Zeitung;
			if (zeitung != null) {
				zeitung.initZeitungswerte (meldung, hangarRep, hangarUpdate, missionErf, geldVerdient, fluegeohneCrash);
			}
		}
		return zeitung;
	}

	/// <summary>
	/// Three different missions, none of them the current one.
	/// </summary>
	void neuerMissionsPool () {
		for (int i = 0; i < 3; i++) {
			int neueMission = Random.Range (0, missionsAnzahl);
			while (neueMission == aktuelleMission || ArrayHelper.zaehleVorkommen (missionsPool, i, neueMission) > 0) {
				neueMission = Random.Range (0, missionsAnzahl);
			}
			missionsPool[i] = neueMission;
		}
	}

	/// <summary>
	/// A new profile: 5000 $, mission 0, plane 0 owned and selected, all planes at 100 % and
	/// stage 0, newspaper at issue 0, 8:00, clear at 25 degrees in every slot. Arrays are filled in
	/// place.
	/// </summary>
	void setzeStandardwerte () {
		geld = 5000;
		aktuelleMission = 0;
		abgeschlosseneMissionen = 0;
		gewonneneMissionen = 0;
		fehlgeschlageneMissionen = 0;
		crashs = 0;
		neuerMissionsPool ();

		selectedPlane = 0;
		for (int i = 0; i < 4; i++) {
			imBesitz[i] = (i == 0);
			farbe[i] = 0;
			motorzustand[i] = 100;
			elektrozustand[i] = 100;
			ruderzustand[i] = 100;
			karossezustand[i] = 100;
			motorstufe[i] = 0;
			karossestufe[i] = 0;
			bremsenstufe[i] = 0;
		}

		meldung = 0;
		resetZeitungswerteOhneSpeichern ();

		stunden = 8;
		minuten = 0;

		for (int i = 0; i < wetterSlots; i++) {
			wetter[i] = (int)BuschEnums.Wetter.clear;
			temperatur[i] = 25;
		}
	}

	void resetZeitungswerteOhneSpeichern () {
		hangarRep = 0;
		hangarUpdate = 0;
		for (int i = 0; i < 4; i++) {
			missionErf[i] = 0;
			geldVerdient[i] = 0;
			fluegeohneCrash[i] = 0;
		}
	}

	string getDateiname () {
		// relative, so it lies in the working directory next to BuschpilotA.tva
		return "Profil" + profil + ".tva";
	}

	/// <summary>
	/// Writes "a_b_c_" per line, each line encoded with Hilfsfunktionen.Verschl. The line order is
	/// the file format; laden reads it back in the same order.
	/// </summary>
	void speichern () {
		int[] besitz = new int[4];
		for (int i = 0; i < 4; i++) {
			besitz[i] = imBesitz[i] ? 1 : 0;
		}

		using (FileStream fileStream = new FileStream (getDateiname (), FileMode.Create)) {
			using (StreamWriter writer = new StreamWriter (fileStream)) {
				writer.WriteLine (zeile (new int[] { geld, aktuelleMission, selectedPlane }));
				writer.WriteLine (zeile (missionsPool));
				writer.WriteLine (zeile (new int[] { abgeschlosseneMissionen, gewonneneMissionen, fehlgeschlageneMissionen, crashs }));
				writer.WriteLine (zeile (besitz));
				writer.WriteLine (zeile (farbe));
				writer.WriteLine (zeile (motorzustand));
				writer.WriteLine (zeile (elektrozustand));
				writer.WriteLine (zeile (ruderzustand));
				writer.WriteLine (zeile (karossezustand));
				writer.WriteLine (zeile (motorstufe));
				writer.WriteLine (zeile (karossestufe));
				writer.WriteLine (zeile (bremsenstufe));
				writer.WriteLine (zeile (new int[] { meldung, hangarRep, hangarUpdate }));
				writer.WriteLine (zeile (missionErf));
				writer.WriteLine (zeile (geldVerdient));
				writer.WriteLine (zeile (fluegeohneCrash));
				writer.WriteLine (zeile (new int[] { stunden, minuten }));
				writer.WriteLine (zeile (wetter));
				writer.WriteLine (zeile (temperatur));
				writer.Close ();
			}
		}
		leerdatei = false;
	}

	void laden () {
		try {
			string[] zeilen = new string[30];
			int zeilenNr = 0;
			using (StreamReader sr = new StreamReader (getDateiname ())) {
				string testZeile = sr.ReadLine ();
				while (testZeile != null) {
					zeilen[zeilenNr] = testZeile.Trim ();
					zeilenNr++;
					testZeile = sr.ReadLine ();
				}
			}

			int[] werte = lesen (zeilen[0], 3);
			geld = werte[0];
			aktuelleMission = werte[1];
			selectedPlane = werte[2];
			uebernehmen (missionsPool, lesen (zeilen[1], 3));
			werte = lesen (zeilen[2], 4);
			abgeschlosseneMissionen = werte[0];
			gewonneneMissionen = werte[1];
			fehlgeschlageneMissionen = werte[2];
			crashs = werte[3];
			werte = lesen (zeilen[3], 4);
			for (int i = 0; i < 4; i++) {
				imBesitz[i] = werte[i] == 1;
			}
			uebernehmen (farbe, lesen (zeilen[4], 4));
			uebernehmen (motorzustand, lesen (zeilen[5], 4));
			uebernehmen (elektrozustand, lesen (zeilen[6], 4));
			uebernehmen (ruderzustand, lesen (zeilen[7], 4));
			uebernehmen (karossezustand, lesen (zeilen[8], 4));
			uebernehmen (motorstufe, lesen (zeilen[9], 4));
			uebernehmen (karossestufe, lesen (zeilen[10], 4));
			uebernehmen (bremsenstufe, lesen (zeilen[11], 4));
			werte = lesen (zeilen[12], 3);
			meldung = werte[0];
			hangarRep = werte[1];
			hangarUpdate = werte[2];
			uebernehmen (missionErf, lesen (zeilen[13], 4));
			uebernehmen (geldVerdient, lesen (zeilen[14], 4));
			uebernehmen (fluegeohneCrash, lesen (zeilen[15], 4));
			werte = lesen (zeilen[16], 2);
			stunden = werte[0];
			minuten = werte[1];
			uebernehmen (wetter, lesen (zeilen[17], wetterSlots));
			uebernehmen (temperatur, lesen (zeilen[18], wetterSlots));
		} catch {
			// as with the achievement file: what was read stays, the rest keeps the defaults
			Deb.Schreiben ("FEHLER IN PROFIL-DATEI " + getDateiname ());
		}
	}

	static string zeile (int[] werte) {
		string str = string.Empty;
		for (int i = 0; i < werte.Length; i++) {
			str = str + werte[i] + "_";
		}
		return Hilfsfunktionen.Verschl (str);
	}

	static int[] lesen (string verschluesselt, int anzahl) {
		return ZerlegerClass.stringInArrayZerlegen ('_', Hilfsfunktionen.Entschl (verschluesselt), anzahl);
	}

	static void uebernehmen (int[] ziel, int[] quelle) {
		for (int i = 0; i < ziel.Length; i++) {
			ziel[i] = quelle[i];
		}
	}
}
