/*
 * Runs a sequence of 60 newspaper issues, each one a task for the player. The constructor fills
 * parallel arrays with a localized headline, text, instruction and graphic number for every issue.
 * Gameplay code calls the public counter methods (hangar repairs and upgrades, and per-bird
 * missions, money and crash-free flights), and each of them passes the new value on to
 * PlayerClass. On every PaintZeitung call the current issue's condition is tested. If it holds,
 * the issue number advances, is stored through PlayerClass and all counters are zeroed; otherwise
 * the labels are filled and the page is drawn. Start must run before any counter or paint method,
 * since those use playerClass and the labels it creates.
 */
using System;
using UnityEngine;

public class Zeitung : MonoBehaviour {
    /// <summary>
    /// Found or created in Start; receives a copy of every counter change and the new issue number,
    /// and answers the ownership checks of issues 10, 20 and 30.
    /// </summary>
    private PlayerClass playerClass;

    /// <summary>
    /// Static, so all Zeitung instances share one current issue; valid values are 0 to 59, the
    /// indices of the text arrays below.
    /// </summary>
    public static int Meldung = 0;      // in welcher Meldung befindet sich der Spieler   - init Aufgabe
    public int HangarRep;               // wie Oft wurden Reperaturen durchgefuehrt       - init 0
    public int HangarUpdate;            // wie Oft wurden Upgrades vorgenommen             - init 0
    /// <summary>
    /// Index 0 to 3 is the bird passed as fliegerwahl; these three arrays and the two hangar
    /// counters are what pruefeErfuellung tests and what ResetWerte zeroes when an issue is
    /// completed.
    /// </summary>
    public int[] MissionErf = new int[4];       // wie oft wurden die Missionen erfuellt  - init jeder 0
    public int[] Geldverdient = new int[4];     // wurde jeder Vogel geflogen, wenn, wieviel      - init jeder 0
    public int[] FluegeohneCrash = new int[4];  // wie oft wurde jeder vogel Crashfrei geflogen    - init jeder 0

    /// <summary>
    /// Page position and size in screen pixels; the four label rects below are offsets from its
    /// top-left corner because they are painted inside a GUI group opened on this rect, and the
    /// side graphic's square is derived from it in PaintZeitung.
    /// </summary>
    public Rect zeitungRect = new Rect(569, 300, 782, 547);
    public Rect ueberRect = new Rect(35, 160, 400, 80); public int ueberSize = 27; // Fontgroesse
    public Rect textRect = new Rect(60, 230, 400, 140); public int textSize = 18;
    public Rect instrRect = new Rect(35, 395, 400, 90); public int instrSize = 18;
    public Rect statusRect = new Rect(20, 500, 700, 25); public int statusSize = 16;

    /// <summary>
    /// Indexed through Grafiknr, whose largest value set in the constructor is 14, so at least 15
    /// textures have to be assigned here.
    /// </summary>
    public Texture2D[] ZGrafiken = new Texture2D[1];

    /// <summary>
    /// Parallel arrays indexed by issue number 0 to 59, filled once by the constructor through
    /// GenerateMeldung and read by configGUI and PaintZeitung.
    /// </summary>
    private string[] Ueberschrift = new string[60];
    private string[] Text = new string[60];
    private string[] Instruktion = new string[60];
    private int[] Grafiknr = new int[60];

    /// <summary>
    /// Reused label objects; configGUI rewrites their text and layout on every paint instead of
    /// creating new ones.
    /// </summary>
    private BP_Label Lcaption;
    private BP_Label Ltext;
    private BP_Label Linstruction;
    private BP_Label Lstatus;
    private bool isReady;

    // Use this for initialization
    void Start() {
        isReady = false;
        // Reuses the scene's PlayerObject when one exists, so the counters go to the same
        // PlayerClass other scripts see; otherwise a new object with a freshly initialised
        // PlayerClass is created.
        if (GameObject.Find("PlayerObject") == null) {
            GameObject go = new GameObject();
            go.name = "PlayerObject";
            playerClass = (PlayerClass)go.AddComponent("PlayerClass");
            playerClass.initPlayerData(0);      // nichts wird uebergeben, also Engine 1
        } else {
            playerClass = (PlayerClass)GameObject.Find("PlayerObject").GetComponent("PlayerClass");
        }

        // The labels only exist after this point, so PaintZeitung must not run before Start.
        Lcaption = new BP_Label();
        Ltext = new BP_Label();
        Linstruction = new BP_Label();
        Lstatus = new BP_Label();
    }

    // Update is called once per frame
    void Update() {

    }

