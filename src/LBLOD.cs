/*
 * Swaps between two mesh renderers by the current aircraft's altitude, using the same height test
 * as LB2LOD. Above a scaled height of 130 only LOD1 is drawn, otherwise only LOD0, and the LOD
 * flag limits switching to threshold crossings.
 */
using UnityEngine;

public class LBLOD : MonoBehaviour
{
    public PlaneChanger planeChanger;

    bool LOD = false;

    public MeshRenderer LOD0;
    public MeshRenderer LOD1;
    /// <summary>
    /// Update dereferences this on every frame, so startbahn_O with a PlaneChanger must exist at
    /// Start.
    /// </summary>
    void Start()
    {
        planeChanger = GameObject.Find("startbahn_O").GetComponent<PlaneChanger>();

    }

    void Update()
    {
        int height = (int)planeChanger.aktflugzeug.GetAltitude();
        float Hoehe = height / 3.28f;
        if (Hoehe > 130f)
        {
            if (!LOD)
            {
                LODAktiv(true);
            }
        }
        else if (LOD)
        {
            LODAktiv(false);
        }
    }

    void LODAktiv(bool aktiv)
    {
        if (aktiv)
        {
            LOD = true;
            LOD1.enabled = true;
            LOD0.enabled = false;
        }
        else
        {
            LOD = false;
            LOD1.enabled = false;
            LOD0.enabled = true;
        }
    }

}
