/*
 * Each frame, reads the current aircraft's altitude through the PlaneChanger on the object named
 * startbahn_O. Once the scaled height passes 130, it lifts this object to Grundy + 0.6 on its
 * local Y axis, and drops it back to Grundy at 130 or below. The LOD flag makes each move happen
 * only on a crossing.
 */
using UnityEngine;

public class LB2LOD : MonoBehaviour
{
    public PlaneChanger planeChanger;

    bool LOD = false;

    public float Grundy = 0f;

    void Start()
    {
        planeChanger = GameObject.Find("startbahn_O").GetComponent<PlaneChanger>();

    }

    void Update()
    {
        int height = (int)planeChanger.aktflugzeug.GetAltitude();
        // The altitude is truncated to int before dividing, so 427 gives about 130.2 and switches,
        // while 426 gives about 129.9 and does not.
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
            transform.localPosition = new Vector3(transform.localPosition.x, Grundy + 0.6f, transform.localPosition.z);
        }
        else
        {
            LOD = false;
            transform.localPosition = new Vector3(transform.localPosition.x, Grundy, transform.localPosition.z);
        }
    }
}
