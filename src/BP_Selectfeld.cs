/*
 * A selector field: a box with a button on each side that steps m_Wert. In type 0 the value moves
 * by m_Intervall between m_MinWert and m_MaxWert and a Fader texture for the value is drawn over
 * the box. In type 1 the value is an index into m_Text and that entry is shown. m_Ueberrolllen
 * chooses between wrapping and clamping at the ends. Paint handles clicks and ElementPad applies
 * the same stepping from a gamepad.
 */
using UnityEngine;

public class BP_Selectfeld{
		
		public BP_Selectfeld()
		{
			m_KlickIntervall = 0.1f;
			
			m_Ueberrolllen= true;
			m_Fontgr = 24;
			
			
			m_Intervall = 1;
			m_MinWert = 0;
			// A negative maximum means there is no upper limit; wrapping then happens at neither
			// end.
			m_MaxWert = -1;
			m_Wert = 0;
			m_gestrecht = false;
			m_Groesse = new Rect(100,100,240,50);
			if (gui_Token == null)
			{
				gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			}
			MitteButtonText = new BP_Label();
			m_TextAnzahl = 0;
			
			hochButton = new BP_Bildbutton();
			runterButton = new BP_Bildbutton();
			// hochButton gets the token's runterButton images and runterButton the hochButton
			// images; hochButton sits on the left and lowers the value.
			hochButton.m_Bild = gui_Token.runterButton;
			hochButton.m_Bild_h = gui_Token.runterButton_h;
			runterButton.m_Bild = gui_Token.hochButton;
			runterButton.m_Bild_h = gui_Token.hochButton_h;
			MitteButton = gui_Token.box;
		}
		
		public Rect m_Groesse;
		
		/// <summary>
		/// Type 1 shows m_Text[m_Wert]; type 0 shows m_Text[0] as a caption and never the number
		/// itself.
		/// </summary>
		public string[] m_Text= new string[100];

		public int m_Fontgr = 24;
		public bool m_gestrecht = true;
		
		public bool m_selektiert;
		
		public int m_Typ;
		
		/// <summary>
		/// Count of valid type 1 entries; with 0, stepping can leave m_Wert at -1, which
		/// Configuration resets to 0 on the next paint.
		/// </summary>
		public int m_TextAnzahl;
		public int m_Wert;
		public int m_MinWert;
		public int m_MaxWert;
		
		public int m_Intervall;
		public float m_KlickIntervall;
		
		
		private BP_Label MitteButtonText;
		private Rect MitteButtonGr;
		private Texture2D MitteButton;

		public BP_Bildbutton hochButton;
		public BP_Bildbutton runterButton;
		
		public bool m_Ueberrolllen;
		
		private BP_GUI_Token gui_Token;
		
	
		
