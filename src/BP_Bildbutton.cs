/*
 * Draws a textured IMGUI button and reports whether it was clicked this pass. Each Paint first
 * rewrites the shared GUI.skin.button style through Configuration and only then draws, so images,
 * text colours, alignment, font and size also stay set for any later button that uses the same
 * skin. In repeat mode, holding the button yields true at most once per m_KlickIntervall seconds
 * of real time.
 */
using UnityEngine;

public class BP_Bildbutton {
	public Rect m_Groesse;
	public Texture2D m_Bild;
	public Texture2D m_Bild_h;
	public string m_Text;
	public bool m_TextUnten;
	private BP_GUI_Token gui_Token;
	public bool m_Repeat;
	public float m_KlickIntervall;
	private float m_Klicktime;
	public bool m_selektiert;
	public Texture2D labelHintergrund;
	public int m_Fontgr = 24;
	public int m_textFarbe;
	
	public BP_Bildbutton () {
		m_Text = "";
		m_KlickIntervall = 0.1f;
		m_Repeat = false;
		m_selektiert = false;
		if (gui_Token == null) {
			// gui_Token is always null at this point, so every instance runs the lookup; a
			// GameObject named "GUIToken" must exist when the button is constructed, or the
			// chained GetComponent call throws.
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
		}
	}
	
	public bool Paint() {
		Configuration();

		if(labelHintergrund != null) {
			Rect groesse = m_Groesse;
			// The background grows 10% in each direction from the same top-left corner, so it
			// overhangs only to the right and bottom; for example, 200x50 becomes 220x55.
			groesse.height += groesse.height * 0.1f;
			groesse.width += groesse.width * 0.1f;
			GUI.DrawTexture(groesse, labelHintergrund);
		}
		if (m_Repeat) {
			// RepeatButton returns true on every pass while the button is held; the timestamp gate
			// thins this out, so with the default 0.1 s the button reports about ten clicks per
			// second.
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
		GUI.skin.button.normal.background = m_Bild;
		GUI.skin.button.active.background = m_Bild_h;
		// Only colour code 0 sets text colours; any other value keeps whatever colours the skin
		// already has.
		switch (m_textFarbe) {
		case 0:
			{
				GUI.skin.button.normal.textColor = Color.white;
				GUI.skin.button.hover.textColor = Color.white;
				GUI.skin.button.active.textColor = Color.black;
			} break;
		}
		
		if (m_TextUnten) {
			GUI.skin.button.alignment = TextAnchor.LowerCenter;
		} else {
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		}
		
		// Without a highlight image, hover, focus and press show the normal image.
		if (m_Bild_h == null) {
			GUI.skin.button.hover.background = m_Bild;
			GUI.skin.button.onFocused.background = m_Bild;
			GUI.skin.button.active.background = m_Bild;
		} else {
			GUI.skin.button.hover.background = m_Bild_h;
			GUI.skin.button.onFocused.background = m_Bild_h;
		}
		// Relies on the token that the constructor looked up; there is no null check here.
		GUI.skin.button.font = gui_Token.fontTit;
		GUI.skin.button.fontSize = m_Fontgr;
	}
}
