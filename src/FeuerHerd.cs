/*
 * Shows a fire's strength by switching on the first N of five objects, where N rises by one for
 * every 20 points of strength; setFeuerStaerke computes N and activateFeuerherde applies it.
 */
using UnityEngine;
public class FeuerHerd : MonoBehaviour
{

    public GameObject[] feuerObjekte = new GameObject[5];
    private int aktiveFeuer;


    public void initFeuer(int grundStaerke)
    {
        setFeuerStaerke(grundStaerke);
    }

    /// <summary>
    /// Leaves aktiveFeuer unchanged, so a later activateFeuerherde call restores the last strength.
    /// </summary>
    public void abschalten()
    {
        for(int i = 0; i<5; i++)
        {
            feuerObjekte[i].SetActive(false);
        }
    }

    /// <summary>
    /// The thresholds are strict: 55 gives 3 (objects 0–2 on), 20 gives 1, 81 and above give all 5,
    /// and zero or less gives 0.
    /// </summary>
    public void setFeuerStaerke(int neueStaerke)
    {
        if(neueStaerke > 80)
        {
            aktiveFeuer = 5;
        }
        else if(neueStaerke > 60)
        {
            aktiveFeuer = 4;
        }
        else if(neueStaerke > 40)
        {
            aktiveFeuer = 3;
        }
        else if(neueStaerke > 20)
        {
            aktiveFeuer = 2;
        }
        else if(neueStaerke > 0)
        {
            aktiveFeuer = 1;
        }
        else
        {
            aktiveFeuer = 0;
        }
        activateFeuerherde();
    }

    public void activateFeuerherde()
    {
        for(int i = 0; i<5; i++)
        {
            if(i+1<=aktiveFeuer)
            {
                feuerObjekte[i].SetActive(true);
            }
            else
            {
                feuerObjekte[i].SetActive(false);
            }
        }
    }
}
