/*
 * A scrollable text box with an optional square picture above the text, up and down arrow buttons,
 * and a confirm button below. Each Paint first reruns Config, which measures the text and
 * recomputes every rectangle from m_Text, m_Fontgr, m_Bildhohe and m_Groesse. Paint then draws the
 * box and returns true only on the frame the confirm button is clicked. UpdatePadText provides the
 * same scrolling and confirming from a gamepad.
 */
using UnityEngine;

public class BP_ScrollLabel
	{
		public string m_Text;
	
		public Rect m_Groesse;
		public Rect m_InnerGroesse;
	
		public  Vector2 scrollPosition;
		public BP_Label dLabel;
		private BP_Bildbutton hoch;
		private BP_Bildbutton runter;
		private BP_Button zButton;
		Rect scrollViewRect = new Rect(0, 0, 10, 600f);
	
	
		private BP_GUI_Token gui_Token;
	
	
	
		public Texture2D m_Bild;
		/// <summary>
		/// m_Hoehe is the measured text height set by Config; m_Bildhohe is the caller's edge
		/// length for the square picture.
		/// </summary>
		public int m_Hoehe;
		public int m_Bildhohe;
	
		public int m_Fontgr;
	
		public int m_Farbe;
		public float PadKlickTime;
	
		public string longString = "This is a long-ish string";
		public BP_ScrollLabel()
		{
			PadKlickTime = 0;
			if (gui_Token == null)
			{
				gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			}
			m_Farbe = 0;
			dLabel = new BP_Label();
			m_Fontgr =15;
			
			hoch = new BP_Bildbutton();
			hoch.m_Bild = gui_Token.ScrollhochButton;
			hoch.m_Bild_h = gui_Token.ScrollhochButton_h;
			runter = new BP_Bildbutton();
			runter.m_Bild = gui_Token.ScrollrunterButton;
			runter.m_Bild_h = gui_Token.ScrollrunterButton_h; 
			hoch.m_Repeat = true;
			runter.m_Repeat = true;
			
			zButton = new BP_Button();
		}
	
		public bool Paint()
		{
			
			Config();
			// The background extends 10 pixels above and below the scroll area.
			GUI.DrawTexture( new Rect(m_Groesse.xMin,m_Groesse.yMin-10f,m_Groesse.width,m_Groesse.height+20f), gui_Token.Scrollbox );
			scrollPosition = GUI.BeginScrollView(m_Groesse, scrollPosition, scrollViewRect);
		
			
			if (m_Bild != null)
			{
				// Centres the picture in the scroll content: a width of 600 with m_Bildhohe 200
				// gives x = 200.
				GUI.DrawTexture(new Rect(m_Groesse.width/2 - m_Bildhohe/2,m_InnerGroesse.yMin,m_Bildhohe,m_Bildhohe),m_Bild);
			}
			
		
			if (dLabel != null)
			{
				dLabel.Paint();
			}
		

			GUI.EndScrollView();

			// The arrows are 70x70, 100 pixels in from the right edge, with one 10 pixels below
			// the top and one 10 pixels above the bottom.
			hoch.m_Groesse = new Rect(m_Groesse.xMax - 100f,	m_Groesse.yMin+10f,		70f,70f);
			runter.m_Groesse = new Rect(m_Groesse.xMax- 100f,	m_Groesse.yMax-80f,		70f,70f);

			

			// The arrows appear only when text plus picture is taller than the box; each click
			// moves the view by 20.
			if (m_Hoehe + m_Bildhohe > m_Groesse.height)
			{
				if (hoch.Paint())
				{
					scrollPosition.y -= 20;
				}
				if (runter.Paint())
				{
					scrollPosition.y += 20;
				}
			}

			// The confirm button is 300 wide, centred and 10 pixels below the box.
			zButton.m_Groesse = new Rect(m_Groesse.xMin + m_Groesse.width/2f - 150f,	m_Groesse.yMax +10f,		300f,70f);
			
		
			if (zButton.Paint())
			{
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Call once per frame: a PadY tilt beyond ±0.3 scrolls by 2, and PadA returns true at most
		/// once every 0.6 seconds of real time.
		/// </summary>
		public bool UpdatePadText()
		{
			if (Input.GetAxis("PadY")>0.3f)
			{
				scrollPosition.y += 2;
			}
			
			if (Input.GetAxis("PadY")<-0.3f)
			{
				scrollPosition.y -= 2;
			}
		
			if (Input.GetButton("PadA") && PadKlickTime < Time.realtimeSinceStartup)
			{
				PadKlickTime = Time.realtimeSinceStartup + 0.6f;
			
				return true;
			}
		
			return false;
		}
	
		private void Config()
		{
			GUI.skin.verticalScrollbarThumb = null;
			GUI.skin.verticalSlider = null;
			GUI.skin.verticalSliderThumb = null;
			GUI.skin.verticalScrollbar = null;
		
			zButton.m_Text = BP_Sprache.Text(212);
			
			dLabel.m_Text = m_Text;
			dLabel.m_Fontgr = m_Fontgr;
			dLabel.m_Farbe = m_Farbe;
			dLabel.m_Alligment = (int)BP_Label.alligment.UpperLeft;
			// A copy of the skin's label style, so the font size stays with this text.
			GUIStyle sty = new GUIStyle("Label");
			sty.fontSize = m_Fontgr;
			// Measured with the width the label gets below.
			m_Hoehe = (int)sty.CalcHeight(new GUIContent(m_Text), m_Groesse.width-130);
			// Width minus 130, plus the 30 left margin, ends the text exactly where the arrows
			// begin: at width 600, the text runs from 30 to 500 and the arrows from 500 to 570.
			m_InnerGroesse = new Rect(30f,0f, m_Groesse.width-130, m_Hoehe + m_Bildhohe);
			
			// The text starts below the picture, at y = m_Bildhohe.
			dLabel.m_Groesse = new Rect(m_InnerGroesse.xMin,m_InnerGroesse.yMin + m_Bildhohe,m_InnerGroesse.width,m_Hoehe+m_Bildhohe);
			// The content height, text plus picture, sets how far the view can scroll.
			scrollViewRect = new Rect(0, 0, m_Groesse.width, m_Hoehe+m_Bildhohe);
			
			
		}
	}