    // Konstruktor:
    public Zeitung() {
        // Field initializers run before this body, so the arrays already have 60 slots each. Issue
        // n takes the three consecutive text ids 337 + 3n, 338 + 3n and 339 + 3n, for example
        // issue 5 uses 352, 353 and 354; the last argument is the index into ZGrafiken.
        GenerateMeldung(0, BP_Sprache.Text(337), BP_Sprache.Text(338), BP_Sprache.Text(339), 6);
        GenerateMeldung(1, BP_Sprache.Text(340), BP_Sprache.Text(341), BP_Sprache.Text(342), 12);  // schnellster Vogel
        GenerateMeldung(2, BP_Sprache.Text(343), BP_Sprache.Text(344), BP_Sprache.Text(345), 2);  // Protestaktion
        GenerateMeldung(3, BP_Sprache.Text(346), BP_Sprache.Text(347), BP_Sprache.Text(348), 1);  // Projekt: Stadthalle
        GenerateMeldung(4, BP_Sprache.Text(349), BP_Sprache.Text(350), BP_Sprache.Text(351), 13);  // Börsenkurse
        GenerateMeldung(5, BP_Sprache.Text(352), BP_Sprache.Text(353), BP_Sprache.Text(354), 12); // Toter
        GenerateMeldung(6, BP_Sprache.Text(355), BP_Sprache.Text(356), BP_Sprache.Text(357), 9); // Startbahn-West
        GenerateMeldung(7, BP_Sprache.Text(358), BP_Sprache.Text(359), BP_Sprache.Text(360), 0); // NationalPark  
        GenerateMeldung(8, BP_Sprache.Text(361), BP_Sprache.Text(362), BP_Sprache.Text(363), 6); // PflegeHeim        
        GenerateMeldung(9, BP_Sprache.Text(364), BP_Sprache.Text(365), BP_Sprache.Text(366), 1); // -X-
        GenerateMeldung(10, BP_Sprache.Text(367), BP_Sprache.Text(368), BP_Sprache.Text(369), 7); // neue Feriensiedlung
        GenerateMeldung(11, BP_Sprache.Text(370), BP_Sprache.Text(371), BP_Sprache.Text(372), 6); // schnellster Vogel des Monats
        GenerateMeldung(12, BP_Sprache.Text(373), BP_Sprache.Text(374), BP_Sprache.Text(375), 8); // Steigende Umsätze PflegeHeim => Darlehnen
        GenerateMeldung(13, BP_Sprache.Text(376), BP_Sprache.Text(377), BP_Sprache.Text(378), 13); // Wetterbericht
        GenerateMeldung(14, BP_Sprache.Text(379), BP_Sprache.Text(380), BP_Sprache.Text(381), 9); // Bohrinsel erfolgreich
        GenerateMeldung(15, BP_Sprache.Text(382), BP_Sprache.Text(383), BP_Sprache.Text(384), 14); // Abzockerflieger filmt Tauchvogel
        GenerateMeldung(16, BP_Sprache.Text(385), BP_Sprache.Text(386), BP_Sprache.Text(387), 2); // Weihnachten Post ausliefern
        GenerateMeldung(17, BP_Sprache.Text(388), BP_Sprache.Text(389), BP_Sprache.Text(390), 12); // schnellster Flieger

        GenerateMeldung(18, BP_Sprache.Text(391), BP_Sprache.Text(392), BP_Sprache.Text(393), 8); // Baueirer => FPlätze
        GenerateMeldung(19, BP_Sprache.Text(394), BP_Sprache.Text(395), BP_Sprache.Text(396), 10); // Technisches Wunder
        GenerateMeldung(20, BP_Sprache.Text(397), BP_Sprache.Text(398), BP_Sprache.Text(399), 11); // günstiger Grundstückskauf
        GenerateMeldung(21, BP_Sprache.Text(400), BP_Sprache.Text(401), BP_Sprache.Text(402), 11); // Zeugenaussage
        GenerateMeldung(22, BP_Sprache.Text(403), BP_Sprache.Text(404), BP_Sprache.Text(405), 10); // Vogel bauen
        GenerateMeldung(23, BP_Sprache.Text(406), BP_Sprache.Text(407), BP_Sprache.Text(408), 8); // Sponsor - Turbinenspende
        GenerateMeldung(24, BP_Sprache.Text(409), BP_Sprache.Text(410), BP_Sprache.Text(411), 0); // Kluger Anlageberater
        GenerateMeldung(25, BP_Sprache.Text(412), BP_Sprache.Text(413), BP_Sprache.Text(414), 6); // Tieffliegerei...
        GenerateMeldung(26, BP_Sprache.Text(415), BP_Sprache.Text(416), BP_Sprache.Text(417), 12); // schnellster Vogel
        GenerateMeldung(27, BP_Sprache.Text(418), BP_Sprache.Text(419), BP_Sprache.Text(420), 13); // Wetterbericht
        GenerateMeldung(28, BP_Sprache.Text(421), BP_Sprache.Text(422), BP_Sprache.Text(423), 14); // Prominente an Bord
        GenerateMeldung(29, BP_Sprache.Text(424), BP_Sprache.Text(425), BP_Sprache.Text(426), 1); // neue Wellness-Insel
        GenerateMeldung(30, BP_Sprache.Text(427), BP_Sprache.Text(428), BP_Sprache.Text(429), 4); // Preis Turbulenzvogel
        GenerateMeldung(31, BP_Sprache.Text(430), BP_Sprache.Text(431), BP_Sprache.Text(432), 3); // Piloten verklagen Vereinigung
        GenerateMeldung(32, BP_Sprache.Text(433), BP_Sprache.Text(434), BP_Sprache.Text(435), 5); // Vogel repariert
        GenerateMeldung(33, BP_Sprache.Text(436), BP_Sprache.Text(437), BP_Sprache.Text(438), 4); // Affeninsel eröffnet
        GenerateMeldung(34, BP_Sprache.Text(439), BP_Sprache.Text(440), BP_Sprache.Text(441), 5); // Bade
        GenerateMeldung(35, BP_Sprache.Text(442), BP_Sprache.Text(443), BP_Sprache.Text(444), 6); // VogelPropaganda
        GenerateMeldung(36, BP_Sprache.Text(445), BP_Sprache.Text(446), BP_Sprache.Text(447), 13); // Wetterbericht
        GenerateMeldung(37, BP_Sprache.Text(448), BP_Sprache.Text(449), BP_Sprache.Text(450), 1); // Verkehrslarm
        GenerateMeldung(38, BP_Sprache.Text(451), BP_Sprache.Text(452), BP_Sprache.Text(453), 2); // Protest Stresspilot
        GenerateMeldung(39, BP_Sprache.Text(454), BP_Sprache.Text(455), BP_Sprache.Text(456), 6); // Piloten klagen weil Flüge
        GenerateMeldung(40, BP_Sprache.Text(457), BP_Sprache.Text(458), BP_Sprache.Text(459), 4); // Stimmung
        GenerateMeldung(41, BP_Sprache.Text(460), BP_Sprache.Text(461), BP_Sprache.Text(462), 8); // Turbulenzwelle + Verlust
        GenerateMeldung(42, BP_Sprache.Text(463), BP_Sprache.Text(464), BP_Sprache.Text(465), 9); // Ernüchterung
        GenerateMeldung(43, BP_Sprache.Text(466), BP_Sprache.Text(467), BP_Sprache.Text(468), 12); // schnellster kleinvogel
        GenerateMeldung(44, BP_Sprache.Text(469), BP_Sprache.Text(470), BP_Sprache.Text(471), 2); // Boykott reichbusfahrer
        GenerateMeldung(45, BP_Sprache.Text(472), BP_Sprache.Text(473), BP_Sprache.Text(474), 8); // Steigende Umsätze FreizeitInsel => Darlehnen
        GenerateMeldung(46, BP_Sprache.Text(475), BP_Sprache.Text(476), BP_Sprache.Text(477), 11); // Gewinner schnellster kleinvogel
        GenerateMeldung(47, BP_Sprache.Text(478), BP_Sprache.Text(479), BP_Sprache.Text(480), 5); // Preis
        GenerateMeldung(48, BP_Sprache.Text(481), BP_Sprache.Text(482), BP_Sprache.Text(483), 1); // Startbahn West
        GenerateMeldung(49, BP_Sprache.Text(484), BP_Sprache.Text(485), BP_Sprache.Text(486), 3); // Todesfälle
        GenerateMeldung(50, BP_Sprache.Text(487), BP_Sprache.Text(488), BP_Sprache.Text(489), 2); // Pilotengewerkschaft
        GenerateMeldung(51, BP_Sprache.Text(490), BP_Sprache.Text(491), BP_Sprache.Text(492), 6); // Weihnachten
        GenerateMeldung(52, BP_Sprache.Text(493), BP_Sprache.Text(494), BP_Sprache.Text(495), 10); // Expo
        GenerateMeldung(53, BP_Sprache.Text(496), BP_Sprache.Text(497), BP_Sprache.Text(498), 12); // schnellster Vogel
        GenerateMeldung(54, BP_Sprache.Text(499), BP_Sprache.Text(500), BP_Sprache.Text(501), 7); // GEnse(größte Vogelschlüsse)
        GenerateMeldung(55, BP_Sprache.Text(502), BP_Sprache.Text(503), BP_Sprache.Text(504), 5); // Vogelrevision
        GenerateMeldung(56, BP_Sprache.Text(505), BP_Sprache.Text(506), BP_Sprache.Text(507), 8); // Sicherheitsinspektion in Snarfels
        GenerateMeldung(57, BP_Sprache.Text(508), BP_Sprache.Text(509), BP_Sprache.Text(510), 4); // Zoo
        GenerateMeldung(58, BP_Sprache.Text(511), BP_Sprache.Text(512), BP_Sprache.Text(513), 6); // Unfall
        GenerateMeldung(59, BP_Sprache.Text(514), BP_Sprache.Text(515), BP_Sprache.Text(516), 7); // Verkauf
    }

