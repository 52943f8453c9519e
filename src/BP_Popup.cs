/*
 * A two-button confirmation popup. It shows a background texture, a message label and a horizontal
 * two-button menu. Start builds the parts and must run before initAbbruchMenue, which sets the
 * message and shows the popup. The caller polls getAuswahl, which stays -1 until a button is
 * chosen by mouse in OnGUI or by gamepad in Update, and then calls resetAbbruchMenue to hide it.
 */
using UnityEngine;

public class BP_Popup : MonoBehaviour {
	
	bool visible;
	/// <summary>
	/// -1 means no choice yet; otherwise the chosen button index.
	/// </summary>
	private int auswahl = -1;
	/// <summary>
	/// Gamepad input is read only once realtimeSinceStartup has passed this value.
	/// </summary>
	public float PadKlickTime;
	
	
	
	private BP_Button_Menue abbruchMenue;
	/// <summary>
	/// Update and OnGUI both do nothing until visible and guiReady are true.
	/// </summary>
	private bool guiReady;
	private BP_GUI_Token gui_Token;
	
	private BP_Label hintergrundLabel;
	private BP_Label textLabel;
	
	
	void Start () {
		visible=false;
		guiReady=false;
		makeAbbruchMenue();
	}
	
	void makeAbbruchMenue()
	{
		
		if (gui_Token == null)
		{
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
		}
		
		abbruchMenue = new BP_Button_Menue(2);
		abbruchMenue.m_Fontgr = 24;
		abbruchMenue.m_Startpos = new Rect(740, 580, 200, 70);
		abbruchMenue.m_Abstand = 220;
		abbruchMenue.m_Typ = 0;
		abbruchMenue.horizontal = true;
		abbruchMenue.StartB();
		abbruchMenue.m_Sel = 0;
		auswahl = -1;
		
		abbruchMenue.button[0].m_Text = BP_Sprache.Text(213);
		abbruchMenue.button[1].m_Text = BP_Sprache.Text(214);
		
		
		
		textLabel = new BP_Label();
		textLabel.m_Groesse = new Rect(680,440, 540,200);
		textLabel.m_Fontgr = 26;
		textLabel.m_Alligment = (int)BP_Label.alligment.UpperCenter;
		textLabel.m_Text=string.Empty;
		
		hintergrundLabel = new BP_Label();
		// The background spans y 400 to 680 and so encloses the text label (y 440 to 640) and the
		// buttons at y 580.
		hintergrundLabel.m_Groesse = new Rect(680,400, 540,280);
		hintergrundLabel.m_Fontgr = 24;
		hintergrundLabel.m_Alligment = (int)BP_Label.alligment.UpperCenter;
		hintergrundLabel.m_Text=string.Empty;
		
	}
	
	public void initAbbruchMenue(string abbruchText)
	{
		// Clears any earlier answer before showing, so a previous choice is not returned again.
		abbruchMenue.m_Sel = 0;
		auswahl = -1;
		textLabel.m_Text = abbruchText;
		
		visible = true;
		guiReady = true;
	}
	
	public void resetAbbruchMenue()
		{
			visible = false;
			abbruchMenue.m_Sel = 0;
			auswahl = -1;
		}
	
	public int getAuswahl()
	{
		return auswahl;
	}
	
	void Update () {
		if (!visible)
		{
			return;
		}
		if (!guiReady)
		{
			return;
		}
		// Button texts are fetched again every frame, so a change of language shows up while the
		// popup is open.
		abbruchMenue.button[0].m_Text = BP_Sprache.Text(213);
		abbruchMenue.button[1].m_Text = BP_Sprache.Text(214);
		if ( PadKlickTime < Time.realtimeSinceStartup)
		{
			int padAuswahl = abbruchMenue.UpdatePadMenu();
			if (padAuswahl > -1)
			{
				auswahl = padAuswahl;
			}
		}

		
		
	}
	void OnGUI(){
		if (!visible)
		{
			return;
		}
		if (!guiReady)
		{
			return;
		}
		if (gui_Token != null)
		{
			// Scales the fixed layout coordinates used above from the token's native size to the
			// current screen.
			float scaleY = Screen.height / BP_GUI_Token.native_height;
			float scaleX = Screen.width / BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(scaleX, scaleY, 1));
			
		}

		GUI.depth = 0;
		
		// The background is drawn before the labels so they appear on top of it.
		GUI.DrawTexture( hintergrundLabel.m_Groesse, gui_Token.BoxMissionwahl );
			hintergrundLabel.Paint();
		
		
		textLabel.Paint();
		int klickAuswahl = abbruchMenue.paintPlus();
			if(klickAuswahl > -1)
			{
				auswahl = klickAuswahl;
			}
	}
}
