/*
 * Draws three stacked text labels (caption, value, unit) inside the rectangle m_Groesse. They
 * start 20, 50 and 80 pixels below its top. Before drawing, Configuration writes colour, font,
 * font size and alignment into the shared GUI.skin.label style, so later labels that use the skin
 * inherit them. The font size depends on the current language ID rather than only on m_Fontgr.
 * Colour and alignment come from private codes fixed in the constructor.
 */
using UnityEngine;

public class BP_Fluganzeige {
	public Rect m_Groesse;
	public string m_Text;
	public string m_Wert;
	public string m_Einheit;
	private int m_Alligment;
	public int m_Fontgr;
	private int m_Farbe;
	private BP_GUI_Token gui_Token;
	
	public BP_Fluganzeige () {
		m_Groesse = new Rect(100,100,240,50);
		m_Text = "";
		// Alignment code 5 selects UpperCenter and colour code 11 selects the last colour entry;
		// both fields are private, so these defaults are the only values the class ever uses.
		m_Alligment = 5;
		m_Fontgr = 14;
		m_Farbe = 11;
		if (gui_Token == null) {
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
		}
	}
	
	public void Paint() {
		// Returns without drawing when GUIToken carried no BP_GUI_Token component, since
		// Configuration reads the font from it.
		if (gui_Token == null) {
			return;
		}
		Configuration();
		
		GUI.skin.label.fontSize = m_Fontgr;
		// Each label keeps the full rectangle height, but their tops are 30 px apart; with the
		// default rect at y=100 they start at 120, 150 and 180.
		GUI.Label(new Rect(m_Groesse.xMin, m_Groesse.yMin + 20, m_Groesse.width, m_Groesse.height), m_Text);
		
		GUI.skin.label.fontSize = m_Fontgr;
		GUI.Label(new Rect(m_Groesse.xMin, m_Groesse.yMin + 50, m_Groesse.width, m_Groesse.height), m_Wert);
		
		GUI.skin.label.fontSize = m_Fontgr;
		GUI.Label(new Rect(m_Groesse.xMin, m_Groesse.yMin + 80, m_Groesse.width, m_Groesse.height), m_Einheit);
	}
	
	
	private void Configuration() {
		// Language 0 forces size 16 and language 1 forces size 14, overwriting any size a caller
		// set; any other language ID keeps m_Fontgr as it is.
		if ((BP_Sprache.Sprach_ID == 0) && (m_Fontgr != 16)) {
			m_Fontgr = 16;
		} else if ((BP_Sprache.Sprach_ID == 1) && (m_Fontgr != 14)) {
			m_Fontgr = 14;
		}
		
		// Starts as opaque white, so a colour code with no case below (7 to 10, or above 11) draws
		// white text.
		Color m_Save_color = new Color(1.0f,1.0f,1.0f,1.0f);
		switch (m_Farbe) {
			case 0: {
				m_Save_color.r = 1.0f;//White
				m_Save_color.g = 1.0f;
				m_Save_color.b = 1.0f;
				m_Save_color.a = 1.0f;
			} break;
			case 1: {
				m_Save_color.r = 0.0f;//Black
				m_Save_color.g = 0.0f;
				m_Save_color.b = 0.0f;
				m_Save_color.a = 1.0f;
			} break;
			case 2: {
				m_Save_color.r = 0.61f;//Gelb-Braun
				m_Save_color.g = 0.38f;
				m_Save_color.b = 0.01f;
				m_Save_color.a = 1.0f;
			} break;
			case 3: {
				m_Save_color.r = Hilfsfunktionen.RGBzuFarbe(200);//Gelb-Braun
				m_Save_color.g = Hilfsfunktionen.RGBzuFarbe(135);
				m_Save_color.b = Hilfsfunktionen.RGBzuFarbe(51);
				m_Save_color.a = 1.0f;
			} break;
			case 4:	{
				m_Save_color.r = Hilfsfunktionen.RGBzuFarbe(18);
				m_Save_color.g = Hilfsfunktionen.RGBzuFarbe(146);
				m_Save_color.b = Hilfsfunktionen.RGBzuFarbe(159);
				m_Save_color.a = 1.0f;
			} break;
			case 5:	{
				m_Save_color.r = Hilfsfunktionen.RGBzuFarbe(9); //Grün
				m_Save_color.g = Hilfsfunktionen.RGBzuFarbe(177);
				m_Save_color.b = Hilfsfunktionen.RGBzuFarbe(76);
				m_Save_color.a = 1.0f;
			} break;
			case 6:	{
				m_Save_color.r = Hilfsfunktionen.RGBzuFarbe(236);
				m_Save_color.g = Hilfsfunktionen.RGBzuFarbe(189);
				m_Save_color.b = Hilfsfunktionen.RGBzuFarbe(69);
				m_Save_color.a = 1.0f;
			} break;
			case 11: {
				m_Save_color.r = Hilfsfunktionen.RGBzuFarbe(255);
				m_Save_color.g = Hilfsfunktionen.RGBzuFarbe(239);
				m_Save_color.b = Hilfsfunktionen.RGBzuFarbe(169);
				m_Save_color.a = 1.0f;
			} break;
		}
		
		// Only the normal and hover text colours are set; the other states keep the skin's
		// colours.
		GUI.skin.label.normal.textColor 		= m_Save_color;
		GUI.skin.label.hover.textColor			= m_Save_color;
		
		GUI.skin.label.font = gui_Token.fontTit;
		GUI.skin.label.fontSize = m_Fontgr;
		
		// An alignment code with no case leaves the skin's alignment as it was last set.
		switch (m_Alligment) {
			case 0:	{
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			} break;
			case 1:	{
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
			} break;
			case 2:	{
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			}break;
			case 3:	{
				GUI.skin.label.alignment = TextAnchor.MiddleRight;
			}break;
			case 4:	{
				GUI.skin.label.alignment = TextAnchor.UpperRight;
			}break;
			case 5:	{
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
			}break;
		}
	}
}
