/*
 * Counts finished missions per aircraft type and per mission type, keeps these counts across runs
 * in the text file BuschpilotA.tva, and mirrors them into the Stats component of the SteamObject,
 * where fixed limits unlock achievements. initAchievements has to run first: it fetches that
 * component, reads the file and writes it straight back. Each later countMissionsEnde call raises
 * the local arrays and the matching Stats fields and calls SetAllStat. It then hands over to
 * checkAchievements, which saves the file again and compares the Stats fields with the limits.
 * unlockAchievement sets a flag in achievementsFreigeschaltet and calls SetAchivment only while
 * that flag is still false.
 */
using UnityEngine;
using System.IO;

public class AchievementClass : MonoBehaviour {

    bool ready = false;

    /// <summary>
    /// Set by initAchievements; countMissionsEnde, checkAchievements and unlockAchievement all
    /// dereference it, so calling them before initialisation ends in a NullReferenceException.
    /// </summary>
    public Stats steamstats;

    /// <summary>
    /// Every three-slot mission array below uses the same layout, ended missions, successes,
    /// failures. For example, one success and one failure leave missionen at {2, 1, 1}, and the
    /// array for the aircraft flown at the same values.
    /// </summary>
    int[] missionen = new int[3];
    int[] lionceauMissionen = new int[3];
    int[] cessnaMissionen = new int[3];
    int[] unityMissionen = new int[3];
    int[] commanderMissionen = new int[3];

    int[] schussMissionen = new int[3];
    int[] fotoMissionen = new int[3];
    int[] feuerMissionen = new int[3];
    int[] landeMissionen = new int[3];
    int[] winkMissionen = new int[3];
    int[] brunnenMissionen = new int[3];
    int[] abwurfMissionen = new int[3];
    int[] heilungsMissionen = new int[3];

    /// <summary>
    /// Saved and loaded as three numbers per line, in the same way as the mission arrays.
    /// </summary>
    int[] flugschreiber = new int[3];

    int[] lionceauFlugschreiber = new int[3];
    int[] cessnaFlugschreiber = new int[3];
    int[] unityFlugschreiber = new int[3];
    int[] commanderFlugschreiber = new int[3];

    /// <summary>
    /// Two slots: slot 0 counts crashes, slot 1 counts successes since the last crash and is set
    /// back to 0 by a crash. A failure without a crash leaves slot 1 as it is.
    /// </summary>
    int[] blackbox = new int[2];

    int[] lionceauBlackbox = new int[2];
    int[] cessnaBlackbox = new int[2];
    int[] unityBlackbox = new int[2];
    int[] commanderBlackbox = new int[2];

	
	/// <summary>
	/// Loading before saving means existing counts are read and written back unchanged. On a first
	/// start with no file, the arrays keep their initial zeros and saveData creates the file from
	/// them.
	/// </summary>
	public void initAchievements () {
        steamstats = (Stats)GameObject.Find("SteamObject").GetComponent("Stats");

        loadData();
        saveData();
	}