				public int Paint()
		{
			
			Configuration();
			GUI.DrawTexture( MitteButtonGr, MitteButton );
			
			switch (m_Typ)
			{
				case 0: // Zahl
				if (hochButton.Paint())
				{
					// Wrapping example: with min 0, max 10 and interval 2, a left press from 0
					// gives -2 and wraps to 10, and a right press from 10 gives 12 and wraps to 0.
					m_Wert -= m_Intervall;
				}
				if (runterButton.Paint())
				{
					m_Wert += m_Intervall;
				}
				if (m_Ueberrolllen == true)
				{
					if (m_Wert < m_MinWert)
					{
						// Wrapping below the minimum goes to m_MaxWert; with no upper limit there is
						// nothing to wrap to, and the value stays at the minimum.
						m_Wert = m_MaxWert >= 0 ? m_MaxWert : m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MinWert;
					}
				}
				else
				{
					if (m_Wert < m_MinWert)
					{
						m_Wert = m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MaxWert;
					}
				}
				// The texture index is value divided by interval (6 / 2 selects Fader[3]), so
				// m_Intervall must not be zero and Fader must reach max/interval.
				GUI.DrawTexture( MitteButtonGr, gui_Token.Fader[m_Wert/ m_Intervall] );
				MitteButtonText.Paint();
				break;
				
				case 1: // Text
				
				if (hochButton.Paint())
				{
					m_Wert--;
				}
				if (runterButton.Paint())
				{
					m_Wert++;
				}
				if (m_Ueberrolllen == true)
				{
					if (m_Wert < 0)
					{
						m_Wert = m_TextAnzahl-1;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = 0;
					}
				}
				else
				{
					if (m_Wert < 0)
					{
						m_Wert = 0;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = m_TextAnzahl-1;
					}
				}
				MitteButtonText.Paint();
				break;
			}
			return m_Wert;
		
		}
		
		
		/// <summary>
		/// Same stepping and wrap/clamp rules as Paint but without drawing; rechts = true lowers
		/// the value.
		/// </summary>
		public void ElementPad(bool rechts)
		{
			switch (m_Typ)
			{
				case 0: // Zahl
				if (rechts)
				{
					m_Wert -= m_Intervall;
				}
				if (!rechts)
				{
					m_Wert += m_Intervall;
				}
				if (m_Ueberrolllen == true)
				{
					if (m_Wert < m_MinWert)
					{
						m_Wert = m_MaxWert >= 0 ? m_MaxWert : m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MinWert;
					}
				}
				else
				{
					if (m_Wert < m_MinWert)
					{
						m_Wert = m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MaxWert;
					}
				}
				break;
				
				case 1: // Text
				
				if (rechts)
				{
					m_Wert--;
				}
				if (!rechts)
				{
					m_Wert++;
				}
				if (m_Ueberrolllen == true)
				{
					if (m_Wert < 0)
					{
						m_Wert = m_TextAnzahl-1;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = 0;
					}
				}
				else
				{
					if (m_Wert < 0)
					{
						m_Wert = 0;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = m_TextAnzahl-1;
					}
				}
				break;
			}
		}
			private void Configuration()
			{
				
				
				string mitteText = string.Empty;
				
			
				MitteButtonGr = new Rect(m_Groesse.xMin,m_Groesse.yMin,m_Groesse.width,m_Groesse.height);
			
				switch (m_Typ)
			{
				case 0:
					mitteText = m_Wert.ToString();
					break;
				case 1:
					// Runs before the buttons in Paint, so a click shows its new entry only from
					// the next paint onward.
					if (m_Wert < 0)
					{
						m_Wert =0;
					}
					mitteText = m_Text[m_Wert];
					// An entry literally "leer" moves the index back by one, only once, so the
					// earlier entry is shown and kept as the value.
					if (mitteText == "leer" && m_Wert > 0)
					{
						m_Wert --;
					}
					mitteText = m_Text[m_Wert];
					break;
			}
				
			MitteButtonText.m_Groesse = MitteButtonGr; 
			// Colour 2 and the plain box when not selected; white text and boxS when m_selektiert.
			MitteButtonText.m_Farbe = 2;
			MitteButton = gui_Token.box;
			if (m_selektiert)
			{
				MitteButtonText.m_Farbe = 0;
				MitteButton = gui_Token.boxS;
			}
			
			MitteButtonText.m_Fontgr =m_Fontgr;
			
			if (m_Typ == 0)
			{
				MitteButtonText.m_Text = m_Text[0];
				// The type 0 caption is moved 80 right and 10 down and aligned to the upper left.
				MitteButtonText.m_Groesse.xMin +=80.0f;
				MitteButtonText.m_Groesse.yMin +=10.0f;
				MitteButtonText.m_Alligment = (int)BP_Label.alligment.UpperLeft;
			}
			else
			{
				MitteButtonText.m_Text = mitteText;
			}
				
		// Square buttons with side height-26, inset 13 vertically, flush with the left and right
		// edges: a height of 50 gives 24x24 buttons at y+13.
		hochButton.m_Groesse = new Rect(m_Groesse.xMin, m_Groesse.yMin+13f, m_Groesse.height-26f, m_Groesse.height-26f);	
		runterButton.m_Groesse = new Rect(m_Groesse.xMax-(m_Groesse.height-26f), hochButton.m_Groesse.yMin, hochButton.m_Groesse.width, hochButton.m_Groesse.height);
		
		
			
			
		}

		

	}
