/*
 * Switches the view among a flight camera (SkyCam), a person camera and weather cameras (Nuaj and
 * UniStorm) found by name in the scene, driven by the static aktiveCam value. Each LateUpdate
 * first runs KameraUpdate, which copies the active camera's pose onto an inactive one. When
 * aktiveCam differs from lastCam, a one-time switch enables or disables cameras, sets near clip
 * planes and field of view, and points the static ZielPfeilClass and LaufZielPfeilClass references
 * at detection dummies under the new camera. CockpitCam is a separate public entry that sets lens
 * values without changing aktiveCam.
 */
using UnityEngine;

public class KameraSteuerung : MonoBehaviour
{
    public GameObject SkyCam;
    public GameObject PersonCam;
    public Camera TerrainCam;

    public GameObject Nuaj_FlugCam;
    public GameObject UniStorm_Cam;

    public GameObject DetailCam;

    /// <summary>
    /// Holds an AKTIVE_CAM value cast to int; because it is public and static it can be changed
    /// from outside, and LateUpdate reacts to any change on its next run.
    /// </summary>
    public static int aktiveCam;
    /// <summary>
    /// The last aktiveCam value whose switch setup has run; comparing against it makes that setup
    /// happen once per change rather than every frame.
    /// </summary>
    int lastCam;

    /// <summary>
    /// Near clip used for the flight views (FlugCam, UniStorm_FlugCam, Nuaj_FlugCam), while
    /// ClippingPerson (0.3) is used for the person views.
    /// </summary>
    float ClippingPlane = 0.7f;
    float ClippingPerson = 0.3f;

    void Start()
    {
        // Both start equal, so LateUpdate's switch does not run at startup; the FlugCam case's
        // setup, such as SkyCam's 0.7 near clip, only applies after switching away and back.
        aktiveCam = (int)AKTIVE_CAM.FlugCam;
        lastCam = (int)AKTIVE_CAM.FlugCam;

        
        PersonCam.SetActive(false);

        //für Pfeil setzen
        ZielPfeilClass.Kammera = SkyCam;
        // A path with a slash makes GameObject.Find look for a child of that name under
        // SkyMainCamera, so the arrows start out tied to the sky camera's dummies.
        ZielPfeilClass.KammeraDummy1 = GameObject.Find("SkyMainCamera/Cnt1_detectionDummy");
        ZielPfeilClass.KammeraDummy2 = GameObject.Find("SkyMainCamera/Cnt2_detectionDummy");

        LaufZielPfeilClass.Kammera = SkyCam;
        LaufZielPfeilClass.setKammeraDummy1( GameObject.Find("SkyMainCamera/Pilot_detectionDummy"));
        LaufZielPfeilClass.setKammeraDummy2(GameObject.Find("SkyMainCamera/Pilot_detectionDummy2")); 

        //Pilot ausblenden
        GameObject Pilot = GameObject.Find("Model_Pilot");
        // Throws if no active object named Model_Pilot exists, because the result is used without
        // a null check.
        Pilot.SetActive(false);
    }



    /// <summary>
    /// The values are compared as ints (Nuaj_FlugCam is 0, FlugCam is 2, UniStorm_PersonCam is 5),
    /// so reordering them changes what any stored aktiveCam number means.
    /// </summary>
    public enum AKTIVE_CAM
    {
        Nuaj_FlugCam,
        Nuaj_PersonCam,
        FlugCam,
        PersonCam,
        UniStorm_FlugCam,
        UniStorm_PersonCam
    }




/// <summary>
/// Keeps the inactive camera on the active one's pose. In the person views the weather camera
/// follows PersonCam; in the Nuaj flight view and the remaining cases PersonCam follows the flight
/// camera instead, so switching views does not jump.
/// </summary>
void KameraUpdate()
{
    if (aktiveCam == (int)AKTIVE_CAM.Nuaj_PersonCam)
    {
        // The Nuaj camera is looked up lazily by name; on the frame it is found no pose is copied,
        // and syncing starts on the next call.
        if(Nuaj_FlugCam == null) { Nuaj_FlugCam = GameObject.Find("NuajMainCamera"); }
        else
        {
            //binden
            Nuaj_FlugCam.transform.position = PersonCam.transform.position;
            Nuaj_FlugCam.transform.rotation = PersonCam.transform.rotation;

        }
    }
    else if (aktiveCam == (int)AKTIVE_CAM.UniStorm_PersonCam)
    {
        if (UniStorm_Cam == null) { UniStorm_Cam = GameObject.Find("UniStormCamera"); }
        else
        {
            //binden
            UniStorm_Cam.transform.position = PersonCam.transform.position;
            UniStorm_Cam.transform.rotation = PersonCam.transform.rotation;

        } 
    }
   
   else if (aktiveCam == (int)AKTIVE_CAM.PersonCam)
    {
        //binden
        SkyCam.transform.position = PersonCam.transform.position;
        SkyCam.transform.rotation = PersonCam.transform.rotation;
    }
    else if (aktiveCam == (int)AKTIVE_CAM.Nuaj_FlugCam)
    {

        //binden
        if (Nuaj_FlugCam != null && PersonCam != null)
        {
            PersonCam.transform.position = Nuaj_FlugCam.transform.position;
           PersonCam.transform.rotation = Nuaj_FlugCam.transform.rotation;
        }
    }



    else
    {
      
        //binden
        if (DetailCam != null && PersonCam != null)
        {
            // In UniStorm_FlugCam, DetailCam has been parented under the UniStorm camera and moved
            // to its pose, so PersonCam in effect follows the weather camera.
            PersonCam.transform.position = DetailCam.transform.position;
            PersonCam.transform.rotation = DetailCam.transform.rotation;
        }
    }

}


