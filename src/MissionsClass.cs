/*
 * Stores the data of one mission and hands it out through getters. The reader fills it with
 * initMissionsdaten, initMissionsInfo, initUmgebungsParameter and initTimer. The two string
 * helpers build display text from the language table.
 */
using UnityEngine;

public class MissionsClass : MonoBehaviour {
	
	private int missionsID;
	
	private string missionsName;
	private BuschEnums.Missionsart missionsArt;
	
	private bool mitZwischenpunkten;
	private int zwischenpunktWahl;
	private int zielbahn;
	
	private bool mitZeitlimit;
	private int zeitlimit;
	
	private int startUhrzeit;
	private BuschEnums.Wetterstimmung wetterstimmung;
	
	private int belohnung;
	private int strafe;
	
	private string missionsBeschreibung;
	
	private string erfolgsMeldung;
	
	private string scheiterMeldung;
	
	
	private int laufzielWahl;
	private int flugzeugBeschraenkung = -1;
	
	
	int[] missionsParameter = new int[4];
		
	
	public MissionsClass() {
		
	}
	
	
	
	public void initMissionsdaten( BuschEnums.Missionsart neuerTyp, int neueBelohnung, int neueStrafe, int neueID, int hatZwischenpunkte, int neueZielbahn, int neueLaufzielwahl, int[]neueMissionsParameter) {
		
		missionsArt = neuerTyp;
		missionsID = neueID;
		
	
		zielbahn = neueZielbahn;
		belohnung = neueBelohnung;	
		strafe = neueStrafe;
		laufzielWahl = neueLaufzielwahl;
		
		// -1 means the mission has no waypoints. Any other value is kept as the waypoint choice.
		// In the -1 case zwischenpunktWahl keeps its earlier value, which is 0 on a new instance.
		if (hatZwischenpunkte==-1) {
			mitZwischenpunkten=false;
		}
		
		else {
			mitZwischenpunkten = true;
			zwischenpunktWahl = hatZwischenpunkte;
		}
		
		// Values are copied element by element, so the caller may reuse its array for the next
		// mission. The source needs at least four entries.
		for (int i=0;i<4;i++) {
			missionsParameter[i] = neueMissionsParameter[i];
		}
		
		
	}
	
	
	public void initMissionsInfo(string neuerName,string neueBeschreibung, string erfolgsText, string misserfolgsText) {
		
		missionsName = neuerName;
		missionsBeschreibung = neueBeschreibung;
		erfolgsMeldung = erfolgsText;
		scheiterMeldung = misserfolgsText;
	}
	
	public string getScheiterMeldung() {
		
		return (scheiterMeldung);
		
		
	}
	
	
	public string getErfolgsMeldung() {
		return (erfolgsMeldung);
	}
	
	public void initUmgebungsParameter(int neueStartuhrzeit,BuschEnums.Wetterstimmung neueWetterstimmung) {
		startUhrzeit = neueStartuhrzeit;
		wetterstimmung = neueWetterstimmung;
	}
	
	//GETTER und SETTER:::
	
	public int getZwischenpunktwahl() {
		return zwischenpunktWahl;
	}
	
	public void initTimer(int neuesLimit) {
		
		
		// Only a positive limit turns the timer on. A limit of 0 or below disables it and leaves
		// the old zeitlimit in place.
		if (neuesLimit>0) {
			mitZeitlimit = true;
			zeitlimit = neuesLimit;
		}
		
		else {
			mitZeitlimit = false;
		}
	}
	
	
	
	
	/// <summary>
	/// Valid indices are 0 to 3.
	/// </summary>
	public int getMissionsParameter(int welchen) {
		return missionsParameter[welchen];
		
	}
	
	public int getMissionsID() {
		return (missionsID);
	}
	
	public int getZielbahn() {
		return (zielbahn);
	}
	
	
	public bool istMitZwischenpunkten() {
		return (mitZwischenpunkten);
	}
	
	
	public BuschEnums.Wetterstimmung getWetterstimmung() {
		return (wetterstimmung);
	}
	
	
	public int getUhrzeit() {
		return (startUhrzeit);
	}
	
	
	public int getLaufzielwahl() {
		return laufzielWahl;
	}
	
	public string getMissionsName() {
		return (missionsName);
	}
	
	public string getMissionsBeschreibung() {
		return (missionsBeschreibung);
	}
	
	public int getBelohnung() {return(belohnung);}
	public int getStrafe() {return (strafe);}
	
	public bool hatZeitlimit() {return mitZeitlimit;}
	
	public int getZeitlimit() {return zeitlimit;}
	
	public string getZeitlimitString() {
		
		string rueckgabeString = Hilfsfunktionen.getZeitFormatiert(zeitlimit); 
		// A limit that formats as "0" gets text 64 on its own. Any other limit gets the formatted
		// time followed by text 65.
		if (rueckgabeString=="0") {return BP_Sprache.Text(64);}
		return Hilfsfunktionen.getZeitFormatiert(zeitlimit) + " " +  BP_Sprache.Text(65); }
	
	public BuschEnums.Missionsart getMissionsart() {return missionsArt;}
	
	/// <summary>
	/// Maps the mission type to its language text. waldbrand reuses the text of loeschflug, and a
	/// type without a case yields the fixed string TEST.
	/// </summary>
	public string getMissionsartName() {
		switch (missionsArt) {
		
		case BuschEnums.Missionsart.zielflug:
			return BP_Sprache.Text(580);
		
		case BuschEnums.Missionsart.abwurf:
			return BP_Sprache.Text(581);
			
		case BuschEnums.Missionsart.loeschflug:
			return BP_Sprache.Text(582);
			
		case BuschEnums.Missionsart.brunnen:
			return BP_Sprache.Text(583);
		
		case BuschEnums.Missionsart.winken:
			return BP_Sprache.Text(584);
			
		case BuschEnums.Missionsart.heilung:
			return BP_Sprache.Text(585);		
		
		case BuschEnums.Missionsart.foto:
			return BP_Sprache.Text(586);
		
		case BuschEnums.Missionsart.schuss:
			return BP_Sprache.Text(587);
			
		case BuschEnums.Missionsart.waldbrand:
			return BP_Sprache.Text(582);
			
		default:
			return "TEST";
			
		}
	}
	
}
