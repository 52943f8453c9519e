/*
 * A marker that scales, spins and blinks whenever updateMarker is called, and shows or hides its
 * renderers on request. Start stores the starting scale, which updateMarker multiplies by a
 * clamped factor. Rotation and blinking advance only during those calls, so a caller must invoke
 * updateMarker every frame for steady motion. initPfeil and hideStatusplane share the planeActive
 * flag, so repeated calls change renderers only on a real switch. switchRenderState sets child
 * renderers directly and leaves that flag alone.
 */
using UnityEngine;

public class TargetMarker : MonoBehaviour
{
    bool planeActive;
    /// <summary>
    /// The base scale is captured once in Start, and all later scaling is relative to it rather
    /// than to the current scale.
    /// </summary>
    Vector3 grundGroesse;

    public bool rotating = true;
    public float rotationsGeschwindigkeit = 25f;
    public int rotationsAchse;

    public float blinkFrequenz = 0.7f;
    float nextVisibleTime;
    public bool blinking;

    /// <summary>
    /// Keeps updateMarker idle until Start has filled grundGroesse; before that the base scale is
    /// zero and would collapse the marker.
    /// </summary>
    bool ready;

    void Start()
    {
        grundGroesse.x = transform.localScale.x;
        grundGroesse.y = transform.localScale.y;
        grundGroesse.z = transform.localScale.z;

        ready = true;
    }

    public void updateMarker(float faktor)
    {
        if (!ready)
            return;

        // The factor is clamped to 1..20: 0.5 becomes 1 and 35 becomes 20, so a base scale of 2
        // ends up between 2 and 40.
        if (faktor > 20f)
            faktor = 20f;

        if (faktor < 1f)
            faktor = 1f;

        Vector3 newScale = new Vector3(grundGroesse.x * faktor, grundGroesse.y * faktor, grundGroesse.z * faktor);
        transform.localScale = newScale;

        if (rotating)
        {
            rotateTarget();
        }

        if (blinking && Time.time > nextVisibleTime)
        {
            blink();
        }
    }

    void rotateTarget()
    {
        // Any axis other than 0, 1 or 2 becomes 120, which no case matches, so the marker stays
        // still.
        if (!(rotationsAchse == 0 || rotationsAchse == 1 || rotationsAchse == 2))
        {
            rotationsAchse = 120;
        }


        switch (rotationsAchse)
        {
            case 0:

                // Rotation is scaled by deltaTime, so the speed is in degrees per second: 25 turns
                // a full circle in 14.4 seconds.
                this.transform.Rotate(Vector3.right * Time.deltaTime * rotationsGeschwindigkeit);
                break;
            case 1:

                transform.Rotate(Vector3.up * Time.deltaTime * rotationsGeschwindigkeit);
                break;
            case 2:

                this.transform.Rotate(Vector3.forward * Time.deltaTime * rotationsGeschwindigkeit);
                break;
        }
    }

    void blink()
    {
        // blinkFrequenz is the time between toggles, so 0.7 gives one on phase and one off phase
        // every 1.4 seconds.
        nextVisibleTime = Time.time + blinkFrequenz;


        // A MeshRenderer on this object is toggled alone; without one, every child renderer is
        // flipped individually.
        if (gameObject.GetComponent("MeshRenderer") != null)
        {
            ((MeshRenderer)gameObject.GetComponent("MeshRenderer")).enabled = !((MeshRenderer)gameObject.GetComponent("MeshRenderer")).enabled;
        }
        else
        {
            Renderer[] meshrens = GetComponentsInChildren<Renderer>();

            for (int i = 0; i < meshrens.Length; i++)
            {
                meshrens[i].enabled = !meshrens[i].enabled;
            }
        }
    }


    public void switchRenderState(bool neuerState)
    {
        Renderer[] meshrens = GetComponentsInChildren<Renderer>();

        for (int i = 0; i < meshrens.Length; i++)
        {
            meshrens[i].enabled = neuerState;
        }
    }
    /// <summary>
    /// schaltet das Statusplane an
    /// </summary>
    public void initPfeil()
    {
        if (!planeActive)
        {
            planeActive = true;

            if (gameObject.GetComponent("MeshRenderer") != null)
            {
                gameObject.renderer.enabled = true;

            }
            else
            {
                Renderer[] meshrens = GetComponentsInChildren<Renderer>();

                for (int i = 0; i < meshrens.Length; i++)
                {
                    meshrens[i].enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// schaltet das StatusPlane aus
    /// </summary>
    public void hideStatusplane()
    {
        {
            if (planeActive)
            {
                planeActive = false;


                if (gameObject.GetComponent("MeshRenderer") != null)
                {
                    gameObject.renderer.enabled = false;

                }
                else
                {
                    Renderer[] meshrens = GetComponentsInChildren<Renderer>();

                    for (int i = 0; i < meshrens.Length; i++)
                    {
                        meshrens[i].enabled = false;
                    }
                }
            }
        }
    }
}
