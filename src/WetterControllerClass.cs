/*
 * Keeps a 20-entry forecast of BuschEnums.Wetter values and integer temperatures, and mirrors it
 * into a PlayerClass on the object named PlayerObject. initWetter must run before any method that
 * writes the list, because it fetches or creates that PlayerClass and loads the stored forecast
 * from it. recalculateWetterstimmung rebuilds the whole list, while changeWetter drops entry 0 and
 * appends one step after entry 19. Both send the arrays back through updateWetter as ints.
 * wetterUmschwung and setWetterstimmung change wetterStimmung, which steers every newly drawn
 * weather.
 */
using UnityEngine;

public class WetterControllerClass : MonoBehaviour {

	// Variablen
	private PlayerClass playerClass;
	private BuschEnums.Wetterstimmung wetterStimmung = BuschEnums.Wetterstimmung.zufall;
	/// <summary>
	/// Index 0 is the earliest entry; wetterAufruecken shifts entries toward it and appends at 19.
	/// </summary>
	private BuschEnums.Wetter [] wetterArt = new BuschEnums.Wetter[20];
	private int [] temperatur = new int[20];
	
	// Initialierungsnuq 
	public void initWetter () {
		// Vorbereitung
		if (GameObject.Find("PlayerObject") == null){
			// When no PlayerObject exists, one is created and initialised with initPlayerData(0),
			// so later lookups by name find it.
			GameObject PlayerObject = new GameObject();
			PlayerObject.name = "PlayerObject";
			playerClass = PlayerObject.AddComponent<PlayerClass>();
			playerClass.initPlayerData(0);
		} else {
			playerClass = GameObject.Find("PlayerObject").GetComponent<PlayerClass>();
		}
		// Wetter laden
		for (int i=0; i < 20 ; i++) {
			// Stored weather comes back as an int and is cast straight to the enum.
			wetterArt[i] = (BuschEnums.Wetter) playerClass.getWetter(i);
			temperatur[i] = playerClass.getTemperatur(i);
		}
	}
	
	// Wetterstimmung aktualisieren
	public void setWetterstimmung (BuschEnums.Wetterstimmung neueWetterstimmung, bool recalculation) {
		// Values above 3 fall back to zufall and values below 0 to gut; values 0 to 3 pass
		// unchanged.
		if ((int)neueWetterstimmung>3){
			neueWetterstimmung = BuschEnums.Wetterstimmung.zufall;
		}
		if ((int)neueWetterstimmung<0){
			neueWetterstimmung = BuschEnums.Wetterstimmung.gut;
		}
		wetterStimmung = neueWetterstimmung;
		// lege Wetter Liste neu an
		if (recalculation){
			recalculateWetterstimmung ();
		}
	}
	
	// lege Wetter Liste neu an
	public void recalculateWeather (int neueWetterstimmung){
		// Here out-of-range ints are clamped instead, so 7 becomes the Wetterstimmung with value 3
		// and -2 the one with value 0.
		if (neueWetterstimmung>3){
			neueWetterstimmung = 3;
		}
		if (neueWetterstimmung<0){
			neueWetterstimmung = 0;
		}
		wetterStimmung = (BuschEnums.Wetterstimmung) neueWetterstimmung;
		recalculateWetterstimmung ();
	}
	
	// lege Wetter Liste neu an
	public void recalculateWetterstimmung (){
		// erster eintrag
		wetterArt[0] = getInitialWetter ();
		// The first entry is drawn fresh from wetterStimmung, regardless of what the list held
		// before.
		temperatur[0] = getInitialTemperatur (wetterArt[0]);
		// restliche Einträge
		for (int i = 1; i < 20; i++) {
			// Random.Range(0,100) returns 0 to 99, so about 29 percent of steps move the weather
			// one step. The rest repeat the previous weather, but the temperature still drifts.
			if (Random.Range (0,100)>70){
				wetterArt[i] = getFolgeWetter (wetterArt[i-1]);
				temperatur[i] = getFolgeTemperatur (wetterArt[i],wetterArt[i-1],temperatur[i-1]);
			} else {
				wetterArt[i] = wetterArt[i-1];
				temperatur[i] = getFolgeTemperatur (wetterArt[i],wetterArt[i-1],temperatur[i-1]);
			}
		}
		// update
		int [] intWetter = new int[20];
		int [] intTemperatur = new int [20];
		for (int i = 0;i<20;i++) {
			intWetter[i] = (int)wetterArt[i];
			intTemperatur[i] = temperatur[i];
		}		
		playerClass.updateWetter (intWetter, intTemperatur);
	}
	
