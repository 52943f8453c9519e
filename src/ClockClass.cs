/*
 * Advances an in-game clock by one minute for every updateIntervall seconds (6) of Time.time while
 * the game is not paused, and hands each new time to PlayerClass. Start finds or creates the
 * PlayerObject, and until its data is ready Update keeps retrying tryToGetPlayerData, which copies
 * the stored time and starts the weather. Hour changes and every twentieth minute also drive
 * WetterControllerClass.
 */
using UnityEngine;

public class ClockClass : MonoBehaviour {
	
  	//Zeitspanne zwischen Zeitabfrage
	float updateIntervall = 6f;
	PlayerClass playerClass;

	int minuten;
	int stunden;
	
	float nextTimeUpdate;
	
	bool ready = false;
    public WetterControllerClass wetterController;

	void Start ()
    {
        if (GameObject.Find("PlayerObject") == null)
        {
            GameObject playerObject = new GameObject();
            playerObject.name = "PlayerObject";

            playerClass = (PlayerClass)playerObject.AddComponent("PlayerClass");
            playerClass.initPlayerData(0);
        }
        else
        {
            playerClass = (PlayerClass)GameObject.Find("PlayerObject").GetComponent("PlayerClass");
        }

		tryToGetPlayerData ();
		
	}
	
	void tryToGetPlayerData ()
    {
		if (ready)
        {
			return;
        }
		if (playerClass.isReady ())
        {
			minuten = playerClass.getMinuten();
			stunden = playerClass.getStunden();
            wetterController.initWetter();
            playerClass.setZeitfaktor(updateIntervall);
			ready = true;
		}
	}
	
	public void recalculateWeather (int wetterstimmung) {
        wetterController.recalculateWeather(wetterstimmung);
    }
	
	void Update ()
    {
        if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
        {
            return;
        }
		if (!ready)
        {
			tryToGetPlayerData ();
		} else
        {
            // A forced hour restarts the clock at that hour, minute 0, with a full interval before
            // the next tick.
            if (playerClass.wurdeUhrzeitErzwungen())
            {
                stunden = playerClass.getErzwungeneStunden();
                minuten = 0;
                nextTimeUpdate = Time.time + updateIntervall;
            }
			if (Time.time > nextTimeUpdate)
            {
                nextTimeUpdate = Time.time + updateIntervall;
				minuten++;
				if (minuten >= 60)
                {
					minuten -= 60;
					stunden++;
					if (stunden >= 24)
						stunden -= 24;
					// Hours 0, 3, 6 and so on bring a weather shift. Minutes 0, 20 and 40 call
					// changeWetter below, so on each full hour both can run.
					if (stunden % 3 == 0)
						wetterController.wetterUmschwung (false);
					playerClass.setUhrzeit (stunden, minuten, true);
				} else {
					playerClass.setUhrzeit (stunden, minuten, false);
				}
				if (minuten % 20 == 0)
					wetterController.changeWetter();
			}


		}
	}
}