    void LateUpdate()
    {
        KameraUpdate();
        if (lastCam != aktiveCam)
        {

            // Only the newly chosen view is set up; apart from FlugCam, no case turns off the
            // camera of the previous view.
            switch (aktiveCam)
            {

                // Returning to the plain flight view turns SkyCam back on, turns off every other
                // camera it knows, and points both arrow classes back at the sky camera's dummies.
                case (int)AKTIVE_CAM.FlugCam:
                    SkyCam.SetActive(true);
                    if (Nuaj_FlugCam != null) { Nuaj_FlugCam.SetActive(false); }
                    if (PersonCam != null) { PersonCam.SetActive(false); }
                    if (UniStorm_Cam != null) { UniStorm_Cam.SetActive(false); }
                    
                     ZielPfeilClass.Kammera = SkyCam;
                    ZielPfeilClass.KammeraDummy1 = GameObject.Find("SkyMainCamera/Cnt1_detectionDummy");
                    ZielPfeilClass.KammeraDummy2 = GameObject.Find("SkyMainCamera/Cnt2_detectionDummy");

                     LaufZielPfeilClass.setKammeraDummy1(GameObject.Find("SkyMainCamera/Pilot_detectionDummy"));
                    LaufZielPfeilClass.setKammeraDummy2(GameObject.Find("SkyMainCamera/Pilot_detectionDummy2"));

                    SkyCam.camera.nearClipPlane = ClippingPlane;
                    break;
                case (int)AKTIVE_CAM.PersonCam:
                    PersonCam.SetActive(true);

                    DetailCam.camera.nearClipPlane = ClippingPerson;
                    PersonCam.camera.fieldOfView = 60f;
                    DetailCam.camera.fieldOfView = 60f;

                    SkyCam.camera.fieldOfView = 60f;
                    SkyCam.camera.nearClipPlane = ClippingPerson;

                    break;
                case (int)AKTIVE_CAM.UniStorm_FlugCam:
                    // This reparenting and setup runs only while UniStorm_Cam is still null. If
                    // KameraUpdate or CockpitCam(true) found it earlier, the block is skipped and
                    // SkyCam stays active.
                    if (UniStorm_Cam == null)
                    {
                        UniStorm_Cam = GameObject.Find("UniStormCamera");
                        DetailCam.transform.parent = UniStorm_Cam.transform;
                        DetailCam.camera.enabled = true;
                        DetailCam.transform.position = UniStorm_Cam.transform.position;
                        DetailCam.transform.rotation = UniStorm_Cam.transform.rotation;

                        // The FloatingOrigin state is copied from SkyCam to the weather camera by
                        // CopyValue before SkyCam is turned off.
                        FloatingOrigin DestinationFP = (FloatingOrigin)UniStorm_Cam.GetComponent("FloatingOrigin");
                        FloatingOrigin VorlageFP = (FloatingOrigin)SkyCam.GetComponent("FloatingOrigin");

                        DestinationFP.CopyValue(VorlageFP);
                        SkyCam.SetActive(false);
                    }

                    DetailCam.camera.nearClipPlane = ClippingPlane;
                    ZielPfeilClass.Kammera = UniStorm_Cam;
                    ZielPfeilClass.KammeraDummy1 = GameObject.Find("UniStormCamera/Cnt1_detectionDummy");
                    ZielPfeilClass.KammeraDummy2 = GameObject.Find("UniStormCamera/Cnt2_detectionDummy");

                    LaufZielPfeilClass.setKammeraDummy1(GameObject.Find("UniStormCamera/Pilot_detectionDummy"));
                    LaufZielPfeilClass.setKammeraDummy2(GameObject.Find("UniStormCamera/Pilot_detectionDummy2"));
                    break;
                case (int)AKTIVE_CAM.UniStorm_PersonCam:
                    UniStorm_Cam.camera.fieldOfView = 60f;
                    PersonCam.SetActive(true);

                    DetailCam.camera.nearClipPlane = ClippingPerson;
                    PersonCam.camera.fieldOfView = 60f;
                    DetailCam.camera.fieldOfView = 60f;
                    // TerrainCam is looked up by name; on the call that finds it, its field of
                    // view is not set. It gets 60 only on a later entry into this view, whereas
                    // CockpitCam sets it on the same call.
                    if (TerrainCam == null)
                    {
                        GameObject TC = GameObject.Find("TerrainCam");
                        if (TC != null)
                        {
                            TerrainCam = TC.camera;
                        }
                    }
                    else {
                        TerrainCam.camera.fieldOfView = 60f;
                    }

                    break;
                case (int)AKTIVE_CAM.Nuaj_FlugCam:
                    // Setup here runs only if the Nuaj camera has not yet been found; an earlier
                    // Nuaj_PersonCam frame would already have found it through KameraUpdate and
                    // skipped this block.
                    if (Nuaj_FlugCam == null)
                    {
                        Nuaj_FlugCam = GameObject.Find("NuajMainCamera");

                        FloatingOrigin DestinationFP = (FloatingOrigin)Nuaj_FlugCam.GetComponent("FloatingOrigin");
                        FloatingOrigin VorlageFP = (FloatingOrigin)SkyCam.GetComponent("FloatingOrigin");

                        DestinationFP.CopyValue(VorlageFP);
                        // Destroys DetailCam for good; later cases that touch DetailCam.camera
                        // (PersonCam, UniStorm views, CockpitCam) would then fail, so the Nuaj
                        // path cannot be combined with them.
                        Destroy(DetailCam);
                        SkyCam.SetActive(false);

                    }

                    ZielPfeilClass.Kammera = Nuaj_FlugCam;
                    ZielPfeilClass.KammeraDummy1 = GameObject.Find("NuajMainCamera/Cnt1_detectionDummy");
                    ZielPfeilClass.KammeraDummy2 = GameObject.Find("NuajMainCamera/Cnt2_detectionDummy");


                    LaufZielPfeilClass.setKammeraDummy1(GameObject.Find("NuajMainCamera/Pilot_detectionDummy"));
                    LaufZielPfeilClass.setKammeraDummy2(GameObject.Find("NuajMainCamera/Pilot_detectionDummy2"));


                    Nuaj_FlugCam.camera.nearClipPlane = ClippingPlane;
                    break;

                case (int)AKTIVE_CAM.Nuaj_PersonCam:
                    PersonCam.SetActive(true);

                    Nuaj_FlugCam.camera.nearClipPlane = ClippingPerson;
                    Nuaj_FlugCam.camera.fieldOfView = 60f;
                    break;
            }

            // A second sync applies the new mode's pose binding in this same frame. For example, a
            // Nuaj camera found during the first call gets PersonCam's pose now instead of one
            // frame later.
            KameraUpdate();
            lastCam = aktiveCam;
        }
    }

    /// <summary>
    /// Sets every involved camera to a 60-degree field of view. The clipp value is applied to
    /// DetailCam only in the UniStorm branch and is ignored otherwise.
    /// </summary>
    public void CockpitCam(bool Unistorm, float clipp)
    {
        PersonCam.camera.fieldOfView = 60f;
        // DetailCam is used before the branch, so this call requires DetailCam to still exist,
        // which is not the case after the Nuaj flight setup.
        DetailCam.camera.fieldOfView = 60f;

        if (Unistorm)
        {
            if (UniStorm_Cam == null)
            {
                UniStorm_Cam = GameObject.Find("UniStormCamera");
            }

            UniStorm_Cam.camera.fieldOfView = 60f;
            if (TerrainCam == null)
            {
                GameObject TC = GameObject.Find("TerrainCam");
                if (TC != null)
                {
                    TerrainCam = TC.camera;
                }
            }

            // A separate check instead of an else sets the field of view on the same call that
            // first finds TerrainCam.
            if(TerrainCam != null)
            {
                TerrainCam.camera.fieldOfView = 60f;
            }

            DetailCam.camera.nearClipPlane = clipp;
        }
        else
        {
            SkyCam.camera.fieldOfView = 60f;
        }
    }

}
