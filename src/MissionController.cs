/*
 * Runs one mission at a time for the player's plane. It loads mission data by number from the
 * MissionsReaderClass. It keeps on this GameObject only the state machine component for the
 * current mission type, and configures it with scene objects found by name. Update then advances
 * that machine each frame, builds the HUD distance, hint and time texts, arms the plane's crash
 * protection after a grace period, and shows tutorial prompts. When the machine reports success or
 * failure, setWaehlStatus settles the reward or penalty once and pauses the game until
 * waehleMission starts the next mission. tryToInit needs initMissionsController to have run first,
 * and initMission and Update need setPlane to have supplied a plane.
 */
using UnityEngine;

/// <summary>
/// Needs MissionsBedingungen, MissionsReaderClass and MissionsGUI on the same GameObject, plus the
/// crash, shooting, animation, action and plane-changer references assigned in the inspector. It
/// adds and destroys its own state machine components at runtime.
/// </summary>
public class MissionController : MonoBehaviour
{

    /// <summary>
    /// True while a new mission has to be chosen. waehleMission clears it and setWaehlStatus sets
    /// it again after paying out. Settlement checks this flag, so it is what limits settlement to
    /// one payout or deduction per mission.
    /// </summary>
    public bool mussWaehlen = true;

    /// <summary>
    /// One reference per mission-type machine. resetMissionsStatemachines nulls all of them, and
    /// the start method for the current type sets its own again. The event forwarders
    /// (istAusgestiegen, istEingestiegen, setPilot, getCurrentState) pick one by mission type and
    /// dereference it without a null check.
    /// </summary>
    LandeStateMachine landemachine;
    LandeLaufStateMachine landeLaufStatemachine;
    AbwurfStateMachine abwurfStatemachine;
    HeilungsStateMachine heilungsStatemachine;
    FotoStateMachine fotoStatemachine;
    WaldbrandStateMachine waldbrandStatemachine;
    /// <summary>
    /// currentPlane and currentFlugzeug are two components of the same aircraft, both set in
    /// setPlane. currentPlane supplies flight readings such as airspeed, RPM and altitude.
    /// currentFlugzeug supplies the plane ID and the crash protection calls.
    /// </summary>
    private Aircraft currentPlane;
    private FlugzeugClass currentFlugzeug;
    private int engineCount;
    /// <summary>
    /// Two fixed slots, filled by setEngines and passed unchanged, together with engineCount, to
    /// whichever machine is set up.
    /// </summary>
    private Engine[] engines = new Engine[2];
    /// <summary>
    /// Set false while the machines are reset and true at the end of a successful initMission.
    /// </summary>
    private bool missionLaeuft;

    /// <summary>
    /// Mission number last passed to waehleMission. initMission looks it up again on every call,
    /// including restarts triggered by setPlane.
    /// </summary>
    private int missionsWahl;
    private MissionsBedingungen missionsBedingungen;
    private MissionsReaderClass missionsReader;
    private MissionsClass currentMission;
    /// <summary>
    /// The three HUD strings are rebuilt on every unpaused frame while a mission runs, and emptied
    /// in the frame the mission ends. Before the first mission they stay empty.
    /// </summary>
    private string distanceText = string.Empty;
    private string hinweisText = string.Empty;
    private string zeitText = string.Empty;
    private string missionsName = string.Empty;
    /// <summary>
    /// Reset to 0 both when a mission is chosen and when one is settled. Otherwise it is only read
    /// and written from outside through getWaehlphase and setWaehlphase.
    /// </summary>
    private int waehlPhase = 0;
    private PilotScript pilot;
    private PlayerClass playerClass;

    /// <summary>
    /// Written only by calculateDistance. It holds whatever position was last tested, and
    /// checkAbstand and the state-5 HUD text read it.
    /// </summary>
    private float flugzeugAbstand;
    /// <summary>
    /// Lets starteErstMission schedule tryToInit. tryToInit sets it false once the first mission
    /// has been chosen.
    /// </summary>
    private bool erstStart = true;
    public CrashMelder crashmelder;
    public ShootingController shootingController;
    public AnimController animController;
    public ActionController actionController;
    public PlaneChanger planeChanger;
    private MissionsGUI missionsGUI;
    /// <summary>
    /// Help message sequence: phase 0 is not started, phases 1 to 3 are showing, and -1 is finished
    /// for this mission. hilfsmeldungsTimer holds an absolute Time.time deadline, not a duration.
    /// </summary>
    private int hilfsmeldungsPhase = 0;
    private bool hilfsmeldungAktiv = false;
    private float hilfsmeldungsTimer;
    /// <summary>
    /// startbahnPunkt is cached on first use and landebahnPunkt comes from setLandepunkt. The two
    /// distances are recomputed from them on every unpaused frame.
    /// </summary>
    private GameObject startbahnPunkt;
    private GameObject landebahnPunkt;
    private float flugzeugStartbahnDistance;
    private float flugzeugLandebahnDistance;
    /// <summary>
    /// Time.time of the last initMission. Every 5-second grace check in Update and
    /// checkStartMeldung is measured against this value.
    /// </summary>
    private float missionsStartZeit;
    /// <summary>
    /// Whether the pilot is currently outside the plane. The flag survives a mission change, so
    /// each start method can tell its new machine right away that the pilot is on foot.
    /// </summary>
    private bool ausgestiegen = false;

    /// <summary>
    /// One-shot flag. The next start method that runs passes it to its machine and clears it.
    /// </summary>
    private bool hangarSchutz = false;

    /// <summary>
    /// Exit message state. aussteigmeldungWahl 0 means nothing is chosen, 1 to 3 select a message,
    /// and -1 means finished. aussteigmeldungAngezeigt limits the sequence to one start per
    /// mission, and the timer is an absolute deadline.
    /// </summary>
    private int aussteigmeldungWahl = 0;
    private bool aussteigmeldungAktiv = false;
    private bool aussteigmeldungAngezeigt = false;
    private float aussteigmeldungsTimer;

    /// <summary>
    /// Puts weapon and camera handling back to a neutral state at every mission start. It clears
    /// the gun and photo animation flags and the gadget, sets action 0, resets the shooting
    /// controller and its target mode, calls setSperrStatus(true), and sets the controller script's
    /// follow flag again.
    /// </summary>
    private void resetShooting()
    {
        animController.gunUse = false;
        animController.photoUse = false;
        animController.gadget = AnimController.gadgetType.nothing;
        actionController.setAction(0);
        shootingController.resetShootingController();
        shootingController.setSperrStatus(true);
        shootingController.resetTargetMode();
        shootingController.ctrlScript.follow = true;
    }

    /// <summary>
    /// Supplies the point that flugzeugLandebahnDistance is measured from. checkRueckflugMeldung
    /// compares that distance against 330 and 600.
    /// </summary>
    public void setLandepunkt(GameObject landepunkt)
    {
        landebahnPunkt = landepunkt;
    }