    /// <summary>
    /// Writes one issue's entry at index nr into each of the four parallel arrays; nr must lie
    /// between 0 and 59 or the array access throws.
    /// </summary>
    private void GenerateMeldung(int nr, string Ueber, string text, string instr, int Grafik) {
        Ueberschrift[nr] = Ueber;
        Text[nr] = text;
        Instruktion[nr] = instr;
        Grafiknr[nr] = Grafik;
    }

    /// <summary>
    /// Counts one hangar upgrade and passes the new total to playerClass; the total goes back to
    /// zero when the current issue is completed.
    /// </summary>
    public void makeHangarUpdate() {
        HangarUpdate += 1;
        playerClass.setHangarUpdate(HangarUpdate);
    }

    /// <summary>
    /// Counts one hangar repair the same way; issues 5 and 53 test this counter alone, others add
    /// it to HangarUpdate.
    /// </summary>
    public void makeHangarReperatur() {
        HangarRep += 1;
        playerClass.setHangarRep(HangarRep);
    }

    /// <summary>
    /// Restores saved progress in one step. The three arrays are stored by reference, not copied,
    /// so later increments and ResetWerte also change the arrays the caller passed; each needs at
    /// least four entries, because ResetWerte and the per-bird checks index up to 3. Meldung is
    /// static, so this also sets the issue for every other instance.
    /// </summary>
    public void initZeitungswerte(int neueMeldung, int neuRep, int neuUpd, int[] neuErfuellt, int[] neuGeldver, int[] neuCrashfrei) {
        Meldung = neueMeldung;
        HangarRep = neuRep;
        HangarUpdate = neuUpd;
        MissionErf = neuErfuellt;
        Geldverdient = neuGeldver;
        FluegeohneCrash = neuCrashfrei;

        isReady = true;
    }