	// Hilfsfunktionen
	/// berechnet anfängliches Wetter in der Liste
	private BuschEnums.Wetter getInitialWetter (){
		BuschEnums.Wetter neuesWetter = BuschEnums.Wetter.clear;
		switch (wetterStimmung) {
			// von gut bis schlecht in Bereichen wechseln
			case (BuschEnums.Wetterstimmung.zufall): 
				// Integer Random.Range excludes its upper bound, so zufall draws 0 to 9, gut 0 to
				// 3, normal 3 to 6 and schlecht 4 to 9.
				neuesWetter = (BuschEnums.Wetter) Random.Range (0, 10); 
				break;
			case (BuschEnums.Wetterstimmung.gut):
				neuesWetter = (BuschEnums.Wetter) Random.Range (0, 4); 
				break;
			case (BuschEnums.Wetterstimmung.normal):
				neuesWetter = (BuschEnums.Wetter) Random.Range (3, 7);
				// In normal, misty is replaced by lightRain, so a normal list never starts misty.
				if (neuesWetter == BuschEnums.Wetter.misty){neuesWetter = BuschEnums.Wetter.lightRain;}
				break;
			case (BuschEnums.Wetterstimmung.schlecht): 
				neuesWetter = (BuschEnums.Wetter) Random.Range (4, 10); 
				break;
		}
		return neuesWetter;
	}
	
	/// berechnet Folgewetter
	private BuschEnums.Wetter getFolgeWetter (BuschEnums.Wetter vorherWetter){
		int aktuellesWetter = (int) vorherWetter;
		// A random walk inside the mood's band that reflects at the edges, e.g. gut: 3 always goes
		// to 2, 0 always to 1. A weather outside the band, after a mood change or normal's
		// lightRain start, steps back towards it.
		switch (wetterStimmung) {
		case (BuschEnums.Wetterstimmung.zufall): 
			if (aktuellesWetter==9){
				aktuellesWetter --;
			} else {
				if (aktuellesWetter == 0){
					aktuellesWetter ++;
				}else{
					// Random.Range(0,10) above 5 means 6 to 9, so a free step goes up with 40
					// percent chance and down with 60 percent, in every band.
					if (Random.Range (0,10)>5){aktuellesWetter++;}else{aktuellesWetter--;}
				}
			}
			break;
		case (BuschEnums.Wetterstimmung.gut):
			if (aktuellesWetter>=3){
				aktuellesWetter --;
			} else {
				if (aktuellesWetter == 0){
					aktuellesWetter ++;
				}else{
					if (Random.Range (0,10)>5){aktuellesWetter++;}else{aktuellesWetter--;}
				}
			}
			break;
		case (BuschEnums.Wetterstimmung.normal):
			if (aktuellesWetter>=6){
				aktuellesWetter --;
			} else {
				if (aktuellesWetter <= 3){
					aktuellesWetter ++;
				}else{
					if (Random.Range (0,10)>5){aktuellesWetter++;}else{aktuellesWetter--;}
				}
			}
			break;
		case (BuschEnums.Wetterstimmung.schlecht):
			if (aktuellesWetter==9){
				aktuellesWetter --;
			} else {
				if (aktuellesWetter <= 6){
					aktuellesWetter ++;
				}else{
					if (Random.Range (0,10)>5){aktuellesWetter++;}else{aktuellesWetter--;}
				}
			}
			break;
		}
		return (BuschEnums.Wetter)aktuellesWetter; 
	}
	