    /// <summary>
    /// Called from Update on every unpaused frame, before the mission null check, so it runs even
    /// when no mission is loaded. It dereferences currentFlugzeug, so setPlane must have run before
    /// the first unpaused frame.
    /// </summary>
    public void checkRauswurfschutzAbstand()
    {
        if (startbahnPunkt == null)
        {
            // The start point is looked up once and cached. After that, a scene without
            // "startbahn_O" fails only on this first call.
            LandebahnClass startbahn = (LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass");
            startbahnPunkt = startbahn.flugzeugPositionator;
        }

        // The landing-field distance stays at its last value until setLandepunkt has provided a
        // point.
        if (landebahnPunkt != null)
        {
            flugzeugLandebahnDistance = Vector3.Distance(landebahnPunkt.transform.position, currentFlugzeug.gameObject.transform.position);
        }
       
        // This distance drives the >10 check that arms crash protection in Update, and the start
        // prompt bands below 10 and below 300 in checkStartMeldung.
        flugzeugStartbahnDistance = Vector3.Distance(startbahnPunkt.transform.position, currentFlugzeug.gameObject.transform.position);
    }

    /// <summary>
    /// Both branches return true, so ejection is always possible regardless of elapsed time.
    /// </summary>
    public bool checkRauswurfmöglichkeit()
    {
        if (Time.time - missionsStartZeit > 5.0f)
        {
            return true;
        }

        return true;
    }


    /// <summary>
    /// Fetches the three sibling components by type name and finds or creates the PlayerObject. A
    /// newly created player gets initPlayerData(0). It must run before starteErstMission, because
    /// tryToInit reads playerClass and missionsReader.
    /// </summary>
    public void initMissionsController()
    {
        missionsBedingungen = (MissionsBedingungen)this.gameObject.GetComponent("MissionsBedingungen");
        missionsReader = (MissionsReaderClass)this.gameObject.GetComponent("MissionsReaderClass");
        missionsGUI = (MissionsGUI)this.gameObject.GetComponent("MissionsGUI");

        // GameObject.Find only returns active objects, so an inactive PlayerObject also leads to a
        // new one being created here.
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

        // The reader does not have to be ready when this returns. tryToInit polls isReady before
        // the first mission is chosen.
        missionsReader.initReader();

    }

    

    /// <summary>
    /// Starts the mission stored as the player's current one, but only after player data and the
    /// mission reader have finished loading.
    /// </summary>
    public void starteErstMission()
    {
        if (erstStart)
        {
            // The first try runs after 0.1 s and then every 3 s, until both player data and the
            // mission reader report ready. Only the first call acts, because erstStart is then
            // false.
            InvokeRepeating("tryToInit", 0.1f, 3.0f);
        }
    }

    /// <summary>
    /// Polled through InvokeRepeating. Both readiness checks must pass in the same tick. The repeat
    /// is cancelled before waehleMission, and mitSpeichern is false because the number was just
    /// read from the player data.
    /// </summary>
    void tryToInit()
    {
        if (playerClass.isReady())
        {
            if (missionsReader.isReady())
            {
                CancelInvoke("tryToInit");
                erstStart = false;
                waehleMission(playerClass.getAktuelleMission(), false);
            }
        }
        else
        { 

        }
    }

    public MissionsReaderClass getMissionsReader()
    {
        return missionsReader;
    }

    public bool getWaehlStatus()
    {
        return mussWaehlen;
    }

    /// <summary>
    /// Returns false until setPilot has looked up the pilot, which happens only once a mission
    /// exists.
    /// </summary>
    public bool istImHangar()
    {
        if (pilot != null)
        {
            return pilot.istImHangar();
        }
        else
        {
            return false;
        }

    }

    
    /// <summary>
    /// The game is resumed and the choice stored before initMission, so the mission starts
    /// unpaused.
    /// </summary>
    public void waehleMission(int neueMission, bool mitSpeichern)
    {
        // An unknown number still clears mussWaehlen and resumes the game. initMission then finds
        // no data, so currentMission becomes null and Update returns early on each frame after the
        // runway distance update.
        missionsWahl = neueMission;
        mussWaehlen = false;
        waehlPhase = 0;
        GameStateClass.resumeGame();
        // mitSpeichern is passed through unchanged. The first mission passes false and later
        // choices decide for themselves.
        playerClass.setAktuelleMission(neueMission, mitSpeichern);
        initMission();
    }

    public int getMissionAusPool(int welche)
    {
        return playerClass.getMissionAusPool(welche);
    }

    /// <summary>
    /// Settlement runs only while mussWaehlen is false. Setting it true at the end makes repeated
    /// calls from later frames skip the payout. The game is paused on every call, including
    /// repeated ones.
    /// </summary>
    private void setWaehlStatus(bool missionsErfolg)
    {
        if (!mussWaehlen)
        {
            // The crash flag is read before resetCrashmelder below clears it, so the achievement
            // count sees whether this flight crashed.
            bool crash = crashmelder.wurdeCrashRegistriert();

            if (missionsErfolg)
            {
                // Both outcomes count as a completed mission. Only the win or failure counter and
                // the direction of the money change differ. Example: reward 500 with plane ID 3
                // adds 500 + ceil(200.0) = 700.
                playerClass.addAbgeschlosseneMission();
                playerClass.countGewinn();
                // Reward and penalty both scale with the same plane-dependent bonus, so a larger
                // plane both earns and loses more.
                playerClass.addMoney(currentMission.getBelohnung() + calculateBonus(currentMission.getBelohnung()));
                
            }
            else
            {
                playerClass.addAbgeschlosseneMission();
                playerClass.countFehlschlag();
                // Example: a penalty of 100 with plane ID 2 subtracts 100 + ceil(20.0) = 120, the
                // same amount that getStrafe shows beforehand.
                playerClass.substractMoney(currentMission.getStrafe() + calculateBonus(currentMission.getStrafe()));
            }

            // The achievement handler gets the plane ID, the mission type, the outcome and the
            // crash flag read above, all for the mission that just ended.
            playerClass.getAchievementHandler().countMissionsEnde(currentFlugzeug.getID(), currentMission.getMissionsart(), missionsErfolg, crash);

            // Both crash reporters are cleared after settlement, so a crash during this flight is
            // not carried into the next mission's count. initMission clears them again as well.
            crashmelder.resetCrashmelder();
            crashmelder.resetVogelCrashmelder();

            waehlPhase = 0;
            mussWaehlen = true;
        }
        GameStateClass.pauseGame();
    }
      

    public int getWaehlphase()
    {
        return waehlPhase;
    }

    public void setWaehlphase(int neueWaehlphase)
    {
        waehlPhase = neueWaehlphase;
    }

    public FlugzeugClass getCurrentFlugzeug()
    {
        return currentFlugzeug;
    }

    public bool checkFlugunfaehigkeit()
    {

        // With no plane set yet this reports false, so callers see the plane as able to fly.
        // Otherwise the check is delegated to the plane.
        if (currentFlugzeug == null)
        {
            return false;
        }

        return currentFlugzeug.checkFlugunfaehigkeit();
    }

    /// <summary>
    /// Only pitch and roll beyond ±5 degrees are zeroed, and heading is kept. eulerAngles returns
    /// 0..360, so a small negative tilt such as -3 degrees reads as 357 and is also zeroed.
    /// </summary>
    public bool fliegerAufrichten()
    {
        Vector3 rot = currentPlane.transform.rotation.eulerAngles;
        
        if (Mathf.Abs(rot.x) > 5.0f)
        {
            rot.x = 0.0f;
        }

        if (Mathf.Abs(rot.z) > 5.0f)
        {
            rot.z = 0.0f;
        }

        // Quaternion.Euler rebuilds the rotation from the possibly zeroed angles, so the heading
        // in y carries over unchanged. The method returns true on every call.
        currentPlane.transform.rotation = Quaternion.Euler(rot);

        return true;
    }




    /// <summary>
    /// Changing the plane during a running mission restarts that mission with the new plane.
    /// </summary>
    public void setPlane(Aircraft playerAircraft)
    {
        currentPlane = playerAircraft;
        // The FlugzeugClass taken from this aircraft supplies the ID that calculateBonus,
        // checkBodenkontakt, the achievement count and the third help phase depend on.
        currentFlugzeug = (FlugzeugClass)playerAircraft.GetComponent("FlugzeugClass");

        if (currentMission != null)
        {
            // initMission looks up missionsWahl again, so the same mission restarts. The weather
            // is rerolled unless the player's hangar flag is set, and the machine is set up with
            // the new plane and its engines.
            initMission();
        }
    }

    /// <summary>
    /// engines always has two slots; a single-engine plane leaves slot 1 empty, since
    /// istEingestiegen starts the second engine whenever slot 1 is non-null.
    /// </summary>
    public void setEngines(Engine[] planeEngines, int newEnginecount)
    {
        // planeEngines must hold at least as many entries as newEnginecount says. Index 1 is read
        // only when the count is above 1.
        engines[0] = planeEngines[0];
        engineCount = newEnginecount;
        engines[1] = engineCount > 1 ? planeEngines[1] : null;
    }

    /// <summary>
    /// The order matters. The old machines are cleared before the new mission starts, and crash
    /// flags are reset so that a crash from the previous flight does not count against this
    /// mission. The start time is stamped here, so the 5-second grace period in Update is measured
    /// from this call.
    /// </summary>
    void initMission()
    {
        crashmelder.resetCrashmelder();
        crashmelder.resetVogelCrashmelder();
        // Resetting the shooting state first means a gun or camera left active from the last
        // mission is cleared even if the new mission data is missing.
        resetShooting();
        // Help and exit message sequences start fresh for each mission, including restarts caused
        // by a plane change.
        hilfsmeldungsPhase = 0;
        hilfsmeldungAktiv = false;

        aussteigmeldungWahl = 0;
        aussteigmeldungAktiv = false;
        aussteigmeldungAngezeigt = false;

        // The data object is fetched again on every call. Restarts therefore pick up the mission's
        // current reward, penalty and parameters from the reader.
        currentMission = missionsReader.getMissionsData(missionsWahl);

        if (currentMission != null)
        {
            resetMissionsStatemachines(currentMission.getMissionsart());
        }
        else
        {
            // Without data for that number no mission is set up; Update then waits for one.
            return;
        }
        // The crash protection is withdrawn at every mission start. Update sets it again only
        // after 5 seconds and once the plane is more than 10 units from the runway start point.
        currentFlugzeug.absturzSchutzEntziehen();
        // The distance from the previous flight is zeroed here. Until the next Update recomputes
        // it, the >10 arming check and the start prompt bands see 0.
        flugzeugStartbahnDistance = 0;
        // The time stamp is taken before the time of day and weather are applied. Those calls do
        // not change Time.time, so all grace periods start from here.
        missionsStartZeit = Time.time;


        // A time of day of -1 means the current player time is kept.
        if (currentMission.getUhrzeit() != -1)
        {
            playerClass.forceUhrzeit(currentMission.getUhrzeit());
        }
        else 
        {

        }

        // A hangar visit skips the weather reroll and landing gear. The flag is consumed once, so
        // the next mission rerolls.
        if (!playerClass.hangarBesucher)
        {
            int newWeather = 0;
            // Random.Range(0, 100) gives 0..99. Values 86..99 (14%) give weather 2, values 51..85
            // (35%) give 1, and values 0..50 (51%) give 0.
            int ranWeather = Random.Range(0, 100);
            if (ranWeather > 85)
            {
                newWeather = (int)BuschEnums.Wetterstimmung.schlecht;
            }
            else if (ranWeather > 50)
            {
                newWeather = (int)BuschEnums.Wetterstimmung.normal;
            }
            else
            {
                newWeather = (int)BuschEnums.Wetterstimmung.gut;
            }
            // The rolled weather goes to the player data. The per-mission conditions set by the
            // start methods below are a separate setting.
            playerClass.recalculateWeather(newWeather);

            // The landing gear is extended only on the path that also rerolls the weather.
            currentFlugzeug.raederAusklappen();
        }
        else
        {
            playerClass.hangarBesucher = false;
        }



        /* switch enum missionsart für verschiedene Missionstypen!!! */
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                startLandeMission();
                break;
            case BuschEnums.Missionsart.abwurf:
                startAbwurfMission();
                break;
            case BuschEnums.Missionsart.waldbrand:
                startWaldbrandMission();
                break;
            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                startLandeLaufMission();
                break;
            case BuschEnums.Missionsart.foto:
            case BuschEnums.Missionsart.schuss:
                startFotoMission();
                break;
            case BuschEnums.Missionsart.heilung:
                startHeilungsMission();
                break;
        }
        // Set last, after a state machine exists for the current mission type.
        // resetMissionsStatemachines clears it at the start.
        missionLaeuft = true;
    }

