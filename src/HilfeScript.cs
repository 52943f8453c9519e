/// <summary>
/// Draws a help panel of sixteen label rows whose right-hand column switches between two text sets
/// picked by a two-option select field. Start finds the shared GUI token object and its language
/// component, builds the labels and the select field, and fills every text from numbered language
/// entries. Update steps the select field from the pad's horizontal axis, and OnGUI draws the panel
/// only while sichtbar is true and BG is set. HilfeKlick sets sichtbar from outside. Update and
/// OnGUI use the labels and select field that Start creates.
/// </summary>
public class HilfeScript : UnityEngine.MonoBehaviour
{
	public bool sichtbar;

	public UnityEngine.Texture2D BG;

	public BP_Sprache bp_Sprache;

	private BP_GUI_Token gui_Token;

	private BP_Selectfeld SFeld;

	private float PadTime;

	private BP_Label[] La1;

	private BP_Label[] La2;

	private string[] PadText;

	private string[] TastaturText;

	public HilfeScript()
	{
		// All four arrays hold 16 entries and must stay the same length, because OnGUI loops over
		// PadText.Length and uses that index on La1, La2 and TastaturText.
		this.La1 = new BP_Label[16];
		this.La2 = new BP_Label[16];
		this.PadText = new string[16];
		this.TastaturText = new string[16];
	}

	private void Start()
	{
		// If no token is set, the object named "GUIToken" is looked up and StartSprache is called
		// on its language component. A token that is already set only has its language component
		// fetched.
		if (this.gui_Token == null)
		{
			this.gui_Token = (BP_GUI_Token)UnityEngine.GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			this.bp_Sprache = (BP_Sprache)this.gui_Token.gameObject.GetComponent("BP_Sprache");
			this.bp_Sprache.StartSprache();
		}
		else
		{
			this.bp_Sprache = (BP_Sprache)this.gui_Token.gameObject.GetComponent("BP_Sprache");
		}
		for (int i = 0; i < this.La1.Length; i++)
		{
			this.La1[i] = new BP_Label();
			this.La2[i] = new BP_Label();
			this.La1[i].m_Fontgr = 20;
			this.La2[i].m_Fontgr = 20;
			this.La1[i].m_Farbe = 0;
			this.La2[i].m_Farbe = 10;
			this.La1[i].m_Alligment = (int)BP_Label.alligment.MiddleLeft;
			this.La2[i].m_Alligment = (int)BP_Label.alligment.MiddleLeft;
			// Rows are 29 units apart from y 294, so row 15 sits at 294 + 15 * 29 = 729. The left
			// column starts at x 585 and the right at x 830, in layout units that OnGUI scales to
			// the screen.
			this.La1[i].m_Groesse = new UnityEngine.Rect(585f, 294 + i * 29, 400f, 32f);
			this.La2[i].m_Groesse = new UnityEngine.Rect(830f, 294 + i * 29, 400f, 32f);
		}
		this.SFeld = new BP_Selectfeld();
		// The two options decide which text set the right column shows: in OnGUI, m_Wert 0 shows
		// TastaturText and any other value shows PadText.
		this.SFeld.m_TextAnzahl = 2;
		this.SFeld.m_Typ = 1;
		this.SFeld.m_Text[0] = BP_Sprache.Text(255);
		this.SFeld.m_Text[1] = BP_Sprache.Text(256);
		this.SFeld.m_Fontgr = 20;
		this.SFeld.m_Groesse = new UnityEngine.Rect(1200f, 390f, 310f, 60f);
		this.SFeld.m_Wert = 0;
		this.SFeld.m_selektiert = true;
		this.La1[0].m_Text = BP_Sprache.Text(257);
		this.La1[1].m_Text = BP_Sprache.Text(258);
		this.La1[2].m_Text = BP_Sprache.Text(259);
		this.La1[3].m_Text = BP_Sprache.Text(260);
		this.La1[4].m_Text = BP_Sprache.Text(261);
		this.La1[5].m_Text = BP_Sprache.Text(262);
		this.La1[6].m_Text = BP_Sprache.Text(263);
		this.La1[7].m_Text = BP_Sprache.Text(264);
		this.La1[8].m_Text = BP_Sprache.Text(265);
		this.La1[9].m_Text = BP_Sprache.Text(266);
		this.La1[10].m_Text = BP_Sprache.Text(267);
		this.La1[11].m_Text = BP_Sprache.Text(268);
		this.La1[12].m_Text = BP_Sprache.Text(269);
		this.La1[13].m_Text = BP_Sprache.Text(270);
		this.La1[14].m_Text = BP_Sprache.Text(271);
		this.La1[15].m_Text = BP_Sprache.Text(272);
		// Row i takes two neighbouring language entries from 273 + 2 * i; row 3, for example, uses
		// 279 and 280.
		this.PadText[0] = BP_Sprache.Text(273);
		this.TastaturText[0] = BP_Sprache.Text(274);
		this.PadText[1] = BP_Sprache.Text(275);
		this.TastaturText[1] = BP_Sprache.Text(276);
		this.PadText[2] = BP_Sprache.Text(277);
		this.TastaturText[2] = BP_Sprache.Text(278);
		this.PadText[3] = BP_Sprache.Text(279);
		this.TastaturText[3] = BP_Sprache.Text(280);
		this.PadText[4] = BP_Sprache.Text(281);
		this.TastaturText[4] = BP_Sprache.Text(282);
		this.PadText[5] = BP_Sprache.Text(283);
		this.TastaturText[5] = BP_Sprache.Text(284);
		this.PadText[6] = BP_Sprache.Text(285);
		this.TastaturText[6] = BP_Sprache.Text(286);
		this.PadText[7] = BP_Sprache.Text(287);
		this.TastaturText[7] = BP_Sprache.Text(288);
		this.PadText[8] = BP_Sprache.Text(289);
		this.TastaturText[8] = BP_Sprache.Text(290);
		this.PadText[9] = BP_Sprache.Text(291);
		this.TastaturText[9] = BP_Sprache.Text(292);
		this.PadText[10] = BP_Sprache.Text(293);
		this.TastaturText[10] = BP_Sprache.Text(294);
		this.PadText[11] = BP_Sprache.Text(295);
		this.TastaturText[11] = BP_Sprache.Text(296);
		this.PadText[12] = BP_Sprache.Text(297);
		this.TastaturText[12] = BP_Sprache.Text(298);
		this.PadText[13] = BP_Sprache.Text(299);
		this.TastaturText[13] = BP_Sprache.Text(300);
		this.PadText[14] = BP_Sprache.Text(301);
		this.TastaturText[14] = BP_Sprache.Text(302);
		this.TastaturText[15] = BP_Sprache.Text(303);
		this.PadText[15] = BP_Sprache.Text(304);
	}