	/// getFolgeTemperatur
	private int getFolgeTemperatur ( BuschEnums.Wetter neuesWetter, BuschEnums.Wetter altesWetter, int alteTemperatur){
		int neueTemperatur = alteTemperatur;
		int intAltesWetter = (int) altesWetter;
		int intNeuesWetter = (int) neuesWetter;
		// One roll from 0 to 99 picks the change. For the same weather, 67 to 99 adds 0 to 2, 34
		// to 66 subtracts 0 to 2, and the rest keeps the value. When the enum value drops, above
		// 50 adds 1 or 2 and 26 to 50 subtracts 0 or 1. When it rises, the signs are swapped.
		int zufall = Random.Range (0,100);
		// functions for different cases
		if ( intAltesWetter == intNeuesWetter){
			if (zufall>66){neueTemperatur = neueTemperatur + Random.Range (0,3);}
			else if (zufall>33){neueTemperatur = neueTemperatur - Random.Range (0,3);}
			else {neueTemperatur = neueTemperatur;}
		}
		else if (intAltesWetter > intNeuesWetter) {
			// wetter wird schöner
			if (zufall>50){neueTemperatur = neueTemperatur + Random.Range (1,3);}
			else if (zufall>25){neueTemperatur = neueTemperatur - Random.Range (0,2);}
			else {neueTemperatur = neueTemperatur;}	
		}
		else if (intAltesWetter < intNeuesWetter){
			//wetter wird schlechter
			if (zufall>50){neueTemperatur = neueTemperatur - Random.Range (1,3);}
			else if (zufall>25){neueTemperatur = neueTemperatur + Random.Range (0,2);}
			else {neueTemperatur = neueTemperatur;}
		}

		// Clamping to the new weather's range can jump far: 30 degrees under clear followed by
		// cloudy drifts to 28 to 32 and then ends at 22.
		neueTemperatur = checkTemperaturgrenzen (neuesWetter, neueTemperatur);
		return neueTemperatur;
	}

	/// getTemperatur fuerInitialesWetter
	private int getInitialTemperatur (BuschEnums.Wetter aktuellesWetter){
		// Upper bounds are exclusive, so clear starts at 24 to 30; the default of 20 remains only
		// if no case matches.
		int neueTemperatur = 20;
		switch (aktuellesWetter) {
		case (BuschEnums.Wetter.clear): 	 neueTemperatur = Random.Range (24,31); break;
		case (BuschEnums.Wetter.summerClouds) : neueTemperatur = Random.Range (23,29); break;
		case (BuschEnums.Wetter.partlyCloudy):  neueTemperatur = Random.Range (22,28); break;
		case (BuschEnums.Wetter.highAltitudeClouds): neueTemperatur = Random.Range (19,25); break;
		case (BuschEnums.Wetter.cloudy):  neueTemperatur = Random.Range (19,22); break;
		case (BuschEnums.Wetter.valleyMist): neueTemperatur = Random.Range (17,21); break;
		case (BuschEnums.Wetter.misty):  neueTemperatur = Random.Range (16,21); break;
		case (BuschEnums.Wetter.lightRain):  neueTemperatur = Random.Range (15,21); break;
		case (BuschEnums.Wetter.stormy): neueTemperatur = Random.Range (13,19); break;
		case (BuschEnums.Wetter.storm): neueTemperatur = Random.Range (11,17); break;
			
		}
		return neueTemperatur;
	}