    public bool getAusstiegStatus()
    {
        return ausgestiegen;
    }

    /// <summary>
    /// Records that the pilot left the plane and tells only the machine of the current type. With
    /// no mission loaded the flag stays unchanged, so an exit made then is not passed to a later
    /// mission.
    /// </summary>
    public void istAusgestiegen()
    {
        if (currentMission == null)
        {
            return;
        }
        ausgestiegen = true;
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                landemachine.istAusgestiegen();
                break;
            case BuschEnums.Missionsart.abwurf:
                abwurfStatemachine.istAusgestiegen();
                break;
            case BuschEnums.Missionsart.heilung:
                heilungsStatemachine.istAusgestiegen();
                break;
            case BuschEnums.Missionsart.waldbrand:
                waldbrandStatemachine.istAusgestiegen();
                break;
            case BuschEnums.Missionsart.foto:
            case BuschEnums.Missionsart.schuss:
                fotoStatemachine.istAusgestiegen();
                break;
            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                landeLaufStatemachine.istAusgestiegen();
                break;
      }

    }

    /// <summary>
    /// Measures from the given position to the plane and stores the result. The result only changes
    /// when a caller runs this again, and Update does not call it.
    /// </summary>
    public void calculateDistance(Vector3 pruefPosition)
    {
        flugzeugAbstand = Vector3.Distance(pruefPosition, currentPlane.gameObject.transform.position);
    }

    /// <summary>
    /// The test is inclusive: a stored distance exactly equal to maximalAbstand counts as within
    /// range. With the 8.0 used by the prompt code, a stored 8.0 selects message 3 rather than 4.
    /// </summary>
    public bool checkAbstand(float maximalAbstand)
    {
        if (flugzeugAbstand <= maximalAbstand)
        {
            return true;
        }

        return false;
    }




    /// <summary>
    /// Re-entering the plane restarts any engine that is off before the active state machine is
    /// notified.
    /// </summary>
    public void istEingestiegen()
    {
        // Same early return as istAusgestiegen. Without a mission, entering changes neither the
        // flag nor the engines.
        if (currentMission == null)
        {
            return;
        }

        ausgestiegen = false;

        // Slot 0 is not null-checked, so setEngines must have run before a pilot can enter during
        // a mission.
        if (engines[0].CurrentEngineState == Engine.EngineState.Off)
        {
            engines[0].CurrentEngineState = Engine.EngineState.Running;
        }

        if (engines[1] != null)
        {
            if (engines[1].CurrentEngineState == Engine.EngineState.Off)
            {
                engines[1].CurrentEngineState = Engine.EngineState.Running;
            }
        }

        // The engines are restarted before this notification, so the active machine already sees
        // running engines when it handles the entry.
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                landemachine.istEingestiegen();
                break;
            case BuschEnums.Missionsart.abwurf:
                abwurfStatemachine.istEingestiegen();
                break;
            case BuschEnums.Missionsart.heilung:
                heilungsStatemachine.istEingestiegen();
                break;
            case BuschEnums.Missionsart.waldbrand:
                waldbrandStatemachine.istEingestiegen();
                break;
            case BuschEnums.Missionsart.foto:
            case BuschEnums.Missionsart.schuss:
                fotoStatemachine.istEingestiegen();
                break;
            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                landeLaufStatemachine.istEingestiegen();
                break;
        }
    }

    /// <summary>
    /// Whichever start method runs next passes this flag to its machine and clears it.
    /// resetHangarSchutz withdraws it if no mission has been set up since.
    /// </summary>
    public void setHangarSchutz()
    {
        hangarSchutz = true;
    }

    public void resetHangarSchutz()
    {
        hangarSchutz = false;
    }

    /// <summary>
    /// These getters return the strings that Update builds. They are empty between missions and
    /// from the frame a mission ends.
    /// </summary>
    public string getDistanceText()
    {
        return distanceText;
    }

    public string getHinweisText()
    {
        return hinweisText;
    }

    public string getZeitText()
    {
        return zeitText;
    }

    public string getMissionsName()
    {
        return missionsName;
    }

    /// <summary>
    /// Gives the same sum that setWaehlStatus pays on success, as long as the plane does not change
    /// before the end. It needs a loaded mission. Example: 500 with ID 3 gives 700.
    /// </summary>
    public int getLohn()
    {
        return currentMission.getBelohnung() + calculateBonus(currentMission.getBelohnung());
    }

    /// <summary>
    /// Mirrors the deduction on failure. Example: a penalty of 100 with plane ID 1 gives 100 +
    /// ceil(10.0) = 110. It needs a loaded mission.
    /// </summary>
    public int getStrafe()
    {
        return currentMission.getStrafe() + calculateBonus(currentMission.getStrafe());
    }

    public int calculateBonus(int grundbetrag)
    {
        // The multiplier by plane ID is 0 for ID 0, 0.1 for ID 1, 0.2 for ID 2 and 0.4 for ID 3,
        // so the bonus grows with the plane ID.
        float multiplikator = 0.0f;
        switch (currentFlugzeug.getID())
        {
            case 0:
                multiplikator = 0.0f;
                break;
            case 1:
                multiplikator = 0.1f;
                break;
            case 2:
                multiplikator = 0.2f;
                break;
            case 3:
                multiplikator = 0.4f;
                break;
        }

        // The bonus is rounded up, so any nonzero multiplier on a positive amount yields at least
        // 1. For example, 250 with ID 3 gives ceil(100.0) = 100, and 7 with ID 1 gives ceil(0.7) =
        // 1. Plane IDs outside 0..3 keep the multiplier at 0.
        int bonus = Mathf.CeilToInt(grundbetrag * multiplikator);
        // A negative amount rounds toward zero here. For example, -7 with ID 1 gives ceil(-0.7) =
        // 0.
        return bonus;


    }

    /********************************************
     * Missionsauswahl
     */

    public void startLandeMission()
    {
        // Sets up the zielflug machine. It creates the component if the reset left none, connects
        // the start runway, target runway, target objects, plane, engines and conditions,
        // registers the helpers, and only then calls initStateMachine with the time limit and
        // failure message.
        if (this.gameObject.GetComponent("LandeStateMachine") == null)
        {
            this.gameObject.AddComponent("LandeStateMachine");
        }

        // The component is fetched after the possible AddComponent, so this works both for a new
        // component and for one kept from a previous zielflug mission.
        landemachine = (LandeStateMachine)this.gameObject.GetComponent("LandeStateMachine");

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        landemachine.setStartObject(GameObject.Find("startbahn_O"));
        // startbahn_O is looked up twice: once as the start object and once for its
        // LandebahnClass. Both lookups need it to exist in the scene.
        landemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        // Target runway codes: 1 and 2 are the Landebahn objects, and 3..16 map to Buschbahn_1..14
        // (code minus 2). Any other code logs and pauses the editor, and leaves the landing field
        // unset.
        switch (currentMission.getZielbahn())
        {
            case 1:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 2:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 3:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 4:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 5:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 6:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 7:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 8:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 9:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 10:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 11:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 12:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 13:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 14:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 15:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 16:
                landemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        // The target value is 300 for all six mission types. The walk target value is 20 here and
        // in the abwurf and waldbrand setups, 3 for landing-walk and healing, and 2 for photo.
        landemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        landemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
		landemachine.setLaufzielObject(GameObject.Find("Laufziel"), 20);
        landemachine.setPlane(currentPlane);
        landemachine.setEngines(engines, engineCount);
        // Waypoints and conditions are cleared before they are filled below, so entries from a
        // kept component's last mission do not mix into this one.
        landemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();

        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(currentMission.getWetterstimmung());
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        landemachine.setMissionsBedingungen(missionsBedingungen);
        landemachine.setCrashmelder(crashmelder);

        // Helpers Landehelfer_0..8 are always registered, with radius 200. Missions without
        // waypoints then deactivate them instead of skipping registration.
        for (int i = 0; i < 9; i++)
        {
            // A Landehelfer_i missing from the scene passes null to addZwischenziel. The index i
            // is passed as well, so slots 0 to 8 match the object names.
            landemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }
        if (!currentMission.istMitZwischenpunkten())
        {
            landemachine.zwischenZieleDeaktivieren();
        }
        // The hangar protection is handed to the next mission once and then cleared.
        if (hangarSchutz)
        {
            landemachine.setHangarschutz();
            hangarSchutz = false;
        }
        // In every start method the countdown mode and the hangar protection are set before
        // initStateMachine is called.
        landemachine.setCountdown(currentMission.hatZeitlimit());

        landemachine.initStateMachine(currentMission.getZeitlimit(), currentMission.getScheiterMeldung());
        // If the pilot was already outside at setup, the new machine is told so right away, so it
        // starts in the on-foot situation.
        if (ausgestiegen)
        {
            landemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// Sets up the shared machine for brunnen and winken. The wiring is the same as zielflug, but
    /// it forces normal weather, uses walk value 3, chooses an interaction target from mission
    /// parameter 0, and initialises with the time limit only, without a failure message.
    /// </summary>
    public void startLandeLaufMission()
    {
        if (this.gameObject.GetComponent("LandeLaufStateMachine") == null)
        {
            this.gameObject.AddComponent("LandeLaufStateMachine");
        }

        landeLaufStatemachine = (LandeLaufStateMachine)this.gameObject.GetComponent("LandeLaufStateMachine");

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        landeLaufStatemachine.setStartObject(GameObject.Find("startbahn_O"));
        landeLaufStatemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        // Same runway code table as the other start methods: 1 and 2 are Landebahn_1 and
        // Landebahn_2, and 3 to 16 are Buschbahn_1 to Buschbahn_14.
        switch (currentMission.getZielbahn())
        {
            case 1:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 2:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 3:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 4:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 5:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 6:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 7:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 8:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 9:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 10:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 11:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 12:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 13:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 14:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 15:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 16:
                landeLaufStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        landeLaufStatemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        landeLaufStatemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
        landeLaufStatemachine.setLaufzielObject(GameObject.Find("Laufziel"), 3);
        landeLaufStatemachine.setPlane(currentPlane);
        landeLaufStatemachine.setEngines(engines, engineCount);
        landeLaufStatemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();

        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(BuschEnums.Wetterstimmung.normal);
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        landeLaufStatemachine.setMissionsBedingungen(missionsBedingungen);
        landeLaufStatemachine.setCrashmelder(crashmelder);

        for (int i = 0; i < 9; i++)
        {
            landeLaufStatemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }

        // Unlisted parameter values leave the previous interaction target in place.
        switch (currentMission.getMissionsParameter(0))
        {
            // Codes 0 to 26 here form one contiguous list. The same numbers in a healing mission's
            // parameter 1 select from a different list.
            case 0:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.forscher);
                break;
            case 1:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.mechaniker);
                break;
            case 2:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.touristen);
                break;
            case 3:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.wildhueter);
                break;
            case 4:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.eingeborene);
                break;
            case 5:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.Jaeger);
                break;
            case 6:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.krieger);
                break;
            case 7:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.schamane);
                break;
            case 8:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.hueter1);
                break;
            case 9:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.hueter2);
                break;
            case 10:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.hueterin);
                break;
            case 11:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.tourist1);
                break;
            case 12:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.tourist2);
                break;
            case 13:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.statue);
                break;
            case 14:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.zelt);
                break;
            case 15:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.jeep);
                break;
            case 16:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.mechanikerAllein);
                break;

            case 17:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.koffer);
                break;
            case 18:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.koffer2);
                break;
            case 19:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.laptopkoffer);
                break;
            case 20:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.brieftasche);
                break;
            case 21:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.kiste);
                break;
            case 22:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.gefahrgut);
                break;
            case 23:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.helikopter);
                break;
            case 24:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.diamanten);
                break;
            case 25:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.jet);
                break;
            case 26:
                landeLaufStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.wildererwaffen);
                break;
        }

        // The waypoints are deactivated only after the interaction target is chosen. Both are done
        // before initStateMachine.
        if (!currentMission.istMitZwischenpunkten()) 
        {
            landeLaufStatemachine.zwischenZieleDeaktivieren();
        }
        if (hangarSchutz)
        {
            landeLaufStatemachine.setHangarschutz();
            hangarSchutz = false;
        }

        landeLaufStatemachine.setCountdown(currentMission.hatZeitlimit());
        // Unlike the zielflug and abwurf machines, this one is initialised with the time limit
        // alone.
        landeLaufStatemachine.initStateMachine(currentMission.getZeitlimit());
        if (ausgestiegen)
        {
            landeLaufStatemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// Sets up the abwurf machine with the shared runway wiring, normal weather and walk value 20.
    /// It sets the drop-zone counter from parameter 0 before initialising with the time limit, the
    /// failure message and the repeat flag.
    /// </summary>
    public void startAbwurfMission()
    {
        if (this.gameObject.GetComponent("AbwurfStateMachine") == null)
        {
            this.gameObject.AddComponent("AbwurfStateMachine");
        }

        abwurfStatemachine = (AbwurfStateMachine)this.gameObject.GetComponent("AbwurfStateMachine");

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        abwurfStatemachine.setStartObject(GameObject.Find("startbahn_O"));
        abwurfStatemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        switch (currentMission.getZielbahn())
        {
            case 1:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 2:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 3:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 4:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 5:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 6:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 7:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 8:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 9:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 10:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 11:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 12:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 13:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 14:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 15:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 16:
                abwurfStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        abwurfStatemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        abwurfStatemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
		abwurfStatemachine.setLaufzielObject(GameObject.Find("Laufziel"), 20);
        abwurfStatemachine.setPlane(currentPlane);
        abwurfStatemachine.setEngines(engines, engineCount);
        abwurfStatemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();

        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(BuschEnums.Wetterstimmung.normal);
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        abwurfStatemachine.setMissionsBedingungen(missionsBedingungen);
        abwurfStatemachine.setCrashmelder(crashmelder);

        for (int i = 0; i < 9; i++)
        {
            abwurfStatemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }

        if (!currentMission.istMitZwischenpunkten())
        {
            abwurfStatemachine.zwischenZieleDeaktivieren();
        }

        // A negative first parameter means "no repetition": the sign is stripped and wiederholung
        // is cleared. For example, -3 gives three drop zones with wiederholung false, and 3 gives
        // three with wiederholung true.
        int abwurfzonenAnzahl = currentMission.getMissionsParameter(0);
        bool wiederholung = true; 
        if (abwurfzonenAnzahl < 0)
        {
            abwurfzonenAnzahl *= -1;
            wiederholung = false;
        }

        // A parameter of 0 gives zero zones, and wiederholung stays true because only negative
        // values clear it.
        abwurfStatemachine.setAbwurfzonenCounter(abwurfzonenAnzahl);
        abwurfStatemachine.setCountdown(currentMission.hatZeitlimit());
        if (hangarSchutz)
        {
            abwurfStatemachine.setHangarschutz();
            hangarSchutz = false;
        }
        abwurfStatemachine.initStateMachine(currentMission.getZeitlimit(), currentMission.getScheiterMeldung(), wiederholung);
        if (ausgestiegen)
        {
            abwurfStatemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// Sets up the waldbrand machine like abwurf but takes the zone counter and repeat flag from
    /// parameter 1. It passes parameters 0, 2 and 3 and the constant 100 into initStateMachine,
    /// without a failure message.
    /// </summary>
    public void startWaldbrandMission()
    {
        if (this.gameObject.GetComponent("WaldbrandStateMachine") == null)
        {
            this.gameObject.AddComponent("WaldbrandStateMachine");
        }

        waldbrandStatemachine = (WaldbrandStateMachine)this.gameObject.GetComponent("WaldbrandStateMachine");

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        waldbrandStatemachine.setStartObject(GameObject.Find("startbahn_O"));
        waldbrandStatemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        switch (currentMission.getZielbahn())
        {
            case 1:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 2:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 3:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 4:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 5:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 6:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 7:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 8:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 9:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 10:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 11:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 12:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 13:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 14:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 15:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 16:
                waldbrandStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        waldbrandStatemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        waldbrandStatemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
		waldbrandStatemachine.setLaufzielObject(GameObject.Find("Laufziel"), 20);
        waldbrandStatemachine.setPlane(currentPlane);
        waldbrandStatemachine.setEngines(engines, engineCount);
        waldbrandStatemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();

        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(BuschEnums.Wetterstimmung.normal);
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        waldbrandStatemachine.setMissionsBedingungen(missionsBedingungen);
        waldbrandStatemachine.setCrashmelder(crashmelder);

        for (int i = 0; i < 9; i++)
        {
            waldbrandStatemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }

        if (!currentMission.istMitZwischenpunkten())
        {
            waldbrandStatemachine.zwischenZieleDeaktivieren();
        }

        // Same sign convention as the drop mission, but read from parameter 1 instead of 0.
        // Parameter 0 is passed on separately to initStateMachine.
        int abwurfzonenAnzahl = currentMission.getMissionsParameter(1);
        bool wiederholung = true;
        if (abwurfzonenAnzahl < 0)
        {
            abwurfzonenAnzahl *= -1;
            wiederholung = false;
        }

        // Example: a parameter 1 of -4 sets the counter to 4 and later passes wiederholung false
        // to initStateMachine.
        waldbrandStatemachine.setAbwurfzonenCounter(abwurfzonenAnzahl);
        waldbrandStatemachine.setCountdown(currentMission.hatZeitlimit());

        if (hangarSchutz)
        {
            waldbrandStatemachine.setHangarschutz();
            hangarSchutz = false;
        }

        // Waldbrand reads four mission parameters: 0 and 2 and 3 go straight into the state
        // machine, and 1 is the zone counter with its sign as the repeat flag. The constant 100 is
        // passed as is.
        waldbrandStatemachine.initStateMachine(currentMission.getZeitlimit(), currentMission.getMissionsParameter(0), 100, currentMission.getMissionsParameter(2), currentMission.getMissionsParameter(3), wiederholung);
        if (ausgestiegen)
        {
            waldbrandStatemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// Serves both foto and schuss missions. The component is kept when the type switches between
    /// these two, so the foto flag is written again on every setup. It never uses the mission's
    /// Laufzielwahl.
    /// </summary>
    public void startFotoMission()
    {
        if (this.gameObject.GetComponent("FotoStateMachine") == null)
        {
            this.gameObject.AddComponent("FotoStateMachine");
        }

        fotoStatemachine = (FotoStateMachine)this.gameObject.GetComponent("FotoStateMachine");

        // Mission types other than foto and schuss do not reach this method, so the flag is set on
        // every call.
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.foto:
                fotoStatemachine.foto = true;
                break;
            case BuschEnums.Missionsart.schuss:
                fotoStatemachine.foto = false;
                break;
        }

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        fotoStatemachine.setStartObject(GameObject.Find("startbahn_O"));
        fotoStatemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        switch (currentMission.getZielbahn())
        {
            case 1:
                // Photo missions always pass 2 instead of the mission's walk-target choice.
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 2:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 3:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 4:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 5:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 6:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 7:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 8:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 9:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 10:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 11:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 12:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 13:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 14:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 15:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            case 16:
                fotoStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), 2, currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        // Walk value 2 is the smallest of the six setups. The target value 300 is shared with all
        // of them.
        fotoStatemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        fotoStatemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
        fotoStatemachine.setLaufzielObject(GameObject.Find("Laufziel"), 2);
        fotoStatemachine.setPlane(currentPlane);
        fotoStatemachine.setEngines(engines, engineCount);
        fotoStatemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();


        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(BuschEnums.Wetterstimmung.normal);
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        fotoStatemachine.setMissionsBedingungen(missionsBedingungen);
        fotoStatemachine.setCrashmelder(crashmelder);

        for (int i = 0; i < 9; i++)
        {
            fotoStatemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }

        if (!currentMission.istMitZwischenpunkten())
        {
            fotoStatemachine.zwischenZieleDeaktivieren();
        }
        fotoStatemachine.setCountdown(currentMission.hatZeitlimit());

        if (hangarSchutz)
        {
            fotoStatemachine.setHangarschutz();
            hangarSchutz = false;
        }

        // Parameters 0 and 1 go straight into the machine after the time limit. No failure message
        // is passed.
        fotoStatemachine.initStateMachine(currentMission.getZeitlimit(), currentMission.getMissionsParameter(0), currentMission.getMissionsParameter(1));               
        if (ausgestiegen)
        {
            fotoStatemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// Sets up the healing machine. The interaction target comes from parameter 1, and
    /// initStateMachine gets the time limit with parameters 0 and 3. Unlike the other setups, the
    /// target is chosen before the plane and engines are passed on.
    /// </summary>
    public void startHeilungsMission()
    {
        if (this.gameObject.GetComponent("HeilungsStateMachine") == null)
        {
            this.gameObject.AddComponent("HeilungsStateMachine");
        }

        heilungsStatemachine = (HeilungsStateMachine)this.gameObject.GetComponent("HeilungsStateMachine");

        /* das startbahn-Object wird immer bei der Initialisierung benötigt */
        heilungsStatemachine.setStartObject(GameObject.Find("startbahn_O"));
        heilungsStatemachine.setStartbahn((LandebahnClass)GameObject.Find("startbahn_O").GetComponent("LandebahnClass"));

        switch (currentMission.getZielbahn())
        {
            case 1:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 2:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Landebahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 3:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_1").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 4:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_2").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 5:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_3").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 6:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_4").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 7:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_5").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 8:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_6").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 9:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_7").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 10:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_8").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 11:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_9").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 12:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_10").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 13:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_11").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 14:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_12").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 15:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_13").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            case 16:
                heilungsStatemachine.setLandebahn((LandebahnClass)GameObject.Find("Buschbahn_14").GetComponent("LandebahnClass"), currentMission.getLaufzielwahl(), currentMission.getZwischenpunktwahl());
                break;
            default:
                Debug.Log("Mission " + currentMission.getMissionsID() + " hat keine gueltige Landebahn!");
                Debug.Break();
                break;

        }

        heilungsStatemachine.setZielObject(GameObject.Find("MissionsZiel"), 300);
        heilungsStatemachine.setFlugzeugLaufziel(GameObject.Find("FlugzeugLaufziel"));
        heilungsStatemachine.setLaufzielObject(GameObject.Find("Laufziel"), 3);
        // Healing parameter 1 uses codes 0..9 for people and 27..30 for animals. Other values
        // select nothing.
        switch (currentMission.getMissionsParameter(1))
        {
            case 0:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzte);
                break;
            case 1:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterForscher);
                break;
            case 2:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterTourist1);
                break;
            case 3:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterTourist2);
                break;
            case 4:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterMechaniker);
                break;
            case 5:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterJaeger);
                break;
            case 6:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterKrieger);
                break;
            case 7:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterSchamane);
                break;
            case 8:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterWildhueter1);
                break;
            case 9:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterWildhueter2);
                break;
            case 27:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzterElefant);
                break;
            case 28:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletztesZebra);
                break;
            case 29:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzteGiraffe);
                break;
            case 30:
                heilungsStatemachine.waehleInteraktionsZiel(BuschEnums.Interaktionsziel.verletzteGazelle);
                break;
        }

        heilungsStatemachine.setPlane(currentPlane);
        heilungsStatemachine.setEngines(engines, engineCount);
        heilungsStatemachine.resetZwischenziele();
        missionsBedingungen.resetBedingungen();

        /*das Wetter steht und fällt bei der Missionsauswahl*/
        missionsBedingungen.setWetter(BuschEnums.Wetterstimmung.normal);
        missionsBedingungen.setTageszeit(BuschEnums.Tageszeit.mittag);
        heilungsStatemachine.setMissionsBedingungen(missionsBedingungen);
        heilungsStatemachine.setCrashmelder(crashmelder);
		  
        for (int i = 0; i < 9; i++)
        {
            heilungsStatemachine.addZwischenziel(GameObject.Find("Landehelfer_" + i), i, 200.0f);
        }

        if (!currentMission.istMitZwischenpunkten())
        {
            heilungsStatemachine.zwischenZieleDeaktivieren();
        }
        heilungsStatemachine.setCountdown(currentMission.hatZeitlimit());
        if (hangarSchutz)
        {
            heilungsStatemachine.setHangarschutz();
            hangarSchutz = false;
        }

        // Parameter 2 is not read by this setup. Only 0, 1 and 3 are used for healing.
        heilungsStatemachine.initStateMachine(currentMission.getZeitlimit(), currentMission.getMissionsParameter(0), currentMission.getMissionsParameter(3));
        if (ausgestiegen)
        {
            heilungsStatemachine.istAusgestiegen();
        }
    }

    /// <summary>
    /// With no mission it returns before the pilot lookup, so until the first mission istImHangar
    /// reports false and the prompt code treats the pilot as null. Otherwise it caches the
    /// PilotScript on first use and has the current machine fetch its pilot.
    /// </summary>
    public void setPilot()
    {
        if (currentMission == null)
        {
            return;
        }
        if (pilot == null)
        {
            // Model_Pilot must exist when this first runs with a mission loaded. The reference is
            // then kept for all later missions.
            GameObject pilotObject = GameObject.Find("Model_Pilot");
            pilot = (PilotScript)pilotObject.GetComponent("PilotScript");
        }
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                landemachine.getPilot();
                break;
            case BuschEnums.Missionsart.abwurf:
                abwurfStatemachine.getPilot();
                break;
            case BuschEnums.Missionsart.heilung:
                heilungsStatemachine.getPilot();
                break;
            case BuschEnums.Missionsart.waldbrand:
                waldbrandStatemachine.getPilot();
                break;
            case BuschEnums.Missionsart.foto:
            case BuschEnums.Missionsart.schuss:
                fotoStatemachine.getPilot();
                break;
            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                landeLaufStatemachine.getPilot();
                break;
        }
    }

    /// <summary>
    /// Needs a loaded mission, because currentMission is dereferenced without a check.
    /// </summary>
    public string getMissionsBeschreibung()
    {
  
        return currentMission.getMissionsBeschreibung();
    }

    /// <summary>
    /// Only the state machine component matching the new mission type survives. The others are
    /// destroyed, and all cached references are nulled, because the start method for the type
    /// fetches its component again. FotoStateMachine is always given herdenReset, even when it is
    /// kept.
    /// </summary>
    void resetMissionsStatemachines(BuschEnums.Missionsart missionsArt)
    {
        // Nulling every field means a forwarder called before the matching start method runs would
        // hit a null machine, so initMission calls the start method right after this reset.
        missionLaeuft = false;
        landemachine = null;
        landeLaufStatemachine = null;
        abwurfStatemachine = null;
        heilungsStatemachine = null;
        fotoStatemachine = null;
        waldbrandStatemachine = null;


        // Destroy takes effect at the end of the frame, so a component destroyed here can still be
        // found by GetComponent within the same frame.
        if (this.gameObject.GetComponent("LandeStateMachine") != null && missionsArt != BuschEnums.Missionsart.zielflug)
        {
            Destroy(this.gameObject.GetComponent("LandeStateMachine"));
        }

        // brunnen and winken share this machine, so switching between those two keeps the
        // component and its state for reconfiguration.
        if (this.gameObject.GetComponent("LandeLaufStateMachine") != null &&  (missionsArt != BuschEnums.Missionsart.brunnen && missionsArt != BuschEnums.Missionsart.winken))
        {
            Destroy(this.gameObject.GetComponent("LandeLaufStateMachine"));
        }

        if (this.gameObject.GetComponent("AbwurfStateMachine") != null && missionsArt != BuschEnums.Missionsart.abwurf)
        {
            Destroy(this.gameObject.GetComponent("AbwurfStateMachine"));
        }

        if (this.gameObject.GetComponent("WaldbrandStateMachine") != null && missionsArt != BuschEnums.Missionsart.waldbrand)
        {
            Destroy(this.gameObject.GetComponent("WaldbrandStateMachine"));
        }

        if (this.gameObject.GetComponent("FotoStateMachine") != null)
        {
            FotoStateMachine fotoMachine = (FotoStateMachine)this.gameObject.GetComponent("FotoStateMachine");

            fotoMachine.herdenReset();

            // foto and schuss share this component. herdenReset has already run above for either
            // of them, so a kept photo machine starts from that reset too.
            if (missionsArt != BuschEnums.Missionsart.foto && missionsArt != BuschEnums.Missionsart.schuss)
            {            
                Destroy(this.gameObject.GetComponent("FotoStateMachine"));
            }
        }

        if (this.gameObject.GetComponent("HeilungsStateMachine") != null && missionsArt != BuschEnums.Missionsart.heilung)
        {
            Destroy(this.gameObject.GetComponent("HeilungsStateMachine"));
        }
    }

    /// <summary>
    /// Shows text 70 for 3.5 s and settles the mission as a failure, which deducts the penalty
    /// including the plane bonus. If the mission was already settled, only the pause takes effect.
    /// </summary>
    public void missionAbbrechen()
    {
        missionsGUI.showMessage(BP_Sprache.Text(70), 3.5f);
        setWaehlStatus(false);
    }

    /// <summary>
    /// Each frame it handles the Pause key. Unless paused, it updates the runway distances, copies
    /// the mission name, shows start and exit prompts, and advances the active machine while that
    /// machine has neither succeeded nor failed. Once it has, the finished branch runs and calls
    /// setWaehlStatus.
    /// </summary>
    void Update()
    {
		
        // The key toggles in both directions, so it can also resume a game that setWaehlStatus
        // paused after a mission ended.
        if (Input.GetKeyDown(KeyCode.Pause))
        {
            if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
            {
                GameStateClass.resumeGame();
            }
            else
            {
                GameStateClass.pauseGame();
            }
        }

       // While paused, the method returns before the distance checks and the state machines, so
       // mission timers that run off Time.time still advance.
       if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
        {
            return;
        }

        // Runs before the mission check, so the runway distances stay current even between
        // missions.
        checkRauswurfschutzAbstand();



        if (currentMission == null)
        {
            return;
        }

        // The name is refreshed every frame, so getMissionsName returns an empty string until the
        // first unpaused frame with a mission.
        missionsName = currentMission.getMissionsName();
        // Start prompts are shown only during the first two states (0 and 1) of the active
        // machine.
        if (getCurrentState() < 2)
        {
            checkStartMeldung();
        }

        // Exit messages are checked in every state, unlike the start prompts, which are limited to
        // the first two states.
        checkAussteigMeldung();

        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                if (!landemachine.warErfolgreich() && !landemachine.istGescheitert())
                {
                    landemachine.processStatemachine();

                    // The crash protection is armed only after the 5-second grace period and once
                    // the plane is more than 10 units from the start point. That keeps it off
                    // while the plane is still being placed on the runway.
                    if (Time.time - missionsStartZeit > 5.0f  && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    // The distance is rounded to a whole number and placed between texts 66 and
                    // 67. The other mission types use text 71 in front instead.
                    distanceText = BP_Sprache.Text(66) + " " + Mathf.RoundToInt(landemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                    hinweisText = landemachine.getHinweisText();

                    // With a countdown the remaining time follows text 68, and without one the
                    // elapsed time follows text 69. Every mission type uses this same pattern.
                    if (landemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + landemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + landemachine.getZeitString();
                    }
                }
                else
                {
                    // A finished mission clears the HUD texts and settles once. setWaehlStatus
                    // guards against paying out again on following frames.
                    hinweisText = string.Empty;

                    if (landemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        // The success message is shown through the machine for 3.5 s. A failure
                        // shows no message here, because the failure message was handed to the
                        // zielflug and abwurf machines at setup.
                        landemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }

                    distanceText = string.Empty;
                    zeitText = string.Empty;

                }


                break;
            case BuschEnums.Missionsart.abwurf:
                if (!abwurfStatemachine.warErfolgreich() && !abwurfStatemachine.istGescheitert())
                {
                    abwurfStatemachine.processStatemachine();

                    if (Time.time - missionsStartZeit > 5.0f && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    // Same arming check and time text as zielflug. Only the distance label text
                    // differs.
                    distanceText = BP_Sprache.Text(71) + " " + Mathf.RoundToInt(abwurfStatemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                    hinweisText = abwurfStatemachine.getHinweisText();

                    if (abwurfStatemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + abwurfStatemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + abwurfStatemachine.getZeitString();
                    }
                }
                else
                {
                    hinweisText = string.Empty;

                    if (abwurfStatemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        abwurfStatemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }

                    distanceText = string.Empty;
                    zeitText = string.Empty;
                }
                break;
            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                // brunnen and winken take this branch together and read from the one shared
                // machine.
                if (!landeLaufStatemachine.warErfolgreich() && !landeLaufStatemachine.istGescheitert())
                {
                    landeLaufStatemachine.processStatemachine();

                    if (Time.time - missionsStartZeit > 5.0f  && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    // The distance label follows the machine state. States 3 and 4 show the walk
                    // target, state 5 shows the pilot's distance to the plane, and the others show
                    // the flight target.
                    switch (landeLaufStatemachine.getCurrentState())
                    {
                        // States 0 to 2, 6 and 7 show the flight target distance. A state outside
                        // 0 to 7 leaves distanceText as it was in the last frame.
                        case 0:
                        case 1:
                        case 2:
                        case 6:
                        case 7:
                            distanceText = BP_Sprache.Text(71) + " " + Mathf.RoundToInt(landeLaufStatemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 3:
                        case 4:
                            distanceText = BP_Sprache.Text(72) + " " + Mathf.RoundToInt(landeLaufStatemachine.getLaufzielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 5:
                            // flugzeugAbstand is only as fresh as the last calculateDistance call
                            // made from outside.
                            distanceText = BP_Sprache.Text(73) + " " + Mathf.RoundToInt(flugzeugAbstand) + " " + BP_Sprache.Text(67);
                            break;
                    }

                    hinweisText = landeLaufStatemachine.getHinweisText();


                    if (landeLaufStatemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + landeLaufStatemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + landeLaufStatemachine.getZeitString();
                    }
                }
                else
                {
                    hinweisText = string.Empty;

                    if (landeLaufStatemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        landeLaufStatemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }
                    distanceText = string.Empty;
                    zeitText = string.Empty;
                }
                break;

             case BuschEnums.Missionsart.foto:
             case BuschEnums.Missionsart.schuss:
                 // foto and schuss use the same state-to-label mapping as the landing-walk
                 // machine.
                 if (!fotoStatemachine.warErfolgreich() && !fotoStatemachine.istGescheitert())
                {
                    fotoStatemachine.processStatemachine();

                    if (Time.time - missionsStartZeit > 5.0f  && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    switch (fotoStatemachine.getCurrentState())
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 6:
                        case 7:
                            distanceText = BP_Sprache.Text(71) + " " + Mathf.RoundToInt(fotoStatemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 3:
                        case 4:
                            distanceText = BP_Sprache.Text(72) + " " + Mathf.RoundToInt(fotoStatemachine.getLaufzielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 5:
                            distanceText = BP_Sprache.Text(73) + " " + Mathf.RoundToInt(flugzeugAbstand) + " " + BP_Sprache.Text(67);
                            break;
                    }

                    hinweisText = fotoStatemachine.getHinweisText();


                    if (fotoStatemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + fotoStatemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + fotoStatemachine.getZeitString();
                    }
                }
                else
                {
                    hinweisText = string.Empty;

                    if (fotoStatemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        fotoStatemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }

                    distanceText = string.Empty;
                    zeitText = string.Empty;
                }
                break;

            case BuschEnums.Missionsart.waldbrand:
                if (!waldbrandStatemachine.warErfolgreich() && !waldbrandStatemachine.istGescheitert())
                {
                    waldbrandStatemachine.processStatemachine();

                    if (Time.time - missionsStartZeit > 5.0f  && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    distanceText = BP_Sprache.Text(71) + " " + Mathf.RoundToInt(waldbrandStatemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                    // The forest fire HUD adds a second line with the indicator value after text
                    // 74, with no unit appended.
                    distanceText = distanceText + "\n" +   BP_Sprache.Text(74) + " " + waldbrandStatemachine.getIndikator().getIndikatorwert();
                    hinweisText = waldbrandStatemachine.getHinweisText();

                    if (waldbrandStatemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + waldbrandStatemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + waldbrandStatemachine.getZeitString();
                    }
                }
                else
                {
                    hinweisText = string.Empty;

                    if (waldbrandStatemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        waldbrandStatemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }

                    distanceText = string.Empty;
                    zeitText = string.Empty;
                }
                break;

            case BuschEnums.Missionsart.heilung:
                // The healing branch differs from the landing-walk mapping only in state 4, which
                // shows a percentage after text 75.
                if (!heilungsStatemachine.warErfolgreich() && !heilungsStatemachine.istGescheitert())
                {
                    heilungsStatemachine.processStatemachine();

                    if (Time.time - missionsStartZeit > 5.0f && flugzeugStartbahnDistance > 10.0f)
                    {
                        currentFlugzeug.absturzSchutzSetzen();
                    }

                    // Healing differs in state 4, which shows the indicator as a percentage
                    // instead of a distance.
                    switch (heilungsStatemachine.getCurrentState())
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 6:
                        case 7:
                            distanceText = BP_Sprache.Text(71) + " " + Mathf.RoundToInt(heilungsStatemachine.getZielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 3:
                            distanceText = BP_Sprache.Text(72) + " " + Mathf.RoundToInt(heilungsStatemachine.getLaufzielDistance()) + " " + BP_Sprache.Text(67);
                            break;
                        case 4:
                            distanceText = BP_Sprache.Text(75) + " " + heilungsStatemachine.getIndikator().getIndikatorwert()+ "%";
                            break;
                        case 5:
                            distanceText = BP_Sprache.Text(73) + " " + Mathf.RoundToInt(flugzeugAbstand) + " " + BP_Sprache.Text(67);
                            break;
                    }

                    hinweisText = heilungsStatemachine.getHinweisText();

                    if (heilungsStatemachine.hatCountdown())
                    {
                        zeitText = BP_Sprache.Text(68) + " " + heilungsStatemachine.getRestTimeString();
                    }
                    else
                    {
                        zeitText = BP_Sprache.Text(69) + " " + heilungsStatemachine.getZeitString();
                    }
                }
                else
                {
                    hinweisText = string.Empty;

                    if (heilungsStatemachine.istGescheitert())
                    {
                        setWaehlStatus(false);
                    }
                    else
                    {
                        heilungsStatemachine.showMessage(currentMission.getErfolgsMeldung(), 3.5f);
                        setWaehlStatus(true);
                    }
                    distanceText = string.Empty;
                    zeitText = string.Empty;
                }
                break;
        }
    }


    /// <summary>
    /// Maps landing phases 0 to 8 to tutorial messages 16 to 19, 22, 23 and 34 to 36, each for 1.0
    /// s with last argument 1, while the start and return prompts pass 0. Any other phase shows
    /// nothing.
    /// </summary>
    public void showLandemeldung(int landephase)
    {
        switch (landephase)
        {
            case 0:
                missionsGUI.showMessageTut(16, 1.0f, 1);
                break;

            case 1:                
                missionsGUI.showMessageTut(17, 1.0f, 1);
                break;

            case 2:
                missionsGUI.showMessageTut(18, 1.0f, 1);
                break;

            case 3:
                missionsGUI.showMessageTut(19, 1.0f, 1);
                break;

            case 4:
                missionsGUI.showMessageTut(22, 1.0f, 1);
                break;

            case 5:
                missionsGUI.showMessageTut(23, 1.0f, 1);
                break;

            case 6:
                missionsGUI.showMessageTut(34, 1.0f, 1);
                break;

            case 7:
                missionsGUI.showMessageTut(35, 1.0f, 1);
                break;

            case 8:
                missionsGUI.showMessageTut(36, 1.0f, 1);
                break;
        }

      
    }

    /// <summary>
    /// Called from Update only while the active machine is in state 0 or 1. It chooses at most one
    /// start prompt per frame from the pilot's position, the runway distance, airspeed, RPM and
    /// altitude. It also runs the timed help sequence above altitude 300.
    /// </summary>
    void checkStartMeldung()
    {
        // nichtFlugbereit becomes true only when a pilot is known and is either outside the plane
        // or in the hangar.
        bool nichtFlugbereit = false;
        if (pilot != null)
        {
            if (pilot.istImFlieger() && !pilot.istImHangar())
            {
                nichtFlugbereit = false;
            }
            else
            {
                nichtFlugbereit = true;
            }
        }

        // No start prompts appear during the first 5 seconds after a mission start. A null pilot
        // counts as being in the plane.
        if (Time.time - missionsStartZeit > 5.0f)
        {
            if (!nichtFlugbereit)
            {
                // Within 10 units of the start point: nearly stopped (below 1 knot) in the plane
                // shows message 2, and moving at 1 knot or more shows message 0.
                if (flugzeugStartbahnDistance < 10.0f)
                {
                    if (currentPlane.GetAirspeedKnots() < 1.0f)
                    {
                        if (pilot == null)
                        {
                            missionsGUI.showMessageTut(2, 1.0f, 0);
                        }
                        else if (pilot.istImFlieger())
                        {
                            if (!pilot.istImHangar())
                            {
                                missionsGUI.showMessageTut(2, 1.0f, 0);
                            }
                        }
                        else
                        {
                            if (checkAbstand(8.0f))
                            {
                                missionsGUI.showMessageTut(3, 1.0f, 0);
                            }
                            else
                            {
                                missionsGUI.showMessageTut(4, 1.0f, 0);
                            }
                        }
                    }
                    else
                    {
                        missionsGUI.showMessageTut(0, 1.0f, 0);
                    }
                }
                else if (flugzeugStartbahnDistance < 300.0f)
                {
                    // Below 60% of max RPM the throttle prompt is shown first. Once RPM is enough,
                    // the climb prompt is shown below 280 altitude.
                    if (currentPlane.GetEngineRPM() < currentPlane.GetEngineRPMMax() * 0.6f)
                    {
                        missionsGUI.showMessageTut(0, 1.0f, 0);
                    }
                    else if (currentPlane.GetAltitude() < 280.0f)
                    {
                        missionsGUI.showMessageTut(1, 1.0f, 0);
                    }

                }
            }
            else
            {
                // nichtFlugbereit can only be true with a pilot set, so pilot is non-null here.
                // Message 3 or 4 depends on the last calculateDistance result against 8.0.
                if (!pilot.istImHangar())
                {
                    if (checkAbstand(8.0f))
                    {
                        missionsGUI.showMessageTut(3, 1.0f, 0);
                    }
                    else
                    {
                        missionsGUI.showMessageTut(4, 1.0f, 0);
                    }
                }
            }

            // Help texts begin above altitude 300. Each phase lasts 20 s, phase 3 only for plane
            // IDs 2 and 3, and phase -1 ends the sequence for this mission.
            if (currentPlane.GetAltitude() > 300.0f)
            {
                // The sequence starts at phase 1 only from phase 0. After it ends at -1, it cannot
                // start again until initMission resets the phase.
                if (!hilfsmeldungAktiv)
                {
                    if (hilfsmeldungsPhase == 0)
                    {
                        setHilfsmeldungsPhase(1);
                    }
                }
                else
                {
                    if (Time.time > hilfsmeldungsTimer)
                    {
                        // Example: phase 1 starts at t=100 with a deadline of 120. After 120 comes
                        // phase 2 until 140, then phase 3 until 160 for plane IDs 2 and 3, and
                        // then -1. Other planes end at 140.
                        switch (hilfsmeldungsPhase)
                        {
                            case 1:
                                setHilfsmeldungsPhase(2);
                                break;

                            case 2:
                                if (currentFlugzeug.getID() == 2 || currentFlugzeug.getID() == 3)
                                {
                                    setHilfsmeldungsPhase(3);
                                }
                                else
                                {
                                    hilfsmeldungAbschalten();
                                }
                                break;

                            case 3:
                                hilfsmeldungAbschalten();
                                break;

                        }

                    }
                    // Below altitude 300 nothing is shown and no phase advances, but the deadline
                    // keeps running. On climbing back above 300, an expired phase therefore
                    // advances at once.
                    switch (hilfsmeldungsPhase)
                    {
                        case -1:
                            break;
                        case 0:
                            break;
                        case 1:
                            missionsGUI.showMessageTut(27, 1.0f, 0);
                            break;
                        case 2:
                            missionsGUI.showMessageTut(28, 1.0f, 0);
                            break;
                        case 3:
                            missionsGUI.showMessageTut(32, 1.0f, 0);
                            break;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Each phase gets its own 20-second window, measured from this call.
    /// </summary>
    void setHilfsmeldungsPhase(int welche)
    {
        hilfsmeldungsTimer = Time.time + 20.0f;
        hilfsmeldungAktiv = true;
        hilfsmeldungsPhase = welche;
    }

    /// <summary>
    /// Clearing hilfsmeldungAktiv with phase -1 stops both the display and the phase advance for
    /// the rest of the mission.
    /// </summary>
    void hilfsmeldungAbschalten()
    {
        hilfsmeldungsPhase = -1;
        hilfsmeldungAktiv = false;
    }

    /// <summary>
    /// Only the first call per mission takes effect. initMission resets aussteigmeldungAngezeigt.
    /// </summary>
    public void starteAussteigMeldung(int welche)
    {
        if (!aussteigmeldungAngezeigt)
        {
            aussteigmeldungAngezeigt = true;
            aussteigmeldungWahl = welche;
            // The message runs for 20 s from this call. checkAussteigMeldung then either moves on
            // to the follow-up message or ends it.
            aussteigmeldungsTimer = Time.time + 20.0f;
            aussteigmeldungAktiv = true;
        }
    }

    /// <summary>
    /// Stops the message at once. aussteigmeldungAngezeigt stays true, so starteAussteigMeldung
    /// cannot restart it during this mission.
    /// </summary>
    public void beendeAussteigMeldung()
    {
        aussteigmeldungWahl = -1;
        aussteigmeldungAktiv = false;
    }

    /// <summary>
    /// Runs on every unpaused frame with a mission. Example: starteAussteigMeldung(1) at t=50 shows
    /// message 29 until 70, then message 33 for another 20 s, then ends. Choice 2 shows message 30
    /// for 20 s, and choice 0 stays active for 20 s without showing anything.
    /// </summary>
    void checkAussteigMeldung()
    {
        if (aussteigmeldungAktiv)
        {
            switch (aussteigmeldungWahl)
            {
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    missionsGUI.showMessageTut(29, 1.0f, 0);
                    break;
                case 2: 
                    missionsGUI.showMessageTut(30, 1.0f, 0);
                    break;
                case 3:
                    missionsGUI.showMessageTut(33, 1.0f, 0);
                    break;
                
            }
            // Message 1 is followed by message 3 for another 20 s. Any other message ends after
            // its 20 s.
            if (Time.time > aussteigmeldungsTimer)
            {
                if (aussteigmeldungWahl == 1)
                {
                    aussteigmeldungWahl = 3;
                    aussteigmeldungsTimer = Time.time + 20.0f;
                }
                else
                {
                    aussteigmeldungWahl = -1;
                    aussteigmeldungAktiv = false;
                }
            }
         
           
        }
    }

    /// <summary>
    /// The return-flight version of the start prompts. It measures from the point given to
    /// setLandepunkt with bands below 330 and below 600, and needs a target altitude chosen by
    /// runway number. Messages 24, 20 and 21 take the place of 2, 3 and 4.
    /// </summary>
    public void checkRueckflugMeldung(int landebahnNummer)
    {
        float flugzeugSollhoehe = 0.0f;

         bool nichtFlugbereit = false;
         if (pilot != null)
         {
             if (pilot.istImFlieger() && !pilot.istImHangar())
             {
                 nichtFlugbereit = false;
             }
             else
             {
                 nichtFlugbereit = true;
             }
         }

         // Runway 5 demands a target altitude of 1820, and all others 280.
         switch (landebahnNummer)
        {
            case 5:
                flugzeugSollhoehe = 1820.0f;
                break;

            default:
                flugzeugSollhoehe = 280.0f;
                break;
        }

        if (!nichtFlugbereit)
        {
            // Unlike the start prompts, moving within the inner band does not go straight to
            // message 0. Once airspeed is at least 1 knot, the RPM check and then the altitude
            // check apply, as in the outer band.
            if (flugzeugLandebahnDistance < 330.0f)
            {
                if (currentPlane.GetAirspeedKnots() < 1.0f)
                {
                    if (pilot == null)
                    {
                        missionsGUI.showMessageTut(24, 1.0f, 0);
                    }
                    else if (pilot.istImFlieger())
                    {
                        if (!pilot.istImHangar())
                        {
                            missionsGUI.showMessageTut(24, 1.0f, 0);
                        }
                    }
                    else
                    {
                        if (checkAbstand(8.0f))
                        {
                            missionsGUI.showMessageTut(20, 1.0f, 0);
                        }
                        else
                        {
                            missionsGUI.showMessageTut(21, 1.0f, 0);
                        }
                    }
                }
                else if (currentPlane.GetEngineRPM() < currentPlane.GetEngineRPMMax() * 0.6f)
                {
                    missionsGUI.showMessageTut(0, 1.0f, 0);
                }
                else if (currentPlane.GetAltitude() < flugzeugSollhoehe)
                {
                    missionsGUI.showMessageTut(1, 1.0f, 0);
                }

            }
            else if (flugzeugLandebahnDistance < 600.0f)
            {
                if (currentPlane.GetEngineRPM() < currentPlane.GetEngineRPMMax() * 0.6f)
                {
                    missionsGUI.showMessageTut(0, 1.0f, 0);
                }
                else if (currentPlane.GetAltitude() < flugzeugSollhoehe)
                {
                    missionsGUI.showMessageTut(1, 1.0f, 0);
                }

            }
        }
        else
        {
            // As in checkStartMeldung, this branch is reached only with a pilot set, so the hangar
            // check cannot hit a null pilot.
            if (!pilot.istImHangar())
            {
                if (checkAbstand(8.0f))
                {
                    missionsGUI.showMessageTut(20, 1.0f, 0);
                }
                else
                {
                    missionsGUI.showMessageTut(21, 1.0f, 0);
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 for any mission type without a case here.
    /// </summary>
    public int getCurrentState()
    {
        int currentState = 0;

        // currentMission is dereferenced without a check. Update calls this only after its own
        // null check, but any outside caller needs a loaded mission.
        switch (currentMission.getMissionsart())
        {
            case BuschEnums.Missionsart.zielflug:
                currentState = landemachine.getCurrentState();
                break;

            case BuschEnums.Missionsart.abwurf:
                currentState = abwurfStatemachine.getCurrentState();
                break;

            case BuschEnums.Missionsart.waldbrand:
                currentState = waldbrandStatemachine.getCurrentState();
                break;

            case BuschEnums.Missionsart.brunnen:
            case BuschEnums.Missionsart.winken:
                currentState = landeLaufStatemachine.getCurrentState();
                break;

            case BuschEnums.Missionsart.foto:
            case BuschEnums.Missionsart.schuss:
                    currentState = fotoStatemachine.getCurrentState();
                break;

            case BuschEnums.Missionsart.heilung:
                currentState = heilungsStatemachine.getCurrentState();
                break;
        }
        return currentState;
    }

    /// <summary>
    /// Uses the plane ID as an index into the brake arrays, so these must have an entry for every
    /// plane ID.
    /// </summary>
    public bool checkBodenkontakt()
    {
        // Either side touching the ground is enough, and the left brake is checked first.
        if (planeChanger.bremseLinks[currentFlugzeug.getID()].bodenKontakt)
        {
            return true;

        }

        if (planeChanger.bremseRechts[currentFlugzeug.getID()].bodenKontakt)
        {
            return true;
        }

        return false;
    }


}
