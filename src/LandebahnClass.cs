/*
 * Moves a set of helper transforms onto one of several stored marker lines, chosen by a target
 * number and a line index. The markers live in Inspector-filled Transform arrays: two landebahn
 * groups and fourteen buschbahn groups, each with three lines of slots that match
 * landeHelferObjekte index for index. setLandePositions copies every marker's world position onto
 * the helper at the same index and counts the pairs it moved. getAnzahlLandehelfer reports that
 * count, so a caller reads it only after positioning. Start hands the renderer to a shared helper
 * with a fixed value, but only when RenderQ is set.
 */
using UnityEngine;

/// <summary>
/// Component state is the marker arrays set in the Inspector plus one private counter.
/// setLandePositions writes the counter and getAnzahlLandehelfer reads it, so they must be called
/// in that order for the count to mean anything.
/// </summary>
public class LandebahnClass : MonoBehaviour
{
    /// <summary>
    /// Read only once, in Start. Changing it after the component has started has no effect on the
    /// renderer.
    /// </summary>
    public bool RenderQ;
    public GameObject flugzeugPositionator;


    /// <summary>
    /// Number of helper/marker pairs moved by the most recent setLandePositions call. It is private
    /// and starts at the int default of 0, so getAnzahlLandehelfer returns 0 until the first
    /// positioning.
    /// </summary>
    private int anzahlLandehelfer;

    public bool hatZwischenpunkte;

    public int nummer;

    //ZIel-Bahn 1, richtung 1
    #region Ziel-Bahnen
    public Transform[] landeHelferObjekte = new Transform[9];
    /// <summary>
    /// The three landebahnEins lines are read when zielbahnNummer is 1, and welche 0, 1 and 2 pick
    /// _Eins, _Zwei and _Drei. Slot i of the chosen line is copied onto slot i of
    /// landeHelferObjekte, so the order of entries here sets which helper lands where. Public
    /// serialized arrays take their size and contents from the Inspector, so 9 is only the starting
    /// length.
    /// </summary>
    public Transform[] landebahnEins_Eins = new Transform[9];
    public Transform[] landebahnEins_Zwei = new Transform[9];
    public Transform[] landebahnEins_Drei = new Transform[9];
    //ZIel-Bahn 2, richtung 1

    public Transform[] landebahnZwei_Eins = new Transform[9];
    /// <summary>
    /// landebahnZwei_Eins above and these two lines are used for zielbahnNummer 2, with the same
    /// per-slot pairing against landeHelferObjekte.
    /// </summary>
    public Transform[] landebahnZwei_Zwei = new Transform[9];
    public Transform[] landebahnZwei_Drei = new Transform[9];

    //Buschbahn 1
    /// Fast alle Bahnen
    /// haben bis zu 3 Richtungen...
    /// die Plätze werden auf drei
    /// Arrays mit Platz auf 9 Flugzeuge
    /// und natürlich 3 Linien verteilt.
    
    public Transform[] buschbahnEins_Eins = new Transform[9];
    /// <summary>
    /// The buschbahnEins lines are read for zielbahnNummer 3. From here on each buschbahn group n
    /// is selected by zielbahnNummer n + 2.
    /// </summary>
    public Transform[] buschbahnEins_Zwei = new Transform[9];
    public Transform[] buschbahnEins_Drei = new Transform[9];



    //Buschbahn 2
    public Transform[] buschbahnZwei_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 4; welche 0, 1, 2 still map to _Eins, _Zwei, _Drei.
    /// </summary>
    public Transform[] buschbahnZwei_Zwei = new Transform[9];
    public Transform[] buschbahnZwei_Drei = new Transform[9];

    //Buschbahn 3
    public Transform[] buschbahnDrei_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 5.
    /// </summary>
    public Transform[] buschbahnDrei_Zwei = new Transform[9];
    public Transform[] buschbahnDrei_Drei = new Transform[9];

    //Buschbahn 4
    public Transform[] buschbahnVier_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 6.
    /// </summary>
    public Transform[] buschbahnVier_Zwei = new Transform[9];
    public Transform[] buschbahnVier_Drei = new Transform[9];

