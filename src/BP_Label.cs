/*
 * Draws one text label with Unity's immediate-mode GUI, styled by an integer colour code, an
 * integer alignment code, a font size and a font style. The constructor finds the GUI token
 * component on the scene object named "GUIToken", and Paint draws nothing if that field is still
 * null. Paint first writes colour, font, size, style and alignment into the shared GUI.skin label
 * style, then draws. Because the skin is shared, these settings stay in effect for any later label
 * drawn with it until something overwrites them.
 */
using UnityEngine;

public class BP_Label
	{
		public Rect m_Groesse;
		public string m_Text;
		/// <summary>
		/// Stored as plain ints in m_Alligment; Configuration maps each value to the matching
		/// TextAnchor, and any other int leaves the skin's alignment as the previous draw set it.
		/// </summary>
		public enum alligment {MiddleCenter, UpperLeft, MiddleLeft, MiddleRight, UpperRight, UpperCenter};
		public int m_Alligment;
		public int m_Fontgr;
		
		/// <summary>
		/// Colour index read by Configuration: 0 to 13 select a preset, and any other value yields
		/// opaque white because clr starts as white.
		/// </summary>
		public int m_Farbe;
		public FontStyle m_FontStyle;
		public bool m_gestrecht = true;
		private BP_GUI_Token gui_Token;

		
		/// <summary>
		/// Defaults to a 240x50 rectangle at (100,100), empty text, centred, size 16, white and
		/// normal style; requires a scene object named "GUIToken", because the Find result is
		/// dereferenced directly.
		/// </summary>
		public  BP_Label()
		{
			m_gestrecht = false;
			m_Groesse = new Rect(100,100,240,50);
			m_Text=string.Empty;
			m_Alligment=(int)alligment.MiddleCenter;
			m_Fontgr=16;
			m_Farbe = 0;
			m_FontStyle = FontStyle.Normal;
			if (gui_Token == null)
			{
				gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			}
		}
		/// <summary>
		/// Only valid inside an OnGUI call; the style must be configured before GUI.Label, since
		/// the label reads the skin at draw time.
		/// </summary>
		public void Paint()
		{
			
			if (gui_Token == null)
			{
				return;
			}
			Configuration();
			GUI.Label(m_Groesse,m_Text);

		}

		private void Configuration()
		{
			
			Color clr ;
			// Opaque white is both case 0 and the fallback for unknown indices.
			clr = new Color(1.0f,1.0f,1.0f,1.0f);
			switch (m_Farbe)
			{
				case 0:
				clr.r = 1.0f;
				clr.g = 1.0f;
				clr.b = 1.0f;
				clr.a = 1.0f;
				break;
					
				case 1:
				clr.r = 0.0f;
				clr.g = 0.0f;
				clr.b = 0.0f;
				clr.a = 1.0f;
				break;
					
				case 2:
				clr.r = 0.61f;
				clr.g = 0.38f;
				clr.b = 0.01f;
				clr.a = 1.0f;
				break;
				
				case 3:
				// Cases 3 to 13 pass whole-number channel values through
				// Hilfsfunktionen.RGBzuFarbe and store its result as the channel.
				clr.r = Hilfsfunktionen.RGBzuFarbe(200.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(135.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(51.0f);
				
				clr.a = 1.0f;
				break;
					
				case 4:
				clr.r = Hilfsfunktionen.RGBzuFarbe(18.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(146.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(159.0f);
				clr.a = 1.0f;
				break;
					
				case 5:
				clr.r = Hilfsfunktionen.RGBzuFarbe(9.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(177.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(76.0f);
				clr.a = 1.0f;
				break;
					
				case 6:
				clr.r = Hilfsfunktionen.RGBzuFarbe(236.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(189.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(69.0f);
				clr.a = 1.0f;
				break;
					
				case 7:
				clr.r = Hilfsfunktionen.RGBzuFarbe(250.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(141.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(44.0f);
				clr.a = 1.0f;
				break;
					
				case 8:
				clr.r = Hilfsfunktionen.RGBzuFarbe(255.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(0.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(0.0f);
				clr.a = 1.0f;
				break;
					
				case 9:
				clr.r = Hilfsfunktionen.RGBzuFarbe(100.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(100.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(100.0f);
				clr.a = 1.0f;
				break;
					
				case 10:
				clr.r = Hilfsfunktionen.RGBzuFarbe(160.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(95.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(64.0f);
				clr.a = 1.0f;
				break;
					
				case 11:
				clr.r = Hilfsfunktionen.RGBzuFarbe(254.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(224.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(90.0f);
				clr.a = 1.0f;
				break;
					
				case 12:
				clr.r = Hilfsfunktionen.RGBzuFarbe(243.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(194.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(117.0f);
				clr.a = 1.0f;
				break;
					
				case 13:
				clr.r = Hilfsfunktionen.RGBzuFarbe(201.0f);
				clr.g = Hilfsfunktionen.RGBzuFarbe(122.0f);
				clr.b = Hilfsfunktionen.RGBzuFarbe(1.0f);
				clr.a = 1.0f;
				break;
			}
			
			// Hover gets the same colour so the text does not change when the mouse is over it.
			GUI.skin.label.normal.textColor = clr;
			GUI.skin.label.hover.textColor = clr;
			
			
			// The token's fontTit is reapplied on every paint, replacing whatever font an earlier
			// draw left in the shared skin.
			GUI.skin.label.font = gui_Token.fontTit;
			
			GUI.skin.label.fontSize = m_Fontgr;
			GUI.skin.label.fontStyle = m_FontStyle; 
			switch (m_Alligment)
			{
			case (int)alligment.MiddleCenter:
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				break;
			case (int)alligment.UpperLeft:
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				break;
			case (int)alligment.MiddleLeft:
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				break;
			case (int)alligment.MiddleRight:
				GUI.skin.label.alignment = TextAnchor.MiddleRight;
				break;
			case (int)alligment.UpperRight:
				GUI.skin.label.alignment = TextAnchor.UpperRight;
				break;
			case (int)alligment.UpperCenter:
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				break;
			}
		}
	}