    /// <summary>
    /// A completed mission also counts as a crash-free flight for the same bird; fliegerwahl must
    /// be 0 to 3, and both new values are passed to playerClass.
    /// </summary>
    public void addMissionErf(int fliegerwahl) {
        MissionErf[fliegerwahl] += 1;
        FluegeohneCrash[fliegerwahl] += 1;
        playerClass.setMissionErf(MissionErf[fliegerwahl], fliegerwahl);
        playerClass.setFluegeohneCrash(FluegeohneCrash[fliegerwahl], fliegerwahl);
    }

    public void crash(int fliegerwahl) {
        // Issues 21, 34 and 55 test one bird's crash-free count (bird 2, 3 and 3 in
        // pruefeErfuellung), so during them a crash clears only the crashing bird's count; in
        // every other issue a crash wipes the counts of all four birds.
        if (Meldung == 21 || Meldung == 34 || Meldung == 55) { // bedeutet, dass nur für einen Vogel zurückgesetzt wird wenn...
            FluegeohneCrash[fliegerwahl] = 0;
        } else {
            for (int i = 0; i < 4; i++) {
                FluegeohneCrash[i] = 0;
            }
        }

        playerClass.setFluegeohneCrash(FluegeohneCrash[fliegerwahl], fliegerwahl);
    }

    /// <summary>
    /// verdient may be negative; the per-bird total is clamped at zero, so 500 earned followed by a
    /// loss of 800 leaves 0, not -300, and the next 800 earned then counts in full.
    /// </summary>
    public void addMoney(int fliegerwahl, int verdient) {
        Geldverdient[fliegerwahl] += verdient;
        if (Geldverdient[fliegerwahl] < 0) {
            Geldverdient[fliegerwahl] = 0;
        }
        playerClass.setGeldVerdient(Geldverdient[fliegerwahl], fliegerwahl);
    }

    /// <summary>
    /// Changes the shared static issue number and stores it through playerClass; only PaintZeitung
    /// calls it, right after a condition is met.
    /// </summary>
    private void setMeldung(int neueMeldung) {
        Meldung = neueMeldung;
        playerClass.setMeldung(Meldung);
    }

    /// <summary>
    /// Zeroes every counter so each issue starts from nothing; Meldung is left alone. The arrays
    /// are cleared element by element, so arrays handed in through initZeitungswerte are cleared as
    /// well, and playerClass is told to clear its copy.
    /// </summary>
    private void ResetWerte() {
        HangarRep = 0;
        HangarUpdate = 0;

        for (int i = 0; i < 4; i++) {
            MissionErf[i] = 0;
            Geldverdient[i] = 0;
            FluegeohneCrash[i] = 0;
        }

        playerClass.resetZeitungswerte();
    }

