/*
 * Points a screen-edge arrow toward this object while it is out of view. Update runs
 * Check_ImBlickfeld. Its first call loads the screen size and four arrow textures. Later calls
 * either mark the object as in view or, on every second frame, work out the edge and position for
 * the arrow, storing them in PointerType and PixelPos. OnGUI draws that arrow, or shows the
 * zielPfeil marker while in view. The static camera objects and Pfeilean are shared by all
 * instances, and the camera objects must be set before the first Update.
 */
using UnityEngine;

public class ZielPfeilClass : MonoBehaviour
{
    private bool aktiviert = false;

    /// <summary>
    /// Kammera supplies the pixel size and aspect, and KammeraDummy2 is the reference point for
    /// distance. KammeraDummy1 is moved onto the target, so its local position gives the target's
    /// offset in its parent's space.
    /// </summary>
    public static GameObject Kammera;
    public static GameObject KammeraDummy1;
    public static GameObject KammeraDummy2;
    private GameObject KammeraDummy;

    private int _XPix;
    private int _YPix;
    private float _APix;

    /// <summary>
    /// The edge search runs only on frames whose count is divisible by this value, which is every
    /// second frame at 2.
    /// </summary>
    int AlleXFrames = 2;


    /// <summary>
    /// Because this is static, turning it off hides the arrows of every instance at once.
    /// </summary>
    public static bool Pfeilean = true;

    Texture2D
        BildLinks,
        BildRechts,
        BildHoch,
        BildRunter;

  
    private Rect PixelPos;
    /// <summary>
    /// 0 draws nothing, 1 is the left edge, 2 right, 3 top and 4 bottom, matching the textures
    /// drawn in OnGUI.
    /// </summary>
    private int PointerType;
    private bool Im_Sichtfeld = false;

    public TargetMarker zielPfeil;

    public bool hangarIgnore;
    public bool cockpitIgnore;

    private void StartUp()
    {
        aktiviert = true;

        Im_Sichtfeld = false;
        _XPix = Mathf.RoundToInt(Kammera.camera.pixelWidth);
        _YPix = Mathf.RoundToInt(Kammera.camera.pixelHeight);
        _APix = Kammera.camera.pixelWidth / Kammera.camera.pixelHeight;

        BildLinks = (Texture2D)Resources.Load("gfx/controller/braun/links");
        BildRechts = (Texture2D)Resources.Load("gfx/controller/braun/rechts");
        BildHoch = (Texture2D)Resources.Load("gfx/controller/braun/hoch");
        BildRunter = (Texture2D)Resources.Load("gfx/controller/braun/runter");
    }




    private void Update()
    {
        if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
            return;

        this.Check_ImBlickfeld();
    }




    private void OnGUI()
    {
        if (!Pfeilean)
            return;

        if (GameStateClass.getGameState() == GameStateClass.Gamestate.paused)
            return;

        if (hangarIgnore || cockpitIgnore)
            return;
        // sichtbar comes from the last Update, and the marker is hidden only while the renderer is
        // seen by no camera.
        if (!Im_Sichtfeld)
        {
            if (!sichtbar)
            {
                zielPfeil.hideStatusplane();
            }
            switch (PointerType)
            {
                case 1:
                    GUI.DrawTexture(PixelPos, BildLinks);
                    break;
                case 2:
                    GUI.DrawTexture(PixelPos, BildRechts);
                    break;
                case 3:
                    GUI.DrawTexture(PixelPos, BildHoch);
                    break;
                case 4:
                    GUI.DrawTexture(PixelPos, BildRunter);
                    break;
            }
        }
        else
        {
            // initPfeil is guarded by planeActive, so calling it on every GUI event enables
            // renderers only once.
            zielPfeil.initPfeil();
        }

    }