	// Temperaturgrewnzen
	private int checkTemperaturgrenzen(BuschEnums.Wetter aktuellesWetter, int aktuelleTemperatur){
		// Each weather has an inclusive range. Lower values are raised to the bottom and higher
		// values cut to the top, so storm at 9 becomes 11 and clear at 33 becomes 31.
		int neueTemperatur = aktuelleTemperatur;
		switch (aktuellesWetter) {
		case (BuschEnums.Wetter.clear): 
			if (neueTemperatur<24){
				neueTemperatur=24;
			}else{ if (neueTemperatur>31){
					neueTemperatur=31;
				}
			}
			break;
		case (BuschEnums.Wetter.summerClouds) :
			if (neueTemperatur<23){
				neueTemperatur=23;
			}else{ if (neueTemperatur>29){
					neueTemperatur=29;
				}
			}
			break;
		case (BuschEnums.Wetter.partlyCloudy): 
			if (neueTemperatur<22){
				neueTemperatur=22;
			}else{ if (neueTemperatur>28){
					neueTemperatur=28;
				}
			}
			break;
		case (BuschEnums.Wetter.highAltitudeClouds): 
			if (neueTemperatur<19){
				neueTemperatur=19;
			}else{ if (neueTemperatur>25){
					neueTemperatur=25;
				}
			}
			break;
		case (BuschEnums.Wetter.cloudy): 
			if (neueTemperatur<19){
				neueTemperatur=19;
			}else{ if (neueTemperatur>22){
					neueTemperatur=22;
				}
			}
			break;
		case (BuschEnums.Wetter.valleyMist):
			if (neueTemperatur<17){
				neueTemperatur=17;
			}else{ if (neueTemperatur>21){
					neueTemperatur=21;
				}
			}
			break;
		case (BuschEnums.Wetter.misty): 
			if (neueTemperatur<16){
				neueTemperatur=16;
			}else{ if (neueTemperatur>21){
					neueTemperatur=21;
				}
			}
			break;
		case (BuschEnums.Wetter.lightRain):  
			if (neueTemperatur<16){
				neueTemperatur=16;
			}else{ if (neueTemperatur>21){
					neueTemperatur=21;
				}
			}
			break;
		case (BuschEnums.Wetter.stormy): 
			if (neueTemperatur<13){
				neueTemperatur=13;
			}else{ if (neueTemperatur>19){
					neueTemperatur=19;
				}
			}
			break;
		case (BuschEnums.Wetter.storm): 
			if (neueTemperatur<11){
				neueTemperatur=11;
			}else{ if (neueTemperatur>17){
					neueTemperatur=17;
				}
			}
			break;
			
		}
		return neueTemperatur;
	}

	
	/// rückt das Wetter eins nach oben
	private void wetterAufruecken (BuschEnums.Wetter neuesWetter, int neueTemperatur){
		// Entries 1 to 19 move down one place, dropping entry 0, before the new step is written at
		// 19.
		for (int i = 0;i<19;i++){
			wetterArt[i] = wetterArt[i+1];
			temperatur[i] = temperatur[i+1];
		}
		wetterArt [19] = neuesWetter;
		temperatur [19] = neueTemperatur;
		int [] intWetter = new int[20];
		int [] intTemperatur = new int [20];
		for (int i = 0;i<20;i++) {
			intWetter[i] = (int)wetterArt[i];
			intTemperatur[i] = temperatur[i];
		}
		// update
		playerClass.updateWetter (intWetter, intTemperatur);

	}
	
	// changeWetter (act set)
	public void changeWetter (){
		// The step is derived from the last entry, so repeated calls extend the forecast in order.
		BuschEnums.Wetter vorherWetter = wetterArt [19];
		// liste weiterdrehen
		BuschEnums.Wetter neuesWetter = getFolgeWetter (wetterArt [19]);
		int neueTemperatur = getFolgeTemperatur (neuesWetter,vorherWetter, temperatur [19]);
		wetterAufruecken (neuesWetter, neueTemperatur);
		// Ende
	}

	// wetterUmschwung
	public void wetterUmschwung (bool recalculation){
		BuschEnums.Wetterstimmung neueWetterstimmung = wetterStimmung;
		// From a roll of 0 to 99, gut turns normal above 70 (29 percent). normal turns gut above
		// 66 and schlecht above 33, otherwise it stays (33, 33 and 34 percent). schlecht turns
		// normal below 70 (70 percent), and zufall never changes.
		int zufall = Random.Range (0,100);
		switch (wetterStimmung){
		case (BuschEnums.Wetterstimmung.zufall): neueWetterstimmung = BuschEnums.Wetterstimmung.zufall; break;
		case (BuschEnums.Wetterstimmung.gut): 
			if (zufall>70){
				neueWetterstimmung = BuschEnums.Wetterstimmung.normal;
			}else{
				neueWetterstimmung = BuschEnums.Wetterstimmung.gut;
			}break;
		case (BuschEnums.Wetterstimmung.normal): 
			if (zufall>66){
				neueWetterstimmung = BuschEnums.Wetterstimmung.gut;
			}else if (zufall>33){
				neueWetterstimmung = BuschEnums.Wetterstimmung.schlecht;
			}else{
				neueWetterstimmung = BuschEnums.Wetterstimmung.normal;
			}break;
		case (BuschEnums.Wetterstimmung.schlecht): 
			if (zufall<70){
				neueWetterstimmung = BuschEnums.Wetterstimmung.normal;
			}else{
				neueWetterstimmung = BuschEnums.Wetterstimmung.schlecht;
			}break;
		}
		// With recalculation false, only wetterStimmung changes; existing entries stay and the new
		// value shapes later steps only.
		setWetterstimmung (neueWetterstimmung, recalculation);
	}

}
