/*
 * Draws a text button with Unity's immediate-mode GUI and reports a click as true from Paint. Each
 * Paint first restyles the shared GUI.skin.button: backgrounds come from the BP_GUI_Token texture
 * arrays at index m_Typ, picked from the plain or the selected arrays by m_selektiert, and text
 * colour, font size and alignment follow from the type and fields. Then GUI.Button or a throttled
 * GUI.RepeatButton draws it. The constructor needs the GUIToken object, which supplies both the
 * textures and the font.
 */
using UnityEngine;

/// <summary>
/// Text button in several looks; m_Typ indexes the BP_GUI_Token button texture arrays, so it must
/// lie within them.
/// </summary>
public class BP_Button {
	public Rect m_Groesse;
	public bool m_selektiert;
	public string m_Text;
	private BP_GUI_Token gui_Token;
	public bool m_Repeat;
	public float m_KlickIntervall;
	/// <summary>
	/// Real time before which a held repeat button does not fire again; it starts at 0, so the
	/// first press fires at once.
	/// </summary>
	private float m_Klicktime;
	public int m_Fontgr = 24;
	public int m_Alligment;
	public int m_Typ;
	public bool m_gestrecht = true;
	
	public enum alligment {
		MiddleCenter = 0, UpperLeft, MiddleLeft, MiddleRight, UpperRight, UpperCenter
	};
	
	/// <summary>
	/// m_gestrecht is set false here, overriding its field initialiser.
	/// </summary>
	public BP_Button () {
		m_Repeat = false;
		m_KlickIntervall = 0.1f;
		m_Alligment = (int)alligment.MiddleCenter;
		m_gestrecht = false;
		m_Typ = 0;
		m_selektiert = false;
		if (gui_Token == null) {
			// The token is looked up by object name and component name once, when the button is
			// constructed.
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
		}
	}
	
	public bool Paint() {
		// Must run before the button call, because other buttons restyle the same shared skin
		// between draws.
		Configuration();
		
		if (m_Repeat) {
			// With m_KlickIntervall 0.1, a hold that fires at real time 5.00 fires next only after
			// 5.10.
			if ((GUI.RepeatButton(m_Groesse, m_Text)) && (Time.realtimeSinceStartup > m_Klicktime)) {
				m_Klicktime = Time.realtimeSinceStartup + m_KlickIntervall;
				return(true);
			}
		} else {
			if (GUI.Button(m_Groesse, m_Text)) {
				return(true);
			}
		}
		return false;
	}
	
	private void Configuration() {
		Color textFarbe = Color.black;
		// Unselected buttons of type 2 and 3 use RGB 201/122/1 text; the others use
		// 0.61/0.38/0.01.
		if (!m_selektiert) {
			textFarbe.r = 0.61f;
			textFarbe.g = 0.38f;
			textFarbe.b = 0.01f;
			textFarbe.a = 1.0f;
			if (m_Typ == 2) {
				textFarbe.r = Hilfsfunktionen.RGBzuFarbe(201);
				textFarbe.g = Hilfsfunktionen.RGBzuFarbe(122);
				textFarbe.b = Hilfsfunktionen.RGBzuFarbe(1);
				textFarbe.a = 1.0f;
			} else if (m_Typ == 3) {
				textFarbe.r = Hilfsfunktionen.RGBzuFarbe(201);
				textFarbe.g = Hilfsfunktionen.RGBzuFarbe(122);
				textFarbe.b = Hilfsfunktionen.RGBzuFarbe(1);
				textFarbe.a = 1.0f;
			}
			
			GUI.skin.button.normal.background		= gui_Token.ButtonBG[m_Typ];
			GUI.skin.button.normal.textColor 		= textFarbe;
			GUI.skin.button.hover.background		= gui_Token.ButtonBG_h[m_Typ];
			GUI.skin.button.hover.textColor			= Color.white;
			GUI.skin.button.active.background		= gui_Token.ButtonBG_h[m_Typ];
		} else {
			textFarbe.r = 0.61f;
			textFarbe.g = 0.38f;
			textFarbe.b = 0.01f;
			textFarbe.a = 1.0f;
			if (m_Typ == 2) {
				textFarbe = Color.white;
			} else if (m_Typ == 3) {
				textFarbe = Color.white;
			}
			
			// Selected buttons show white normal and hover text; only the pressed text uses
			// textFarbe, which is white for types 2 and 3 and brown for the others.
			GUI.skin.button.normal.background		= gui_Token.ButtonBG_sel_BG[m_Typ];
			GUI.skin.button.normal.textColor 		= Color.white;
			GUI.skin.button.hover.background		= gui_Token.ButtonBG_sel_BG_h[m_Typ];
			GUI.skin.button.hover.textColor			= Color.white;
			GUI.skin.button.active.background		= gui_Token.ButtonBG_sel_BG[m_Typ];
			GUI.skin.button.active.textColor		= textFarbe;
		}
		GUI.skin.button.font = gui_Token.fontTit;
		// Types 0 and 2 use m_Fontgr; all other types are 4 points smaller.
		if (m_Typ == 0 || m_Typ == 2) {
			GUI.skin.button.fontSize = m_Fontgr;
		} else {
			// With m_Fontgr 24, types 1 and 3 draw at size 20.
			GUI.skin.button.fontSize = m_Fontgr-4;
		}
				  
		// Values match the alligment enum; any other value keeps the previous skin alignment.
		switch (m_Alligment) {
			case (int)alligment.MiddleCenter:
			{
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			} break;
			case (int)alligment.UpperLeft:
			{
				GUI.skin.button.alignment = TextAnchor.UpperLeft;
			} break;
			case (int)alligment.MiddleLeft:
			{
				GUI.skin.button.alignment = TextAnchor.MiddleLeft;
			} break;
			case (int)alligment.MiddleRight:
			{
				GUI.skin.button.alignment = TextAnchor.MiddleRight;
			} break;
			case (int)alligment.UpperRight:
			{
				GUI.skin.button.alignment = TextAnchor.UpperRight;
			} break;
			case (int)alligment.UpperCenter:
			{
				GUI.skin.button.alignment = TextAnchor.UpperCenter;
			} break;
		}
	}
}
