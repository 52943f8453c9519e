/// <summary>
/// Shows a scrolling credits screen. Awake finds the GUI token and main menu script, loads the
/// background texture and gives renderCamera a RenderTexture sized to drawRect. Start then builds
/// one object per XML credit entry on a circle around textObject, and creates the close button.
/// Update spins that circle each frame so the entries roll past the camera, while OnGUI draws the
/// background, the camera image inside drawRect and the button. Escape, Return, the Action button
/// or the on-screen button all call Verlassen, which sets the menu's Schirm to 0 and destroys the
/// parent object.
/// </summary>
public class RollCredits : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Degrees the finished circle is turned about +X once, before scrolling starts.
    /// </summary>
    public float startRotation = 110;
    /// <summary>
    /// Subtracted from Radius to place the circle's center: with Radius 50 and Tiefe 40, the center
    /// sits 10 units along world -Z from the camera.
    /// </summary>
    public int Tiefe = 40;
    /// <summary>
    /// Angle span in radians over which entries are spread: entry i of n gets i / n * loopRate, so
    /// with 4 entries entry 2 gets about 2.75.
    /// </summary>
    public float loopRate = 5.4977875f;
    private UnityEngine.Texture2D hg_bild1;
    public UnityEngine.Camera renderCamera;
    private UnityEngine.TextAsset xmlData;
    public UnityEngine.GameObject CreditTitle;
    public UnityEngine.GameObject CreditItem;
    public BP_Button zButton;

    public UnityEngine.Rect drawRect;
    public float ScrollSpeed;
    public int Radius;
    /// <summary>
    /// iY and iZ are scratch offsets rewritten for every entry inside InitText.
    /// </summary>
    private float iY;
    private float iZ;
    private UnityEngine.GameObject textObject;
    private BP_GUI_Token gui_Token;
    private System.Collections.Hashtable[] creditContainer;
    private MenueScript menueScript;
    private float PadKlickTime;
    private float PadTime;

    private void Awake()
    {
        if (gui_Token == null)
        {
            gui_Token = (BP_GUI_Token)UnityEngine.GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
        }

        UnityEngine.GameObject HauptMenue_Objekt = UnityEngine.GameObject.Find("Main_Menue");

        if (HauptMenue_Objekt != null)
        {
            menueScript = (MenueScript)HauptMenue_Objekt.GetComponent("MenueScript");
        }

        // These overwrite any Inspector values, so scrolling always runs at 6 degrees per second
        // on a radius of 50.
        ScrollSpeed = 6.0f;
        Radius = 50;

        // Loaded once and drawn full-screen in every OnGUI pass.
        hg_bild1 = (UnityEngine.Texture2D)UnityEngine.Resources.Load("_deutsch/startsplash");

        // This must happen before OnGUI runs, which reads targetTexture. Width and height are
        // truncated to int, and depth 0 gives no depth buffer.
        renderCamera.targetTexture = new UnityEngine.RenderTexture((int)drawRect.width, (int)drawRect.height, 0);
        renderCamera.enabled = true;
    }

    private void Start()
    {
        InitText();

        zButton = new BP_Button();
        zButton.m_Text = BP_Sprache.Text(212);
        // Centers the 300-wide button under drawRect: with x 100 and width 600, its left edge is
        // 100 + 300 - 150 = 250, and its top is 10 units below drawRect.
        zButton.m_Groesse = new UnityEngine.Rect(drawRect.x + (drawRect.width * 0.5f) - 150, drawRect.y + drawRect.height + 10, 300, 70);

    }

    private void InitText()
    {
        UnityEngine.Object dataAsset = null;

        // Only IDs 0 and 1 load a credits file, and the parse below needs one of them.
        switch (BP_Sprache.Sprach_ID)
        {
            case 0:
                dataAsset = UnityEngine.Resources.Load("_credits/credits");
                break;

            case 1:
                dataAsset = UnityEngine.Resources.Load("_credits/credits_en");
                break;

        }

        xmlData = (UnityEngine.TextAsset)dataAsset;

        textObject = new UnityEngine.GameObject("TextObject");
        // Sharing this object's parent means the parent's destruction in Verlassen also removes
        // every credit object.
        textObject.transform.parent = transform.parent;
        textObject.transform.position = renderCamera.transform.position - UnityEngine.Vector3.forward * (Radius - Tiefe);

        XMLParser parser = new XMLParser();
        // Each element is a Hashtable, read below through its "type" and "name" keys.
        creditContainer = parser.ParseString(xmlData.text);

        for (int i = 0; i < creditContainer.Length; i++)
        {
            // The angle comes from the index alone, so an entry of unknown type still uses a slot
            // and leaves a gap on the circle.
            float iX = (i * 1.0f / (creditContainer.Length * 1.0f)) * loopRate;

            if (((string)creditContainer[i]["type"]) == "title")
            {
                // Places the entry on a circle in the Y-Z plane: angle 0 gives +50 in Y and 0 in
                // Z, straight above the center. Rotating about the X axis then moves entries along
                // this circle.
                iY = UnityEngine.Mathf.Cos(iX) * Radius;
                iZ = UnityEngine.Mathf.Sin(iX) * Radius;

                UnityEngine.GameObject item = new UnityEngine.GameObject("item");
                item.transform.position = textObject.transform.position;
                item.transform.rotation = textObject.transform.rotation;
                item.transform.position = new UnityEngine.Vector3(item.transform.position.x, item.transform.position.y + iY, item.transform.position.z + iZ);

                UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(CreditTitle, item.transform.position, item.transform.rotation) as UnityEngine.GameObject;
                obj.transform.Rotate(UnityEngine.Vector3.up * 180);

                // Unity keeps world positions when parenting, so the offsets set above survive.
                item.transform.parent = textObject.transform;
                obj.transform.parent = item.transform;

                obj.name = "head_" + creditContainer[i]["name"];
                obj.GetComponent<UnityEngine.TextMesh>().text = creditContainer[i]["name"].ToString();

                item.AddComponent("ZuKameraAusrichten");
                item.GetComponent<ZuKameraAusrichten>().Target = renderCamera.gameObject.transform;
                obj.renderer.material.color = UnityEngine.Color.black;
            }
            else
                if (((string)creditContainer[i]["type"]) == "guy")
                {

                    iY = UnityEngine.Mathf.Cos(iX) * Radius;
                    iZ = UnityEngine.Mathf.Sin(iX) * Radius;

                    UnityEngine.GameObject item = new UnityEngine.GameObject("item");
                    item.transform.position = textObject.transform.position;
                    item.transform.rotation = textObject.transform.rotation;
                    item.transform.position = new UnityEngine.Vector3(item.transform.position.x, item.transform.position.y + iY, item.transform.position.z + iZ);

                    UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(CreditItem, item.transform.position, item.transform.rotation) as UnityEngine.GameObject;
                    obj.transform.Rotate(UnityEngine.Vector3.up * 180);

                    item.transform.parent = textObject.transform;
                    obj.transform.parent = item.transform;

                    obj.name = "txt_" + creditContainer[i]["name"];
                    obj.GetComponent<UnityEngine.TextMesh>().text = creditContainer[i]["name"].ToString();

                    item.AddComponent("ZuKameraAusrichten");
                    item.GetComponent<ZuKameraAusrichten>().Target = renderCamera.gameObject.transform;
                    obj.renderer.material.color = UnityEngine.Color.black;
                }

            // This check stands apart from the chain above, but the type strings differ, so at
            // most one branch runs.
            if (((string)creditContainer[i]["type"]) == "img")
            {
                iY = UnityEngine.Mathf.Cos(iX) * Radius;
                iZ = UnityEngine.Mathf.Sin(iX) * Radius;

                UnityEngine.GameObject item = new UnityEngine.GameObject("item");
                item.transform.position = textObject.transform.position;
                item.transform.rotation = textObject.transform.rotation;
                item.transform.position = new UnityEngine.Vector3(item.transform.position.x, item.transform.position.y + iY, item.transform.position.z + iZ);

                UnityEngine.GameObject obj = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Quad);
                obj.transform.position = item.transform.position;
                obj.transform.rotation = item.transform.rotation;
                // Turns the quad 90 degrees about +X relative to the item's rotation.
                obj.transform.Rotate(-UnityEngine.Vector3.left * 90);
                item.transform.parent = textObject.transform;
                obj.transform.parent = item.transform;

                obj.name = "img_" + creditContainer[i]["name"];

                item.AddComponent("ZuKameraAusrichten");
                item.GetComponent<ZuKameraAusrichten>().Target = renderCamera.gameObject.transform;
                obj.renderer.material.shader = UnityEngine.Shader.Find("Self-Illumin/Diffuse");
                obj.renderer.material.color = UnityEngine.Color.grey;
                obj.renderer.material.mainTexture = (UnityEngine.Texture)UnityEngine.Resources.Load("_credits/" + creditContainer[i]["name"].ToString());
                // Stretches X to the texture's aspect ratio: a 512x256 image gives X scale 2 while
                // Y stays 1. A texture must exist under _credits/ with the entry's name.
                obj.transform.localScale = new UnityEngine.Vector3((float)obj.renderer.material.mainTexture.width / obj.renderer.material.mainTexture.height, obj.transform.localScale.y, obj.transform.localScale.z);
            }

        }

        // Turns about +X, while Update turns about -X, so scrolling moves back through this
        // starting offset.
        textObject.transform.Rotate(-UnityEngine.Vector3.left * startRotation);
    }

    private void Update()
    {
        if (UnityEngine.Input.GetKeyDown("escape"))
        {
            Verlassen();
        }
        if (UnityEngine.Input.GetKeyDown("return"))
        {
            Verlassen();
        }

        // The static SteuerScript.Speerzeit is pushed 0.5 s ahead, so for that half second this
        // check ignores further Action presses. Real time is used, so time scaling has no effect.
        if (UnityEngine.Input.GetButtonDown("Action") && PadKlickTime < UnityEngine.Time.realtimeSinceStartup && SteuerScript.Speerzeit < UnityEngine.Time.realtimeSinceStartup)
        {
            SteuerScript.Speerzeit = UnityEngine.Time.realtimeSinceStartup + 0.5f;
            Verlassen();
        }

        if (textObject != null)
        {
            // Turns at ScrollSpeed degrees per second: at 6, that is 60 degrees after 10 seconds.
            textObject.transform.Rotate(UnityEngine.Vector3.left * ScrollSpeed * UnityEngine.Time.deltaTime);
        }
    }

    private void Verlassen()
    {
        // If Awake found no Main_Menue object, closing does nothing and the screen stays open.
        if (menueScript != null)
        {
            menueScript.Schirm = 0;
            // Destroys the parent object, taking this component, textObject and all credit objects
            // with it.
            UnityEngine.Object.Destroy(transform.parent.gameObject);
        }
    }

    private void OnGUI()
    {
        // Drawn before the GUI matrix is set, so it fills the real screen at any resolution.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), hg_bild1);

        if (gui_Token != null)
        {
            // Scales GUI coordinates from native size to the screen: if the screen is twice the
            // native width, factor_h is 2.
            float factor_v = UnityEngine.Screen.height / BP_GUI_Token.native_height;
            float factor_h = UnityEngine.Screen.width / BP_GUI_Token.native_width;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(factor_h, factor_v, 1.0f));
        }

        // Under the scaled matrix drawRect is in native units, while the RenderTexture was sized
        // from the same numbers in pixels.
        UnityEngine.GUI.DrawTexture(drawRect, renderCamera.targetTexture);

        if (zButton != null)
        {
            // A true result from Paint closes the screen, the same as the keys do in Update.
            if (zButton.Paint())
            {
                Verlassen();
            }
        }
    }
}