    /// <summary>
    /// Tests the current issue's condition against the counters gathered since the last issue
    /// ended. Totals over all birds use getTotalCount, single-bird checks index the arrays
    /// directly, and issues 10, 20 and 30 ask playerClass about ownership. An issue number outside
    /// 0 to 59 matches no case and yields false. Each case has a matching progress line in
    /// getStatus, so a changed threshold should be changed there too.
    /// </summary>
    private bool pruefeErfuellung() {
        switch (Meldung) {
            case 0:
                if (getTotalCount(MissionErf) >= 1) {
                    return true;
                }
                break;

            case 1: // schnellster Flieger
                // Any single repair or upgrade is enough: HangarRep 0 and HangarUpdate 1 sum to 1.
                if ((HangarRep + HangarUpdate) >= 1) {
                    return true;
                }
                break;

            case 2: // protestaktion
                // Money of all four birds together counts, so 4000 + 5000 + 0 + 0 reaches 9000.
                if (getTotalCount(Geldverdient) >= 9000) {
                    return true;
                }
                break;

            case 3:
                if (getTotalCount(MissionErf) >= 3) {
                    return true;
                }
                break;

            case 4:
                if (getTotalCount(FluegeohneCrash) >= 2) {
                    return true;
                }
                break;

            case 5: // schnellster Flieger
                if (HangarRep >= 1) { // muss reparieren
                    return true;
                }
                break;

            case 6:
                if (getTotalCount(MissionErf) >= 3) {
                    return true;
                }
                break;

            case 7:
                if (getTotalCount(Geldverdient) >= 12000) {
                    return true;
                }
                break;

            case 8:
                if (getTotalCount(FluegeohneCrash) >= 2) {
                    return true;
                }
                break;

            case 9: //-X- / Startbahn West nach Bohrinsel
                if (getTotalCount(Geldverdient) >= 11000) {
                    return true;
                }
                break;

            case 10:
                // No counter is involved, so this issue completes as soon as playerClass reports
                // bird 1 as owned, even on the first check after the counters were reset.
                if (playerClass.getImBesitz(1)) {
                    return true;
                }
                break;

            case 11:
                if (MissionErf[1] >= 2) {
                    return true;
                }
                break;

            case 12:
                if (Geldverdient[1] >= 12000) {
                    return true;
                }
                break;

            case 13:
                // Either condition is enough: 20000 money with no missions, or 5 missions with
                // less money.
                if (getTotalCount(Geldverdient) >= 20000 || getTotalCount(MissionErf) >= 5) {
                    return true;
                }
                break;

            case 14:
                // Counts birds with at least one mission, not missions: {3, 1, 0, 0} gives 2 and
                // passes, while {5, 0, 0, 0} gives 1 and fails.
                int geflogen = 0;
                foreach (int a in MissionErf) {
                    geflogen += a > 0 ? 1 : 0;
                }
                if (geflogen >= 2) {
                    return true;
                }
                break;

            case 15:
                if (getTotalCount(FluegeohneCrash) >= 3) {
                    return true;
                }
                break;

            case 16: // Weihnachten
                if (MissionErf[0] >= 3) {
                    return true;
                }
                break;

            case 17: // schnellster vogel
                if ((HangarRep + HangarUpdate) >= 4) { // 2x reperatur + 2x Upgrade
                    return true;
                }
                break;

            case 18:
                if (getTotalCount(Geldverdient) >= 20000) {
                    return true;
                }
                break;

            case 19:
                if (getTotalCount(FluegeohneCrash) >= 3) {
                    return true;
                }
                break;

            case 20:
                if (playerClass.getImBesitz(2)) {
                    return true;
                }
                break;

            case 21: // bedingung für zeugenaussage
                // Needs three crash-free flights by bird 2; crash keeps crashes of the other birds
                // from clearing this count during this issue.
                if (FluegeohneCrash[2] >= 3) {
                    return true;
                }
                break;

            case 22:
                if (getTotalCount(MissionErf) >= 3) {
                    return true;
                }
                break;

            case 23:
                if (MissionErf[1] >= 2) {
                    return true;
                }
                break;

            case 24:
                if (MissionErf[0] >= 3) {
                    return true;
                }
                break;

            case 25:
                if (getTotalCount(FluegeohneCrash) >= 4) {
                    return true;
                }
                break;

            case 26: // schnellster Vogel gemacht...
                if ((HangarRep + HangarUpdate) >= 2) {
                    return true;
                }
                break;

            case 27:
                if (Geldverdient[2] >= 30000) {
                    return true;
                }
                break;

            case 28:
                if (getTotalCount(MissionErf) >= 8) {
                    return true;
                }
                break;

            case 29:
                if (getTotalCount(Geldverdient) >= 32000) {
                    return true;
                }
                break;

            case 30:
                if (playerClass.getImBesitz(3)) {
                    return true;
                }
                break;

            case 31: // Vereinigung
                // a > 2 means three or more missions, and all four birds must get there: {3, 3, 3,
                // 2} gives 3 and fails.
                int fliegerMitDreiMissionen = 0;
                foreach (int a in MissionErf) {
                    if (a > 2) {
                        fliegerMitDreiMissionen += 1;
                    }
                }
                if (fliegerMitDreiMissionen >= 4) {
                    return true;
                }
                break;

            case 32:
                if (MissionErf[3] >= 5) {
                    return true;
                }
                break;

            case 33:
                if (Geldverdient[3] >= 35000) {
                    return true;
                }
                break;

            case 34:
                if (FluegeohneCrash[3] >= 3) {
                    return true;
                }
                break;

            case 35:
                if ((HangarUpdate + HangarRep) >= 7) {
                    return true;
                }
                break;

            case 36:
                if (getTotalCount(Geldverdient) >= 37000) {
                    return true;
                }
                break;

            case 37:
                if (getTotalCount(MissionErf) >= 4) {
                    return true;
                }
                break;

            case 38:
                if (MissionErf[0] >= 3) {
                    return true;
                }
                break;

            case 39:
                if (getTotalCount(Geldverdient) >= 100000) {
                    return true;
                }
                break;

            case 40:
                if (getTotalCount(MissionErf) >= 5) {
                    return true;
                }
                break;

            case 41:
                // Same scheme as issue 31 with a stricter bound: a > 3, so every bird needs four
                // or more missions.
                int fliegerMitVierMissionen = 0;
                foreach (int a in MissionErf) {
                    if (a > 3) {
                        fliegerMitVierMissionen += 1;
                    }
                }
                if (fliegerMitVierMissionen >= 4) {
                    return true;
                }
                break;

            case 42:
                if (getTotalCount(FluegeohneCrash) >= 8) {
                    return true;
                }
                break;

            case 43: // schnellster kl.vogel
                if ((HangarRep + HangarUpdate) >= 3) {
                    return true;
                }
                break;

            case 44:
                if (MissionErf[0] >= 5) {
                    return true;
                }
                break;

            case 45:
                if (MissionErf[1] >= 5) {
                    return true;
                }
                break;

            case 46:
                if (MissionErf[2] >= 5) {
                    return true;
                }
                break;

            case 47:
                if (MissionErf[3] >= 5) {
                    return true;
                }
                break;

            case 48:
                if (getTotalCount(Geldverdient) >= 35000) {
                    return true;
                }
                break;

            case 49:
                if (getTotalCount(FluegeohneCrash) >= 5) {
                    return true;
                }
                break;

            case 50:
                if (Geldverdient[0] >= 40000) {
                    return true;
                }
                break;

            case 51:
                if (getTotalCount(MissionErf) >= 1) {
                    return true;
                }
                break;

            case 52:
                // Either 12 missions in total or a money total of 60000 completes this issue.
                if (getTotalCount(MissionErf) >= 12 || getTotalCount(Geldverdient) >= 60000) {
                    return true;
                }
                break;

            case 53:
                if (HangarRep >= 1) {
                    return true;
                }
                break;

            case 54:
                if (getTotalCount(MissionErf) >= 10) {
                    return true;
                }
                break;

            case 55:
                // Six crash-free flights by bird 3; as in issues 21 and 34, crash resets only the
                // crashing bird here.
                if (FluegeohneCrash[3] >= 6) {
                    return true;
                }
                break;

            case 56:
                if (getTotalCount(Geldverdient) >= 50000) {
                    return true;
                }
                break;

            case 57:
                if (getTotalCount(MissionErf) >= 5) {
                    return true;
                }
                break;

            case 58:
                if (getTotalCount(FluegeohneCrash) >= 10) {
                    return true;
                }
                break;

            case 59:
                if (Geldverdient[1] >= 45000) {
                    return true;
                }
                break;
        }
        // Reached by every case whose condition failed and by any issue number without a case.
        return false;
    }

