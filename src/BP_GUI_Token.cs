/*
 * Holds the editor-assigned font and textures that the GUI code draws with, plus a static
 * 1920x1080 reference resolution. In Awake, the first instance sets the static Schonda flag and
 * keeps its GameObject across scene loads. Any later instance destroys its own GameObject, so only
 * the first copy persists.
 */
using UnityEngine;

public class BP_GUI_Token : MonoBehaviour
{
   	public Font		fontTit ;
    public Texture2D hochButton;
    public Texture2D hochButton_h;
    public Texture2D runterButton;
    public Texture2D runterButton_h;
    public Texture2D box;
	public Texture2D boxS;

	public Texture2D ScrollhochButton;
    public Texture2D ScrollhochButton_h;
    public Texture2D ScrollrunterButton;
    public Texture2D ScrollrunterButton_h;
    public Texture2D Scrollbox;

	public Texture2D BGHauptmenu;
	public Texture2D BGHauptmenu_gr;
	public Texture2D BGHauptmenu_ggr;
	public Texture2D BoxMissionwahl;
	public Texture2D BoxZeitung;

	public Texture2D FlugEl;
	public Texture2D PDAbig;
	public Texture2D blank;
	public Texture2D Mbox;
	public Texture2D TBox;

	/// <summary>
	/// These lengths only apply until the Inspector assigns arrays, and serialized values replace
	/// them.
	/// </summary>
	public Texture2D[]	ButtonBG = new Texture2D[3];
	public Texture2D[]	ButtonBG_h = new Texture2D[3];

	public Texture2D[]	ButtonBG_sel_BG = new Texture2D[3];
	public Texture2D[]	ButtonBG_sel_BG_h = new Texture2D[3];

	public Texture2D []	Fader = new Texture2D[11];

	public Texture2D []	TextBP = new Texture2D[2];

    void Awake()
	{
		if (!Schonda)
		{
	    	DontDestroyOnLoad(gameObject);
			Schonda = true;
		}
		else
		{
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Static, so it is shared by all instances and is never set back to false here.
	/// </summary>
	static bool Schonda = false;
	public static float native_height = 1080f;
	public static float native_width = 1920f;
}