    //Buschbahn 5
    public Transform[] buschbahnFuenf_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 7. For example, zielbahnNummer 7 with welche 2 reads
    /// buschbahnFuenf_Drei.
    /// </summary>
    public Transform[] buschbahnFuenf_Zwei = new Transform[9];
    public Transform[] buschbahnFuenf_Drei = new Transform[9];

    //Buschbahn 6
    public Transform[] buschbahnSechs_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 8.
    /// </summary>
    public Transform[] buschbahnSechs_Zwei = new Transform[9];
    public Transform[] buschbahnSechs_Drei = new Transform[9];

    //Buschbahn 7
    public Transform[] buschbahnSieben_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 9.
    /// </summary>
    public Transform[] buschbahnSieben_Zwei = new Transform[9];
    public Transform[] buschbahnSieben_Drei = new Transform[9];

    //Buschbahn 8
    public Transform[] buschbahnAcht_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 10.
    /// </summary>
    public Transform[] buschbahnAcht_Zwei = new Transform[9];
    public Transform[] buschbahnAcht_Drei = new Transform[9];

    //Buschbahn 9
    public Transform[] buschbahnNeun_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 11.
    /// </summary>
    public Transform[] buschbahnNeun_Zwei = new Transform[9];
    public Transform[] buschbahnNeun_Drei = new Transform[9];

    //Buschbahn 10
    public Transform[] buschbahnZehn_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 12.
    /// </summary>
    public Transform[] buschbahnZehn_Zwei = new Transform[9];
    public Transform[] buschbahnZehn_Drei = new Transform[9];

    //Buschbahn 11
    public Transform[] buschbahnElf_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 13.
    /// </summary>
    public Transform[] buschbahnElf_Zwei = new Transform[9];
    public Transform[] buschbahnElf_Drei = new Transform[9];

    //Buschbahn 12
    public Transform[] buschbahnZwoelf_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 14.
    /// </summary>
    public Transform[] buschbahnZwoelf_Zwei = new Transform[9];
    public Transform[] buschbahnZwoelf_Drei = new Transform[9];

    //Bahn 13
    public Transform[] buschbahnDreizehn_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 15, even though the heading above calls it Bahn 13; it is the
    /// thirteenth buschbahn group.
    /// </summary>
    public Transform[] buschbahnDreizehn_Zwei = new Transform[9];
    public Transform[] buschbahnDreizehn_Drei = new Transform[9];

    //Bahn 14
    public Transform[] buschbahnVierzehn_Eins = new Transform[9];
    /// <summary>
    /// Selected by zielbahnNummer 16, the highest value setLandePositions handles.
    /// </summary>
    public Transform[] buschbahnVierzehn_Zwei = new Transform[9];
    public Transform[] buschbahnVierzehn_Drei = new Transform[9];

    #endregion
    #region Lauf-Position/Zwischenpunkte
    /// <summary>
    /// Transform-Array der Laufpositionen.
    /// </summary>
    public Transform[] laufPositionen = new Transform[3];
    #endregion
    // Use this for initialization
    void Start()
    {
        // Start runs once per component, so this check happens only once per object.
        if (RenderQ)
        {
            // this.renderer is the legacy shortcut to the attached Renderer. It is passed together
            // with the fixed value 2500 to Hilfsfunktionen.Set_RenderQue.
            Hilfsfunktionen.Set_RenderQue(this.renderer, 2500);
        }
    }

    #region Methoden
    /// <summary>
    /// Returns the count left by the last setLandePositions call, not the number of helpers in the
    /// array. With no call yet, or after a call whose numbers matched no case, it is 0.
    /// </summary>
    public int getAnzahlLandehelfer()
    {
        // The value is only as current as the last positioning. Moving markers or helpers
        // afterwards does not change it.
        return anzahlLandehelfer;
    }