    /// <summary>
    /// Builds the progress line for issue nr from the same counter that pruefeErfuellung tests plus
    /// a localized suffix, for example 2 missions in issue 3 give "2 " followed by text 520. Money
    /// values go through Hilfsfunktionen.FormatGTZ, plain counts are concatenated as they are.
    /// </summary>
    private string getStatus(int nr) {
        switch (nr) {
            case 0:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(517);

            case 1:
                return (HangarRep + HangarUpdate) + " " + BP_Sprache.Text(518);

            case 2:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(519);

            case 3:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(520);

            case 4:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(521);

            case 5:
                return HangarRep + " " + BP_Sprache.Text(522);

            case 6:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(523);

            case 7:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(524);

            case 8:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(525);

            case 9:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(526);

            // The ownership issues 10, 20 and 30 have no count to show, so only a fixed text is
            // returned.
            case 10:
                return BP_Sprache.Text(527);

            case 11:
                return MissionErf[1] + " " + BP_Sprache.Text(528);

            case 12:
                return Hilfsfunktionen.FormatGTZ(Geldverdient[1], 0, false) + " " + BP_Sprache.Text(529);

            case 13:
                // Shows both sides of the either-or condition, the money total first and then the
                // mission count.
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(530) + " " + getTotalCount(MissionErf) + " " + BP_Sprache.Text(531);

            case 14:
                // Same counting as case 14 in pruefeErfuellung: birds with at least one mission,
                // not missions.
                int geflogen = 0;
                foreach (int a in MissionErf) {
                    geflogen += a > 0 ? 1 : 0;
                }
                return BP_Sprache.Text(532) + " " + geflogen + " " + BP_Sprache.Text(533);

            case 15:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(534);

            case 16:
                return MissionErf[0] + " " + BP_Sprache.Text(535);

            case 17:
                return (HangarRep + HangarUpdate) + " " + BP_Sprache.Text(536);

            case 18:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(537);

            case 19:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(538);

            case 20:
                return BP_Sprache.Text(539);

            case 21:
                return FluegeohneCrash[2] + " " + BP_Sprache.Text(540);

            case 22:
                // Reuses text 520 from issue 3, which has the same condition of three missions in
                // total.
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(520);

            case 23:
                return MissionErf[1] + " " + BP_Sprache.Text(541);

            case 24:
                return MissionErf[0] + " " + BP_Sprache.Text(542);

            case 25:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(543);

            case 26:
                return (HangarRep + HangarUpdate) + " " + BP_Sprache.Text(544);

            case 27:
                return Hilfsfunktionen.FormatGTZ(Geldverdient[2], 0, false) + " " + BP_Sprache.Text(545);

            case 28:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(546);

            case 29:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(547);

            case 30:
                return BP_Sprache.Text(548);

            case 31:
                int fliegerMitDreiMissionen = 0;
                foreach (int a in MissionErf) {
                    // a > 2 matches case 31 in pruefeErfuellung, so the number shown is how many
                    // birds already have three or more missions.
                    fliegerMitDreiMissionen += a > 2 ? 1 : 0;
                }
                return BP_Sprache.Text(532) + " " + fliegerMitDreiMissionen + " " + BP_Sprache.Text(550);

            case 32:
                return MissionErf[3] + " " + BP_Sprache.Text(551);

            case 33:
                return Hilfsfunktionen.FormatGTZ(Geldverdient[3], 0, false) + " " + BP_Sprache.Text(552);

            case 34:
                return FluegeohneCrash[3] + " " + BP_Sprache.Text(553);

            case 35:
                return (HangarUpdate + HangarRep) + " " + BP_Sprache.Text(554);

            case 36:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(555);

            case 37:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(556);

            case 38:
                return MissionErf[0] + " " + BP_Sprache.Text(557);

            case 39:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(558);

            case 40:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(559);

            case 41:
                int fliegerMitVierMissionen = 0;
                foreach (int a in MissionErf) {
                    fliegerMitVierMissionen += a > 3 ? 1 : 0;
                }
                return BP_Sprache.Text(532) + " " + fliegerMitVierMissionen + " " + BP_Sprache.Text(560);

            case 42:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(561);

            case 43:
                return (HangarRep + HangarUpdate) + " " + BP_Sprache.Text(562);

            case 44:
                return MissionErf[0] + " " + BP_Sprache.Text(563);

            case 45:
                return MissionErf[1] + " " + BP_Sprache.Text(564);

            case 46:
                return MissionErf[2] + " " + BP_Sprache.Text(565);

            case 47:
                return MissionErf[3] + " " + BP_Sprache.Text(566);

            case 48:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(549);

            case 49:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(567);

            case 50:
                return Hilfsfunktionen.FormatGTZ(Geldverdient[0], 0, false) + " " + BP_Sprache.Text(568);

            case 51:
                // Same condition as issue 0, one mission in total, and the same suffix text.
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(517);

            case 52:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(569) + " " + getTotalCount(MissionErf) + " " + BP_Sprache.Text(570);

            case 53:
                return HangarRep + " " + BP_Sprache.Text(571);

            case 54:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(572);

            case 55:
                return FluegeohneCrash[3] + " " + BP_Sprache.Text(573);

            case 56:
                return Hilfsfunktionen.FormatGTZ(getTotalCount(Geldverdient), 0, false) + " " + BP_Sprache.Text(574);

            case 57:
                return getTotalCount(MissionErf) + " " + BP_Sprache.Text(531);

            case 58:
                return getTotalCount(FluegeohneCrash) + " " + BP_Sprache.Text(575);

            case 59:
                return Hilfsfunktionen.FormatGTZ(Geldverdient[1], 0, false) + " " + BP_Sprache.Text(576);
        }
        // Returned only for an issue number without a case, that is outside 0 to 59.
        return "No Status Text defined!";
    }

