/*
 * Holds one mission's conditions: weather, time of day, up to three timed events, reward and
 * penalty. resetBedingungen restores the defaults and empties the event slots, addEvent fills them
 * in order, and initBedingungen then turns their times into absolute game times once.
 */
using UnityEngine;

//bestimmt Ereignisse, Wetterlage etc. bei der Mission


public class MissionsBedingungen : MonoBehaviour {
	
	BuschEnums.Wetterstimmung wetter;
	BuschEnums.Tageszeit zeit;
	
	BuschEnums.Ereignisse[]ereignisse = new BuschEnums.Ereignisse[3];
	float[]ereignissZeiten = new float[3];
	
	
	int eventCounter;
	bool ready;
	
	int belohnung;
	int strafe;
	
	public MissionsBedingungen() {
		
		
	}
	
	public void initMissionsdaten(int neueBelohnung,int neueStrafe) {
		belohnung = neueBelohnung;
		strafe = neueStrafe;
		
	}
	
	public int getBelohnung() {return belohnung;}
	
	
	public int getStrafe() {return strafe;}
	
	
	
	public void resetBedingungen() {
		ready = false;
		
		wetter = BuschEnums.Wetterstimmung.gut;
		zeit = BuschEnums.Tageszeit.mittag;
	
		
	
		for (int i=0;i<3;i++) {
			ereignisse[i] = BuschEnums.Ereignisse.ruhigerflug;
			ereignissZeiten[i] = 0;
		}
		
		
		eventCounter=0;
		
	}
	
	
	public void initBedingungen() {
		
		if (ready) {return;}
		for (int i=0;i<3;i++) {
			// Stored event times are offsets. Adding Time.time makes them absolute: an offset of
			// 10 at Time.time 5 becomes 15. The ready flag stops a second call from adding again
			// until resetBedingungen clears it.
			ereignissZeiten[i] += Time.time;
		}
		
		ready = true;
		
	}
	
	
	
	public void addEvent(BuschEnums.Ereignisse neuesEvent,float eventZeit) {
		// Slots fill in call order from eventCounter, so at most three events fit between resets.
		ereignisse[eventCounter]=neuesEvent;
		ereignissZeiten[eventCounter] = eventZeit;
		eventCounter ++;
	}
	
	
	public void setWetter(BuschEnums.Wetterstimmung neuesWetter) {
		wetter = neuesWetter;
	}
	
	
	public void setTageszeit (BuschEnums.Tageszeit neueZeit) {
		zeit = neueZeit;
	}
	
	public BuschEnums.Wetterstimmung getWetter() {
		return wetter;
	}
	
	
	public BuschEnums.Tageszeit getTageszeit() {
		return zeit;
	}
	
	
	public BuschEnums.Ereignisse checkEvent(float testZeit) {
		
		BuschEnums.Ereignisse eventBack = BuschEnums.Ereignisse.ruhigerflug;
		
		
	
		
		return eventBack;
	}
	
}
