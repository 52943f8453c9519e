/*
 * Holds the herd pool shared with animalPoint: herdenObjekte plus the parallel herdenZustand (in
 * use) and herdenTyp arrays, which must be at least as long. Start finds the plane changer and
 * pilot, clears the use flags, copies each herd's type and deactivates its animals. It sets ready
 * only if both lookups succeeded.
 */
using UnityEngine;

public class faunaController : MonoBehaviour
{
    public herdController[] herdPrefabs;
    public PlaneChanger planeChanger;
    public Transform player;
    public bool ready;
    public float spawnRadius = 500;
    public herdController[] herdenObjekte;
    public bool[] herdenZustand;
    public int[] herdenTyp;

    public bool randomSpawn = true;

    // Use this for initialization
    void Start()
    {
        planeChanger = GameObject.Find("startbahn_O").GetComponent<PlaneChanger>();
        player = GameObject.Find("_MAIN").GetComponent<SteuerScript>().pilotScript.transform;
        for (int i = 0; i < herdenObjekte.Length; i++)
        {
            herdenZustand[i] = false;
            herdenTyp[i] = herdenObjekte[i].herdenTyp;
            herdenObjekte[i].deactivateAnimalsZeitversatz();
        }

        if (planeChanger != null && player!=null)
        {
            ready = true;
        }
        else
        {
            ready = false;
        }
    }

    public herdController getHerde(int zielTyp, bool fuerMission)
    {
        for (int i = 0; i < herdenObjekte.Length; i++)
        {
            // The first free herd of zielTyp is preferred; if none is free, the first free herd of
            // any type is used. Either way it is marked used here.
            if (herdenTyp[i] == zielTyp && herdenZustand[i] == false)
            {
                herdenZustand[i] = true;
                Debug.Log("Herde vom Typ " + zielTyp + " gefunden");
                return herdenObjekte[i];
            }
        }
        for (int i = 0; i < herdenObjekte.Length; i++)
        {
            if (herdenZustand[i] == false)
            {
                herdenZustand[i] = true;
                Debug.Log("Keine Herde vom Typ " + zielTyp + " gefunden, Ersatz: "+i);
                return herdenObjekte[i];
            }
        }
        Debug.Log("Keine Herde gefunden, gar keine!");
        // With every herd in use it pauses the editor and returns null, so callers must handle
        // null.
        Debug.Break();
        return null;
    }
}