    /// <summary>
    /// Sums all entries, so an empty array gives 0; with the four-bird arrays {1, 0, 2, 0} gives 3.
    /// </summary>
    int getTotalCount(int[] intArray) {
        int Count = 0;
        for (int i = 0; i < intArray.Length; i++) {
            Count += intArray[i];
        }

        return Count;
    }

    /// <summary>
    /// Uses GUI calls, so it belongs in an OnGUI pass. Each call either advances the issue or draws
    /// the page, never both, so the next issue's page first appears on the following call.
    /// </summary>
    public void PaintZeitung(Rect wo, BP_GUI_Token gui_Token) {
        int naechsteMeldung = Meldung;

        // check auf Bedingungen, wenn alle Bedingungen erfüllt wurden, einfach zur nächsten Meldung wechseln
        if (pruefeErfuellung()) {
            naechsteMeldung = Meldung + 1;
            // Completing issue 59 gives 60, past the last entry, so a random issue from 40 to 59
            // is picked instead, as the int form of Random.Range excludes the upper bound; from
            // then on the player keeps cycling through that range and an issue may come up again.
            if (naechsteMeldung >= 60) {
                naechsteMeldung = UnityEngine.Random.Range(40, 60);
            }
            // The new number is stored before the counters are cleared, and nothing is drawn on
            // this call.
            setMeldung(naechsteMeldung);
            ResetWerte();
        } else {
            // ist nicht alles erfüllt, einfach malen
            configGUI();
            // The background comes from the caller's gui_Token and is stretched over the whole
            // page rect.
            GUI.DrawTexture(zeitungRect, gui_Token.BoxZeitung);

            // Inside this group the label rects are offsets from the page's top-left corner, so
            // moving zeitungRect moves all four labels with it.
            GUI.BeginGroup(new Rect(zeitungRect.x, zeitungRect.y, zeitungRect.width, zeitungRect.height));
            Lcaption.Paint();
            Ltext.Paint();
            Linstruction.Paint();
            Lstatus.Paint();
            GUI.EndGroup();

            // Drawn outside the group in screen coordinates: a square to the right of the body
            // text, level with the caption. With the default rects x = 569 + 60 + 400 + 10 = 1039,
            // y = 300 + 160 = 460, and each side is 782 - 400 - 60 - 85 = 237 pixels.
            GUI.DrawTexture(new Rect(zeitungRect.x + textRect.width + textRect.x + 10, zeitungRect.y + ueberRect.y, zeitungRect.width - textRect.width - textRect.x - 85, zeitungRect.width - textRect.width - textRect.x - 85), ZGrafiken[Grafiknr[Meldung]]);
        }
    }