	public void HilfeKlick(bool Wert)
	{
		this.sichtbar = Wert;
	}

	private void Update()
	{
		this.UpdatePadMenu();
	}

	private void UpdatePadMenu()
	{
		// A stick past -0.3 steps with true and past 0.3 steps with false; the two ranges never
		// overlap. PadTime blocks any further step for 0.2 seconds of real time, so a held stick
		// steps about five times per second.
		if (UnityEngine.Input.GetAxis("PadX") < -0.3f && UnityEngine.Time.realtimeSinceStartup > this.PadTime)
		{
			this.SFeld.ElementPad(true);
			this.PadTime = UnityEngine.Time.realtimeSinceStartup + 0.2f;
		}
		if (UnityEngine.Input.GetAxis("PadX") > 0.3f && UnityEngine.Time.realtimeSinceStartup > this.PadTime)
		{
			this.SFeld.ElementPad(false);
			this.PadTime = UnityEngine.Time.realtimeSinceStartup + 0.2f;
		}
	}

	private void OnGUI()
	{
		if (this.BG == null || !this.sichtbar)
		{
			return;
		}
		if (this.gui_Token != null)
		{
			// The GUI matrix is rescaled from the native layout size to the current screen only
			// when a token exists. Without one, the previous matrix stays in place.
			float yfaktor = UnityEngine.Screen.height / BP_GUI_Token.native_height;
			float xfaktor = UnityEngine.Screen.width / BP_GUI_Token.native_width;
			UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0f, 0f, 0f), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(xfaktor, yfaktor, 1f));
		}
		// The background covers x 512 to 1536 and y 256 to 806 in layout units.
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(512f, 256f, 1024f, 550f), this.BG);
		// Paint returns the current choice, and storing it back keeps the selection from one frame
		// to the next.
		this.SFeld.m_Wert = this.SFeld.Paint();
		for (int i = 0; i < this.PadText.Length; i++)
		{
			// The right column's text is set again on every frame, so a new selection shows at
			// once.
			if (this.SFeld.m_Wert == 0)
			{
				this.La2[i].m_Text = this.TastaturText[i];
			}
			else
			{
				this.La2[i].m_Text = this.PadText[i];
			}
			this.La1[i].Paint();
			this.La2[i].Paint();
		}
	}
}