    /// <summary>
    /// zielbahnNummer (1 to 16) picks the marker group and welche (0 to 2) picks one of its three
    /// lines. Each non-null marker's world position is then copied onto the helper at the same
    /// index. Example: zielbahnNummer 5 and welche 1 read buschbahnDrei_Zwei; if its slots 0 to 3
    /// are filled and the rest are null, helpers 0 to 3 move and the count becomes 4.
    /// </summary>
    public void setLandePositions(int welche, int zielbahnNummer)
    {
        // The reset comes before the switch, so the count covers only this call. Without it,
        // repeated calls would keep adding to the old total. Values outside the handled ranges
        // also end here with a count of 0.
        anzahlLandehelfer = 0;

        // Values 1 and 2 go to the landebahn groups and 3 to 16 go to buschbahn groups 1 to 14.
        // There is no default branch, so any other value, including 0 or a negative number, moves
        // nothing and leaves the count at 0.
        switch (zielbahnNummer)
        {

            #region Landen and Bahn EINS
            // Target 1 reads the landebahnEins lines.
            case 1:
                // welche 0, 1 and 2 select _Eins, _Zwei and _Drei. Like the outer switch there is
                // no default, so 3 or -1 leave every helper where it was and the count at 0.
                switch (welche)
                {
                    case 0:
                        // The loop length comes from the chosen marker line, not from
                        // landeHelferObjekte. The helper array therefore needs at least as many
                        // slots as the line, or indexing it would go past its end.
                        for (int i = 0; i < landebahnEins_Eins.Length; i++)
                        {
                            // A slot is skipped when either the helper or the marker is null. The
                            // helper at that index then keeps whatever position it had before,
                            // possibly from an earlier call with another line.
                            if (landeHelferObjekte[i] != null && landebahnEins_Eins[i] != null)
                            {
                                // Transform.position is a world-space Vector3 value, so the helper
                                // gets a snapshot. It does not follow the marker if the marker
                                // moves later, and its rotation and scale stay unchanged.
                                landeHelferObjekte[i].position = landebahnEins_Eins[i].position;

                                // The counter only grows for slots that were actually moved, so
                                // gaps lower it. Example: markers in slots 0, 1 and 5 give a count
                                // of 3 even though slot 5 was used.
                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // welche 1 uses landebahnEins_Zwei with the same null skipping and counting.
                    case 1:
                        for (int i = 0; i < landebahnEins_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && landebahnEins_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = landebahnEins_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // welche 2 uses landebahnEins_Drei; it is the last line this group handles.
                    case 2:
                        for (int i = 0; i < landebahnEins_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && landebahnEins_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = landebahnEins_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                // Leaves the outer switch. The inner break only ended the welche branch.
                break;
            #endregion

            #region Bahn 2
            // Target 2 repeats the case 1 logic on the landebahnZwei lines. A helper left out here
            // because its marker is null keeps its old position.
            case 2:
                switch (welche)
                {
                    // welche 0 reads landebahnZwei_Eins.
                    case 0:
                        for (int i = 0; i < landebahnZwei_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && landebahnZwei_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = landebahnZwei_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // welche 1 reads landebahnZwei_Zwei.
                    case 1:
                        for (int i = 0; i < landebahnZwei_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && landebahnZwei_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = landebahnZwei_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // welche 2 reads landebahnZwei_Drei.
                    case 2:
                        for (int i = 0; i < landebahnZwei_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && landebahnZwei_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = landebahnZwei_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 3/Buschbahn 1
            // Target 3 is the first buschbahn case. Every case from here to 16 has the same shape:
            // pick one of three lines, copy positions slot by slot, and count the moved pairs.
            case 3:
                switch (welche)
                {
                    case 0:
                        // The bound is buschbahnEins_Eins.Length, so resizing that array in the
                        // Inspector directly changes how many helper slots this branch visits.
                        for (int i = 0; i < buschbahnEins_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnEins_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnEins_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnEins_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnEins_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnEins_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnEins_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnEins_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnEins_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 4/Buschbahn 2
            // Target 4 uses the buschbahnZwei lines.
            case 4:
                switch (welche)
                {
                    case 0:
                        // If every slot of buschbahnZwei_Eins is null, no helper moves and the
                        // count stays 0, the same result as an unknown zielbahnNummer.
                        for (int i = 0; i < buschbahnZwei_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwei_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwei_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnZwei_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwei_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwei_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnZwei_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwei_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwei_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 5/Buschbahn 3
            // Target 5 uses the buschbahnDrei lines.
            case 5:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnDrei_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDrei_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDrei_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // Example: zielbahnNummer 5 and welche 1 end here and copy
                    // buschbahnDrei_Zwei[i] onto landeHelferObjekte[i] for each slot where both
                    // are set.
                    case 1:
                        for (int i = 0; i < buschbahnDrei_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDrei_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDrei_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnDrei_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDrei_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDrei_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 6/Buschbahn 4
            // Target 6 uses the buschbahnVier lines.
            case 6:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnVier_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVier_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVier_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnVier_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVier_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVier_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnVier_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVier_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVier_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 7/Buschbahn 5
            // Target 7 uses the buschbahnFuenf lines.
            case 7:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnFuenf_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnFuenf_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnFuenf_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnFuenf_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnFuenf_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnFuenf_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    // welche 2 for target 7 reads buschbahnFuenf_Drei.
                    case 2:
                        for (int i = 0; i < buschbahnFuenf_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnFuenf_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnFuenf_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 8/Buschbahn 6
            // Target 8 uses the buschbahnSechs lines.
            case 8:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnSechs_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSechs_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSechs_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnSechs_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSechs_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSechs_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnSechs_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSechs_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSechs_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 9/Buschbahn7
            // Target 9 uses the buschbahnSieben lines.
            case 9:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnSieben_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSieben_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSieben_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnSieben_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSieben_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSieben_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnSieben_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnSieben_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnSieben_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 10/Buschbahn 8
            // Target 10 uses the buschbahnAcht lines.
            case 10:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnAcht_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnAcht_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnAcht_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnAcht_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnAcht_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnAcht_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnAcht_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnAcht_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnAcht_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 11/Buschbahn9
            // Target 11 uses the buschbahnNeun lines.
            case 11:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnNeun_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnNeun_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnNeun_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnNeun_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnNeun_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnNeun_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnNeun_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnNeun_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnNeun_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 12/Buschbahn10
            // Target 12 uses the buschbahnZehn lines.
            case 12:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnZehn_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZehn_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZehn_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnZehn_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZehn_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZehn_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnZehn_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZehn_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZehn_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 13/Buschbahn11
            // Target 13 uses the buschbahnElf lines.
            case 13:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnElf_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnElf_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnElf_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnElf_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnElf_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnElf_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnElf_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnElf_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnElf_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 14/Buschbahn12
            // Target 14 uses the buschbahnZwoelf lines.
            case 14:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnZwoelf_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwoelf_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwoelf_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnZwoelf_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwoelf_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwoelf_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnZwoelf_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnZwoelf_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnZwoelf_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 15/Buschbahn13
            // Target 15 uses the buschbahnDreizehn lines.
            case 15:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnDreizehn_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDreizehn_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDreizehn_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnDreizehn_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDreizehn_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDreizehn_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        for (int i = 0; i < buschbahnDreizehn_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnDreizehn_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnDreizehn_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                break;
            #endregion

            #region Bahn 16/Buschbahn14
            // Target 16 is the last handled value and uses the buschbahnVierzehn lines. Anything
            // above 16 matches no case.
            case 16:
                switch (welche)
                {
                    case 0:
                        for (int i = 0; i < buschbahnVierzehn_Eins.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVierzehn_Eins[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVierzehn_Eins[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 1:
                        for (int i = 0; i < buschbahnVierzehn_Zwei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVierzehn_Zwei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVierzehn_Zwei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                    case 2:
                        // The final branch reads buschbahnVierzehn_Drei with the same null
                        // skipping. Its count is what getAnzahlLandehelfer returns afterwards.
                        for (int i = 0; i < buschbahnVierzehn_Drei.Length; i++)
                        {
                            if (landeHelferObjekte[i] != null && buschbahnVierzehn_Drei[i] != null)
                            {
                                landeHelferObjekte[i].position = buschbahnVierzehn_Drei[i].position;

                                anzahlLandehelfer++;
                            }
                        }
                        break;
                }

                // After this break the method returns without further work. The moved helpers and
                // the count are its only results.
                break;
            #endregion

        }

    }
    #endregion


}