    /// <summary>
    /// Copies the current issue's texts and the inspector layout values into the four labels; it
    /// runs on every paint, so changes to Meldung, the counters or the rect and size fields show on
    /// the next frame.
    /// </summary>
    private void configGUI() {
        Lcaption.m_Text = Ueberschrift[Meldung];
        Lcaption.m_Fontgr = ueberSize;
        Lcaption.m_Groesse = ueberRect;
        Lcaption.m_Alligment = (int)BP_Label.alligment.UpperLeft;
        Lcaption.m_Farbe = 1;

        Ltext.m_Text = Text[Meldung];
        Ltext.m_Fontgr = textSize;
        Ltext.m_Groesse = textRect;
        Ltext.m_Alligment = (int)BP_Label.alligment.UpperLeft;
        Ltext.m_Farbe = 1;

        Linstruction.m_Text = Instruktion[Meldung];
        Linstruction.m_Fontgr = instrSize;
        Linstruction.m_Groesse = instrRect;
        Linstruction.m_Alligment = (int)BP_Label.alligment.UpperLeft;
        Linstruction.m_Farbe = 9;
        Linstruction.m_FontStyle = FontStyle.Italic;

        // getStatus reads the counters live, so the progress shown matches the values
        // pruefeErfuellung has just checked on this call.
        Lstatus.m_Text = getStatus(Meldung);
        Lstatus.m_Fontgr = statusSize;
        Lstatus.m_Groesse = statusRect;
        Lstatus.m_Alligment = (int)BP_Label.alligment.UpperRight;
        Lstatus.m_Farbe = 10;
    }
}
