/*
 * Switches the Light on this object on at night and off during the day. It checks every 5 seconds,
 * starting 1 second after Start, using the player's hour. The light goes on at hour 6 or earlier,
 * or from 18 on, and off for hours 7 to 17.
 */
using UnityEngine;

public class Scheinwerfer : MonoBehaviour {
    
	public PlayerClass playerClass;
    public bool Lichtan;
    
	void Start () {
        Lichtan = false;
        // The first call is 1 second away, so playerClass is assigned before LichNoetig runs.
        InvokeRepeating("LichNoetig", 1, 5);
		if (GameObject.Find ("PlayerObject") == null) {
			GameObject player = new GameObject ();
			player.name = "PlayerObject";
			playerClass = player.AddComponent ("PlayerClass") as PlayerClass;
			playerClass.initPlayerData (0);
		} else {
			playerClass = GameObject.Find ("PlayerObject").GetComponent ("PlayerClass") as PlayerClass;
		}
	}

	void LichNoetig () {
		if (Lichtan) {
			if(playerClass.getStunden()>6 && playerClass.getStunden()<18) {
				Lichtan = false;
                light.enabled = false;
			}
		} else if (!Lichtan) {
			if(playerClass.getStunden()<=6 || playerClass.getStunden() >= 18) {
                Lichtan = true;
                light.enabled = true;
			}
		} 
	}
}