    bool sichtbar;
    float abstand;
    private bool Check_ImBlickfeld()
    {
        if (!aktiviert)
        {
            StartUp();
            return true;
        }


        sichtbar = gameObject.renderer.isVisible;
        abstand = Vector3.Distance(KammeraDummy2.transform.position, gameObject.transform.position);

        // An object counts as in view only if it is visible and closer than 5000 units; a visible
        // object farther away still gets an edge arrow.
        if (sichtbar && abstand < 5000)
        {


            if (!Im_Sichtfeld)
            {
                KammeraDummy1.transform.localPosition = Vector3.zero;
                Im_Sichtfeld = true;
            }

            return true;
        }



        if (Time.frameCount % AlleXFrames != 0) { return false; }


        float Winkel = 0;

        Im_Sichtfeld = false;
        PointerType = 0;
        // Placing the dummy at the target's world position turns its localPosition into the
        // target's offset in the dummy parent's frame, which the quadrant tests below read.
        KammeraDummy1.transform.position = this.transform.position;
        KammeraDummy = KammeraDummy1;

        if (KammeraDummy == null)
            return false;

        int X = 0;
        int Y = 0;
        // Quadrant and slope pick one of eight cases. If |x|/|y| is at least the camera aspect,
        // the arrow goes on a side edge (cases 1 to 4), otherwise on the top or bottom (5 to 8).
        // For example, with aspect 1.78 and offset (4, 1), 4 ≥ 1.78 gives case 1, the right edge.
        // An x or y of exactly zero leaves X at 0, so PointerType stays 0 and nothing is drawn.
        if (KammeraDummy.transform.localPosition.x > 0)
        {
            if (KammeraDummy.transform.localPosition.y > 0)
            {
                if (KammeraDummy.transform.localPosition.x / KammeraDummy.transform.localPosition.y >= Kammera.camera.aspect)
                {
                    X = 1;
                }

                else
                {
                    X = 5;
                }

                // Winkel is |x|/|y| scaled by _APix over the aspect; when those two are equal it
                // is just the slope, 4 in the example above.
                Winkel = KammeraDummy.transform.localPosition.x * _APix / Kammera.camera.aspect / KammeraDummy.transform.localPosition.y;
            }
            else if (KammeraDummy.transform.localPosition.y < 0)
            {
                if (KammeraDummy.transform.localPosition.x / (KammeraDummy.transform.localPosition.y * -1) >= Kammera.camera.aspect)
                {
                    X = 2;

                }
                else
                {
                    X = 7;
                }

                Winkel = KammeraDummy.transform.localPosition.x * _APix / Kammera.camera.aspect / (KammeraDummy.transform.localPosition.y * -1);
            }
        }
        else if (KammeraDummy.transform.localPosition.x < 0)
        {
            if (KammeraDummy.transform.localPosition.y > 0)
            {
                if ((KammeraDummy.transform.localPosition.x * -1) / KammeraDummy.transform.localPosition.y >= Kammera.camera.aspect)
                {
                    X = 3;

                }
                else
                {
                    X = 6;
                }

                Winkel = (KammeraDummy.transform.localPosition.x * -1) * _APix / Kammera.camera.aspect / KammeraDummy.transform.localPosition.y;
            }
            else if (KammeraDummy.transform.localPosition.y < 0)
            {

                if ((KammeraDummy.transform.localPosition.x * -1) / (KammeraDummy.transform.localPosition.y * -1) >= Kammera.camera.aspect)
                {
                    X = 4;

                }
                else
                {
                    X = 8;
                }

                Winkel = (KammeraDummy.transform.localPosition.x * -1) * _APix / Kammera.camera.aspect / (KammeraDummy.transform.localPosition.y * -1);
            }
        }

        switch (X)
        {
            case 1:
                PointerType = 2;
                // On 1920 by 1080 pixels with Winkel 4, Y = 540 - 1920 / 4 / 2 = 300, which is
                // above centre because GUI y grows downward.
                Y = Mathf.RoundToInt(_YPix / 2 - _XPix / Winkel / 2);
                X = _XPix;
                break;
            case 2:
                PointerType = 2;
                Y = Mathf.RoundToInt(_YPix / 2 + _XPix / Winkel / 2);
                X = _XPix;
                break;
            case 3:
                PointerType = 1;
                Y = Mathf.RoundToInt(_YPix / 2 - _XPix / Winkel / 2);
                X = 0;
                break;
            case 4:
                PointerType = 1;
                Y = Mathf.RoundToInt(_YPix / 2 + _XPix / Winkel / 2);
                X = 0;
                break;
            case 5:
                PointerType = 3;
                // On the top edge the slope moves the arrow sideways: offset (1, 1) with Winkel 1
                // on 1920 by 1080 gives X = 960 + 1080 / 2 = 1500.
                X = Mathf.RoundToInt(_XPix / 2 + _YPix * Winkel / 2);
                Y = 0;
                break;
            case 6:
                PointerType = 3;
                X = Mathf.RoundToInt(_XPix / 2 - _YPix * Winkel / 2);
                Y = 0;
                break;
            case 7:
                PointerType = 4;
                X = Mathf.RoundToInt(_XPix / 2 + _YPix * Winkel / 2);
                Y = _YPix;
                break;
            case 8:
                PointerType = 4;
                X = Mathf.RoundToInt(_XPix / 2 - _YPix * Winkel / 2);
                Y = _YPix;
                break;
        }

        // All four directions size the rect from BildLinks, so the arrow textures are assumed to
        // share its dimensions.
        switch (PointerType)
        {
            case 1:
                // The left-edge arrow extends rightward from X = 0 and is centred vertically on Y;
                // case 2 mirrors it inward from the right edge.
                PixelPos.xMax = X + BildLinks.width;
                PixelPos.xMin = X;
                PixelPos.yMin = Y - BildLinks.height / 2;
                PixelPos.yMax = Y + BildLinks.height / 2;
                break;
            case 2:
                PixelPos.xMax = X;
                PixelPos.xMin = X - BildLinks.width;
                PixelPos.yMin = Y - BildLinks.height / 2;
                PixelPos.yMax = Y + BildLinks.height / 2;
                break;
            case 3:
                // Top and bottom arrows are centred horizontally on X and extend inward from Y = 0
                // or Y = _YPix.
                PixelPos.xMax = X + BildLinks.width / 2;
                PixelPos.xMin = X - BildLinks.width / 2;
                PixelPos.yMin = Y;
                PixelPos.yMax = Y + BildLinks.height;
                break;
            case 4:
                PixelPos.xMax = X + BildLinks.width / 2;
                PixelPos.xMin = X - BildLinks.width / 2;
                PixelPos.yMin = Y - BildLinks.height;
                PixelPos.yMax = Y;
                break;
        }

        return false;
    }

}
