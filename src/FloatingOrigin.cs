/*
 * Keeps the flying camera near the world origin. When the camera's horizontal distance passes a
 * threshold, every root transform (plus named extras) is moved back by that offset, the map and
 * GUI offsets are corrected, and active parented particle systems are switched off. Setup takes
 * two LateUpdate passes after the terrain loads: the first finds TerrainCulling, and the next
 * collects all transforms and particle systems, sets ready and starts an Invoke chain that
 * advances the loading screen. The static Erstversetzung marks the first placement, which skips
 * the in-flight checks.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Camera))]
public class FloatingOrigin : MonoBehaviour
{

    /// <summary>
    /// Horizontal distance in world units from the origin above which a shift happens.
    /// </summary>
    public float threshold = 100f;
	
	/// <summary>
	/// A snapshot taken in StartFinden; objects created later are only moved after the next
	/// StartFinden call, which each shift makes before moving anything.
	/// </summary>
	UnityEngine.Object[] transforms;
	UnityEngine.Object[] particel;
    public GameObject[] ObjekteVersetzen = new GameObject[0];
    public GameObject[] ObjekteNichtVersetzen = new GameObject[0];
    /// <summary>
    /// Static: each shift sets it 10 s ahead, and later shifts wait until it passes, except during
    /// the first placement.
    /// </summary>
    public static float AusschlussTimer = 0;
    /// <summary>
    /// Static time of the last collision; shifts wait until 3 s after it.
    /// </summary>
    public static float letzteCollision;
    private GameObject agameOb;
    private TerrainCulling tc;
    public PilotScript pilotScript;
    public mapController mapC;
    public FlugGUI flugGUI;
    private bool ready;
    public static bool Erstversetzung;

    void Start()
    {
        Erstversetzung = true;
        ready = false;
        // Found by object name at Start, replacing any value set in the inspector.
        flugGUI = (FlugGUI)GameObject.Find("FlugGUI").GetComponent("FlugGUI");
    }

    /// <summary>
    /// Takes over another instance's settings and disables that instance, so only this one shifts.
    /// </summary>
    public void CopyValue(FloatingOrigin so)
    {
        ObjekteVersetzen = so.ObjekteVersetzen;
        ObjekteNichtVersetzen = so.ObjekteNichtVersetzen;
        pilotScript = so.pilotScript;
        mapC = so.mapC;
        threshold = so.threshold;
        so.enabled = false;
    }

    public void StartFinden()
    {
        // The first call only looks up TerrainCulling, and only once the terrain has loaded; ready
        // stays false until a later call gets past this.
        if (tc == null)
        {
            if (SteuerScript.Terraingeladen)
            {
                tc = (TerrainCulling)GameObject.Find("Terrains").GetComponent("TerrainCulling");
            }
            return;
        }

        StartEmiter();
        transforms = FindObjectsOfType(typeof(Transform));
        ready = true;
        Invoke("StarteSpielL", 0.3f);
    }
    /// <summary>
    /// Loading-screen chain: 70 after 0.3 s, 80 after another 0.6 s, then StarteSpielF after a
    /// further 0.2 s.
    /// </summary>
    void StarteSpielL()
    {
        SteuerScript.SetzeLadeSchirm(70);
        Invoke("StarteSpiel", 0.6f);
    }

    void StarteSpiel()
    {
        SteuerScript.SetzeLadeSchirm(80);
        Invoke("StarteSpielF", 0.2f);
    }
    /// <summary>
    /// Polls once a second until progress is exactly 90, then sets it to 100; stops if progress is
    /// already 100 or more.
    /// </summary>
    void StarteSpielF()
    {
        if (SteuerScript.Startfortschritt >= 100)
        {
            return;
        }
        if (SteuerScript.Startfortschritt == 90)
        {
            SteuerScript.SetzeLadeSchirm(100);
        }
        else
        {
            Invoke("StarteSpielF", 1f);
        }
    }

    /// <summary>
    /// Invoked 6 s after the first placement shift; sets progress to 110 unless it is already 110.
    /// </summary>
    void StarteJetzt()
    {
        if (SteuerScript.Startfortschritt == 110)
        {
            return;
        }
        SteuerScript.SetzeLadeSchirm(110);
    }


    public void StartEmiter()
    {
		particel = null;
		particel = FindObjectsOfType(typeof(ParticleSystem));
        
    }

    /// <summary>
    /// LateUpdate runs after the frame's Update calls, so the camera position read here is final
    /// for the frame.
    /// </summary>
    void LateUpdate()
    {
        //mache Terrain sobald es geladen ist einsetzbar
        if (SteuerScript.Terraingeladen && !ready)
        {
            StartFinden();
        }

        if (!ready)
        {
            return;
        }
        //finde Abweichung vom NullPunkt
        Vector3 cameraPos = gameObject.transform.position;
        // Height is never shifted; only the ground-plane offset is removed.
        cameraPos.y = 0;

        //nur wenn der Spieler im Flieger sitzt kommt es zur Versetzung
        if (!Erstversetzung)
        {
			if (!pilotScript.istImFlieger())return;
			if (pilotScript.istImHangar())return;

            // In flight, a shift needs more than 900 feet of altitude or at least 20000 units of
            // distance; at 500 feet and 15000 units nothing moves.
            if (flugGUI.altitudeFuss <= 900 && cameraPos.magnitude < 20000)return;

			if (letzteCollision >= Time.time - 3)return;

			if (AusschlussTimer > Time.time)return;
        }


        //behebe den seltenen Fehler, wenn der Spieler im Flieger sitzt und noch nicht alle Objekte geladen wurden!
        if (SteuerScript.Startfortschritt < 100)
        {
            // While progress is below 100, the camera is set back to the origin and nothing
            // shifts.
            gameObject.transform.position = new Vector3(0, 0, 0);
            return;
        }
        

        // During the first placement, once progress is past 100 and the camera is within 500
        // units, the placement ends without a shift.
        if ((cameraPos.magnitude < 500) && Erstversetzung && (SteuerScript.Startfortschritt > 100))
        {
            Erstversetzung = false;
            return;
        }

        

        //wenn der Punkt zu weit vom 0-Punkt weg ist!
        if (cameraPos.magnitude > threshold || (Erstversetzung && SteuerScript.Startfortschritt < 110))
        {
            // With threshold 100, a camera at (300, 0, 400) has magnitude 500, so the roots move
            // by (-300, 0, -400) and both Offsets drop by (300, 0, 400).
            StartFinden();
            AusschlussTimer = Time.time + 10;
            mapC.Offset -= cameraPos;
            flugGUI.Offset -= cameraPos;

			if (Erstversetzung && SteuerScript.Startfortschritt < 110) {
                Invoke("StarteJetzt", 6.0f);
            }
            else
            {
                Erstversetzung = false;
            }
		
			foreach (UnityEngine.Object thisTran in transforms)
			{
				Transform thisTransform = (Transform) thisTran;
                // Only roots and listed names are moved, because children follow their parent and
                // would otherwise be shifted twice.
                if (thisTran != null && (thisTransform.parent == null || zuVersetzen(thisTransform.gameObject.name)))
                {
                    if (!nichzuVersetzen(thisTransform.gameObject.name))
                    {
                        // DeaktivateAll gets true after the first placement and false during it.
                        if (thisTransform.tag == "Terrain")
                        {
                            if (!Erstversetzung)
                            {
                                tc.DeaktivateAll(true);
                            }
                            else
                            {
                                tc.DeaktivateAll(false);
                            }
                            thisTransform.position -= cameraPos;
                        }
                        else
                        {
                            thisTransform.position -= cameraPos;
                        }

                    }
                }
            }
           

            // The first placement ends once progress reaches 100 or the camera is within 1 unit of
            // the origin.
            if (Erstversetzung)
            {
                if ((SteuerScript.Startfortschritt >= 100) || (cameraPos.magnitude <= 1))
                {
                    Erstversetzung = false;
                }

            }

            foreach (UnityEngine.Object thisEff in particel)
            {
                if (thisEff.GetType() == typeof(ParticleSystem))
                {
                    ParticleSystem thisParti = (ParticleSystem)thisEff;
                    if (thisParti != null && thisParti.gameObject.activeSelf &&
                        thisParti.gameObject.transform.parent != null)
                    {
                        // A DustController on the parent gets a StopTime one second ahead; objects
                        // tagged Feuer stay active.
                        DustController dCon = thisParti.gameObject.transform.parent.gameObject.GetComponent<DustController>();
                        if (dCon != null)
                        {
                            dCon.StopTime = Time.time + 1.0f;
                        }
                        if (thisParti.gameObject.tag != "Feuer")
                        {
                            thisParti.gameObject.SetActive(false);
                        }
                        else
                        {
                            Debug.Log("Feuer darf nicht abgeschaltet werden!");
                        }
                    }
                }
            }
        }

    }
    private bool zuVersetzen(string name)
    {
        for (int i = 0; i < ObjekteVersetzen.Length; i++)
        {
            if (ObjekteVersetzen[i].name == name)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Besides the inspector list, three hard-coded names are always excluded.
    /// </summary>
    private bool nichzuVersetzen(string name)
    {
        for (int i = 0; i < ObjekteNichtVersetzen.Length; i++)
        {
            if (ObjekteNichtVersetzen[i].name == name)
            {
                return true;
            }
        }
        if (name == "UniStorm")
        {
            return true;
        }
        if (name == "UniStormPrefab_C")
        {
            return true;
        }
        if (name == "NuajObj")
        {
            return true;
        }
        return false;
    }
}