    /// <summary>
    /// Writes 23 lines, one per array, in a fixed order that loadData reads back by position, so
    /// adding or reordering an array means changing both methods together. Each line is the array's
    /// values joined by '_' with a trailing '_' and then passed through Hilfsfunktionen.Verschl.
    /// For example, missionen {4, 3, 1} gives 4_3_1_ and blackbox {2, 5} gives 2_5_ before that
    /// call.
    /// </summary>
    void saveData()
    {
        string savepath = "BuschpilotA.tva";

        // FileMode.Create truncates an existing file, so every save replaces the whole file. The
        // relative name resolves against the process's current working directory.
        using (FileStream fileStream = new FileStream(savepath, FileMode.Create))
        {
            using (StreamWriter writer = new StreamWriter(fileStream))

                {

                    string str_missionen = string.Empty;
                    string str_lionceauMissionen = string.Empty;
                    string str_cessnaMissionen = string.Empty;
                    string str_unityMissionen = string.Empty;
                    string str_commanderMissionen = string.Empty;

                    string str_schussMissionen = string.Empty;
                    string str_fotoMissionen = string.Empty;
                    string str_feuerMissionen = string.Empty;
                    string str_landeMissionen = string.Empty;
                    string str_winkMissionen = string.Empty;
                    string str_brunnenMissionen = string.Empty;
                    string str_abwurfMissionen = string.Empty;
                    string str_heilungsMissionen = string.Empty;

                    string str_flugschreiber = string.Empty;

                    string str_lionceauFlugschreiber = string.Empty;
                    string str_cessnaFlugschreiber = string.Empty;
                    string str_unityFlugschreiber = string.Empty;
                    string str_commanderFlugschreiber = string.Empty;

                    string str_blackbox = string.Empty;

                    string str_lionceauBlackbox = string.Empty;
                    string str_cessnaBlackbox = string.Empty;
                    string str_unityBlackbox = string.Empty;
                    string str_commanderBlackbox = string.Empty;

                    // One loop fills all three-slot strings. The two-slot blackbox arrays get
                    // their own loop below, because index 2 would be out of range for them.
                    for (int i = 0; i < 3; i++)
                    {
                        str_missionen = str_missionen + missionen[i] + "_";
                        str_lionceauMissionen = str_lionceauMissionen + lionceauMissionen[i] + "_";
                        str_cessnaMissionen = str_cessnaMissionen + cessnaMissionen[i] + "_";
                        str_unityMissionen = str_unityMissionen + unityMissionen[i] + "_";
                        str_commanderMissionen = str_commanderMissionen + commanderMissionen[i] + "_";

                        str_schussMissionen = str_schussMissionen + schussMissionen[i] + "_";
                        str_fotoMissionen = str_fotoMissionen + fotoMissionen[i] + "_";
                        str_feuerMissionen = str_feuerMissionen + feuerMissionen[i] + "_";
                        str_landeMissionen = str_landeMissionen + landeMissionen[i] + "_";
                        str_winkMissionen = str_winkMissionen + winkMissionen[i] + "_";
                        str_brunnenMissionen = str_brunnenMissionen + brunnenMissionen[i] + "_";
                        str_abwurfMissionen = str_abwurfMissionen + abwurfMissionen[i] + "_";
                        str_heilungsMissionen = str_heilungsMissionen + heilungsMissionen[i] + "_";

                        str_flugschreiber = str_flugschreiber + flugschreiber[i] + "_";

                        str_lionceauFlugschreiber = str_lionceauFlugschreiber + lionceauFlugschreiber[i] + "_";
                        str_cessnaFlugschreiber = str_cessnaFlugschreiber + cessnaFlugschreiber[i] + "_";
                        str_unityFlugschreiber = str_unityFlugschreiber + unityFlugschreiber[i] + "_";
                        str_commanderFlugschreiber = str_commanderFlugschreiber + commanderFlugschreiber[i] + "_";
                    }
                    for (int i = 0; i < 2; i++)
                    {
                        str_blackbox = str_blackbox + blackbox[i] + "_";

                        str_lionceauBlackbox = str_lionceauBlackbox + lionceauBlackbox[i] + "_";
                        str_cessnaBlackbox = str_cessnaBlackbox + cessnaBlackbox[i] + "_";
                        str_unityBlackbox = str_unityBlackbox + unityBlackbox[i] + "_";
                        str_commanderBlackbox = str_commanderBlackbox + commanderBlackbox[i] + "_";
                    }

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_missionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_lionceauMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_cessnaMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_unityMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_commanderMissionen));

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_schussMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_fotoMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_feuerMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_landeMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_winkMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_brunnenMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_abwurfMissionen));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_heilungsMissionen));

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_flugschreiber));

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_lionceauFlugschreiber));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_cessnaFlugschreiber));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_unityFlugschreiber));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_commanderFlugschreiber));

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_blackbox));

                    writer.WriteLine(Hilfsfunktionen.Verschl(str_lionceauBlackbox));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_cessnaBlackbox));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_unityBlackbox));
                    writer.WriteLine(Hilfsfunktionen.Verschl(str_commanderBlackbox));
                   
                    writer.Close();
                }
        }
    }

    void loadData()
    {
        try
        {
            string[] zeilen = new string[30];
            int zeile = 0;

            string filename = "BuschpilotA.tva";
            StreamReader sr = new StreamReader(filename);
            string testZeile = sr.ReadLine();

            while (testZeile != null)
            {
                testZeile = testZeile.Replace("/n", "\n");
                testZeile.Trim();
                zeilen[zeile] = testZeile;

                zeile++;
                testZeile = sr.ReadLine();
            }
            // Closed before the lines are decoded, so a line that fails below leaves no file open.
            sr.Close();

            //splitten
            zeilen[0] = Hilfsfunktionen.Entschl(zeilen[0]);
            // Each field is replaced with the array returned by stringInArrayZerlegen rather than
            // filled in place.
            missionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[0], 3);

            zeilen[1] = Hilfsfunktionen.Entschl(zeilen[1]);
            lionceauMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[1], 3);

            zeilen[2] = Hilfsfunktionen.Entschl(zeilen[2]);
            cessnaMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[2], 3);

            zeilen[3] = Hilfsfunktionen.Entschl(zeilen[3]);
            unityMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[3], 3);

            zeilen[4] = Hilfsfunktionen.Entschl(zeilen[4]);
            commanderMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[4], 3);

            zeilen[5] = Hilfsfunktionen.Entschl(zeilen[5]);
            schussMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[5], 3);

            zeilen[6] = Hilfsfunktionen.Entschl(zeilen[6]);
            fotoMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[6], 3);

            zeilen[7] = Hilfsfunktionen.Entschl(zeilen[7]);
            feuerMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[7], 3);

            zeilen[8] = Hilfsfunktionen.Entschl(zeilen[8]);
            landeMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[8], 3);

            zeilen[9] = Hilfsfunktionen.Entschl(zeilen[9]);
            winkMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[9], 3);

            zeilen[10] = Hilfsfunktionen.Entschl(zeilen[10]);
            brunnenMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[10], 3);

            zeilen[11] = Hilfsfunktionen.Entschl(zeilen[11]);
            abwurfMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[11], 3);

            zeilen[12] = Hilfsfunktionen.Entschl(zeilen[12]);
            heilungsMissionen = ZerlegerClass.stringInArrayZerlegen('_', zeilen[12], 3);

            zeilen[13] = Hilfsfunktionen.Entschl(zeilen[13]);
            flugschreiber = ZerlegerClass.stringInArrayZerlegen('_', zeilen[13], 3);

            zeilen[14] = Hilfsfunktionen.Entschl(zeilen[14]);
            lionceauFlugschreiber = ZerlegerClass.stringInArrayZerlegen('_', zeilen[14], 3);

            zeilen[15] = Hilfsfunktionen.Entschl(zeilen[15]);
            cessnaFlugschreiber = ZerlegerClass.stringInArrayZerlegen('_', zeilen[15], 3);

            zeilen[16] = Hilfsfunktionen.Entschl(zeilen[16]);
            unityFlugschreiber = ZerlegerClass.stringInArrayZerlegen('_', zeilen[16], 3);

            zeilen[17] = Hilfsfunktionen.Entschl(zeilen[17]);
            commanderFlugschreiber = ZerlegerClass.stringInArrayZerlegen('_', zeilen[17], 3);

            zeilen[18] = Hilfsfunktionen.Entschl(zeilen[18]);
            blackbox = ZerlegerClass.stringInArrayZerlegen('_', zeilen[18], 2);

            zeilen[19] = Hilfsfunktionen.Entschl(zeilen[19]);
            lionceauBlackbox = ZerlegerClass.stringInArrayZerlegen('_', zeilen[19], 2);

            zeilen[20] = Hilfsfunktionen.Entschl(zeilen[20]);
            cessnaBlackbox = ZerlegerClass.stringInArrayZerlegen('_', zeilen[20], 2);

            zeilen[21] = Hilfsfunktionen.Entschl(zeilen[21]);
            unityBlackbox = ZerlegerClass.stringInArrayZerlegen('_', zeilen[21], 2);

            zeilen[22] = Hilfsfunktionen.Entschl(zeilen[22]);
            commanderBlackbox = ZerlegerClass.stringInArrayZerlegen('_', zeilen[22], 2);


            // Reached only when all 23 lines were parsed without an exception.
            ready = true;
        }
        catch
        {
            // The exception is logged and swallowed. initAchievements then goes on to saveData,
            // which rewrites the file from the arrays as they stand.
            Deb.Schreiben("FEHLER IN ACHIEVEMENT-DATEI");
        }
    }
	
	/// <summary>
	/// Records one finished mission. fliegerArt picks the aircraft arrays (0 lionceau, 1 cessna, 2
	/// unity, 3 commander); any other value raises only the overall counters. Mission types not
	/// named in the switches likewise count only in the totals, and loeschflug and waldbrand share
	/// the feuer arrays. crash is read only when erfolg is false, so a crash passed together with a
	/// success counts as a success and extends the streak.
	/// </summary>
	public void countMissionsEnde (int fliegerArt, BuschEnums.Missionsart missionsArt, bool erfolg, bool crash) {

        //indizes für die subarrays: 0 = missionen; 1 = erfolge; 2 = fehlschläge
        missionen[0]++;
        // MISSION_COMPLETE rises for every ended mission, successful or not.
        steamstats.MISSION_COMPLETE++;
        switch (fliegerArt)
        {
            case 0:
                lionceauMissionen[0]++;
                break;
            case 1:
                cessnaMissionen[0]++;
                break;
            case 2:
                unityMissionen[0]++;
                break;
            case 3:
                commanderMissionen[0]++;
                break;
        }
        switch (missionsArt)
        {
            case BuschEnums.Missionsart.abwurf:
                abwurfMissionen[0]++;
                break;
            case BuschEnums.Missionsart.brunnen:
                brunnenMissionen[0]++;
                break;
            case BuschEnums.Missionsart.winken:
                winkMissionen[0]++;
                break;
            case BuschEnums.Missionsart.schuss:
                schussMissionen[0]++;
                break;
            case BuschEnums.Missionsart.foto:
                fotoMissionen[0]++;
                break;
            case BuschEnums.Missionsart.heilung:
                heilungsMissionen[0]++;
                break;
            case BuschEnums.Missionsart.loeschflug:
            case BuschEnums.Missionsart.waldbrand:
                feuerMissionen[0]++;
                break;
            case BuschEnums.Missionsart.zielflug:
                landeMissionen[0]++;
                break;
        }

        if (erfolg)
        {
            missionen[1]++;
            steamstats.MISSION_SUCCESS++;
            blackbox[1]++;
            // The stat is raised only when the streak passes it, so a higher value it already
            // holds stays until a crash sets it to 0. Example: blackbox[1] and the stat both at 9;
            // one success makes both 10, and checkAchievements then unlocks 15.
            if (blackbox[1] > steamstats.MISSION_CRASHFREE)
            {
                steamstats.MISSION_CRASHFREE = blackbox[1];
            }
            switch (fliegerArt)
            {
                case 0:
                    lionceauMissionen[1]++;
                    steamstats.MISSION_LIONCEAU++;
                    // Each aircraft streak counts only successes with that aircraft. A crash with
                    // another aircraft resets the overall streak but not this one.
                    lionceauBlackbox[1]++;
                    break;
                case 1:
                    cessnaMissionen[1]++;
                    steamstats.MISSION_CESSNA++;
                    cessnaBlackbox[1]++;
                    break;
                case 2:
                    unityMissionen[1]++;
                    steamstats.MISSION_UNITY++;
                    unityBlackbox[1]++;
                    break;
                case 3:
                    commanderMissionen[1]++;
                    steamstats.MISSION_COMMANDER++;
                    commanderBlackbox[1]++;
                    break;
            }
            // Only successes raise the mission-type Stats counters. Of the failure branch, only
            // fire missions touch Stats, through MISSION_FIRE_FAIL.
            switch (missionsArt)
            {
                case BuschEnums.Missionsart.abwurf:
                    abwurfMissionen[1]++;
                    steamstats.MISSION_DROP++;
                    break;
                case BuschEnums.Missionsart.brunnen:
                    brunnenMissionen[1]++;
                    steamstats.MISSION_OBJ++;
                    break;
                case BuschEnums.Missionsart.winken:
                    winkMissionen[1]++;
                    steamstats.MISSION_PERSON++;
                    break;
                case BuschEnums.Missionsart.schuss:
                    schussMissionen[1]++;
                    steamstats.MISSION_SHOOT++;
                    break;
                case BuschEnums.Missionsart.foto:
                    fotoMissionen[1]++;
                    steamstats.MISSION_FOTO++;
                    break;
                case BuschEnums.Missionsart.heilung:
                    heilungsMissionen[1]++;
                    steamstats.MISSION_MEDIC++;
                    break;
                case BuschEnums.Missionsart.loeschflug:
                case BuschEnums.Missionsart.waldbrand:
                    feuerMissionen[1]++;
                    steamstats.MISSION_FIRE++;
                    break;
                case BuschEnums.Missionsart.zielflug:
                    landeMissionen[1]++;
                    steamstats.MISSION_TRANS++;
                    break;
            }
        }
        else
        {
            // A failure leaves the crash-free streaks untouched unless crash is also set.
            missionen[2]++;
            steamstats.MISSION_FAIL++;
            switch (fliegerArt)
            {
                case 0:
                    lionceauMissionen[2]++;
                    break;
                case 1:
                    cessnaMissionen[2]++;
                    break;
                case 2:
                    unityMissionen[2]++;
                    break;
                case 3:
                    commanderMissionen[2]++;
                    break;
            }

            switch (missionsArt)
            {
                case BuschEnums.Missionsart.abwurf:
                    abwurfMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.brunnen:
                    brunnenMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.winken:
                    winkMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.schuss:
                    schussMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.foto:
                    fotoMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.heilung:
                    heilungsMissionen[2]++;
                    break;
                case BuschEnums.Missionsart.loeschflug:
                case BuschEnums.Missionsart.waldbrand:
                    feuerMissionen[2]++;
                    steamstats.MISSION_FIRE_FAIL++;
                    break;
                case BuschEnums.Missionsart.zielflug:
                    landeMissionen[2]++;
                    break;
            }
            // A crash sets the overall streak, the flying aircraft's streak and MISSION_CRASHFREE
            // to 0 together. The crash-free limits of 10, 25 and 50 then have to be reached again
            // from zero.
            if (crash)
            {
                blackbox[0]++;
                blackbox[1] = 0;
                steamstats.MISSION_CRASHFREE = 0;
                switch (fliegerArt)
                {
                    case 0:
                        lionceauBlackbox[0]++;
                        lionceauBlackbox[1] = 0;
                        break;
                    case 1:
                        cessnaBlackbox[0]++;
                        cessnaBlackbox[1] = 0;
                        break;
                    case 2:
                        unityBlackbox[0]++;
                        unityBlackbox[1] = 0;
                        break;
                    case 3:
                        commanderBlackbox[0]++;
                        commanderBlackbox[1] = 0;
                        break;
                }
            }
        }
        // Stats are pushed before checkAchievements reads them. Because checkAchievements also
        // saves the file, every ended mission is written to disk.
        steamstats.SetAllStat();
        checkAchievements();
        
	}

    /// <summary>
    /// welches is an index into achievementsFreigeschaltet and is passed on unchanged to
    /// SetAchivment. checkAchievements calls this again after every mission once a limit is passed,
    /// and the early return lets only the first call for an index reach SetAchivment.
    /// </summary>
    public void unlockAchievement(int welches)
    {
        if (steamstats.achievementsFreigeschaltet[welches])
        {
            return;  //this already exists
        }
        steamstats.achievementsFreigeschaltet[welches] = true;
        steamstats.SetAchivment(welches);
    }

    /// <summary>
    /// Saves first, then tests each limit in its own if, so one call can unlock several
    /// achievements. Tiers such as MISSION_MEDIC at 10, 25 and 50 (achievements 8, 9 and 10) are
    /// separate checks: at 25, the test for 10 runs again and unlockAchievement ignores it. The
    /// achievement numbers are not in limit order and skip some values, so each must match the
    /// index Stats uses.
    /// </summary>
    void checkAchievements()
    {
        saveData();
        // Achievements 1 and 2 are tested only once MISSION_COMPLETE has reached 10, whatever
        // MISSION_SUCCESS or MISSION_FAIL hold.
        if (steamstats.MISSION_COMPLETE >= 10)
        {
            unlockAchievement(0);
            if (steamstats.MISSION_SUCCESS >= 10)
            {
                unlockAchievement(1);
            }
            if (steamstats.MISSION_FAIL >= 10)
            {
                unlockAchievement(2);
            }
        }
        if (steamstats.MISSION_LIONCEAU >= 10)
        {
            unlockAchievement(3);
        }
        if (steamstats.MISSION_CESSNA >= 10)
        {
            unlockAchievement(4);
        }
        if (steamstats.MISSION_UNITY >= 10)
        {
            unlockAchievement(5);
        }
        if (steamstats.MISSION_COMMANDER >= 10)
        {
            unlockAchievement(6);
        }
        if (steamstats.MISSION_FOTO >= 25)
        {
            unlockAchievement(7);
        }
        if (steamstats.MISSION_MEDIC >= 10)
        {
            unlockAchievement(8);
        }
        if (steamstats.MISSION_MEDIC >= 25)
        {
            unlockAchievement(9);
        }
        if (steamstats.MISSION_MEDIC >= 50)
        {
            unlockAchievement(10);
        }
        if (steamstats.MISSION_DROP >= 10)
        {
            unlockAchievement(11);
        }
        if (steamstats.MISSION_SHOOT >= 10)
        {
            unlockAchievement(12);
        }
        if (steamstats.MISSION_SHOOT >= 25)
        {
            unlockAchievement(13);
        }
        if (steamstats.MISSION_OBJ >= 10)
        {
            unlockAchievement(14);
        }
        // MISSION_CRASHFREE falls to 0 on a crash, but the flag check in unlockAchievement keeps
        // 15 to 17 unlocked once they are set.
        if (steamstats.MISSION_CRASHFREE >= 10)
        {
            unlockAchievement(15);
        }
        if (steamstats.MISSION_CRASHFREE >= 25)
        {
            unlockAchievement(16);
        }
        if (steamstats.MISSION_CRASHFREE >= 50)
        {
            unlockAchievement(17);
        }
        if (steamstats.MISSION_FIRE >= 10)
        {
            unlockAchievement(18);
        }
        if (steamstats.MISSION_FIRE_FAIL >= 10)
        {
            unlockAchievement(19);
        }
        // From 26 on, the numbers add further tiers to stats checked above. MISSION_SHOOT, for
        // example, unlocks 12, 13 and 26 at 10, 25 and 40.
        if (steamstats.MISSION_SHOOT >= 40)
        {
            unlockAchievement(26);
        }
        if (steamstats.MISSION_FOTO >= 10)
        {
            unlockAchievement(27);
        }
        if (steamstats.MISSION_DROP >= 25)
        {
            unlockAchievement(28);
        }
        if (steamstats.MISSION_PERSON >= 10)
        {
            unlockAchievement(29);
        }
        if (steamstats.MISSION_PERSON >= 25)
        {
            unlockAchievement(30);
        }
        if (steamstats.MISSION_TRANS >= 10)
        {
            unlockAchievement(31);
        }
        if (steamstats.MISSION_TRANS >= 25)
        {
            unlockAchievement(32);
        }
        if (steamstats.MISSION_OBJ >= 25)
        {
            unlockAchievement(35);
        }
        if (steamstats.MISSION_FIRE >= 25)
        {
            unlockAchievement(36);
        }
    }
}
