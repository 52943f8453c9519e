/*
 * Runs a vertical form of up to 10 BP_Selectfeld value fields, followed by up to two BP_Button
 * entries, ok and reset, on one row below them. m_Sel holds a field index, 999 for ok, 998 for
 * reset, or -1 for none. The pad methods walk the fields and buttons as one ring, and a sideways
 * tilt changes the value of the selected field. StartB must run before painting; it seeds each
 * field with five entries and a value of 0.
 */
using UnityEngine;

public class BP_Selectfeld_Menue
{
	
	public int AnzahlFelder;
	private float PadTime;
	public float PadKlickTime = 0.0f;
	
	public int m_Fontgr;
	public Rect m_Startpos;
	public int m_Abstand;
	public int m_Sel;
	public int m_Anzahl_Buttons;
	
	/// <summary>
	/// Capacity is 10, so an Anzahl above 10 makes the constructor throw.
	/// </summary>
	public BP_Selectfeld[] sfeld  = new BP_Selectfeld[10];
	public BP_Button       ok;
	public BP_Button       reset;
	
	public BP_Selectfeld_Menue (int Anzahl)
	   {
		AnzahlFelder = Anzahl;
		for(int i = 0; i < AnzahlFelder; i++)
		  {
		   sfeld[i]     = new BP_Selectfeld();
		  }
		ok       = new BP_Button(); 
		reset    = new BP_Button();
	   }
	
	public void StartB()
	  {
		Rect start = m_Startpos;
		for(int i = 0; i < AnzahlFelder; i++)
		  {
			sfeld[i].m_Fontgr  = m_Fontgr;
			sfeld[i].m_Groesse = start;
			sfeld[i].m_Typ     = 1;
			sfeld[i].m_TextAnzahl = 5;
			sfeld[i].m_Text[0]    = "Nicht im Editor";
		    sfeld[i].m_Text[1]    = "S 2";
		    sfeld[i].m_Text[2]    = "S 3";
			sfeld[i].m_Text[3]    = "S 4";
			sfeld[i].m_Text[4]    = "S 5";
			sfeld[i].m_Wert       = 0;
			start.yMin            = start.yMin + m_Abstand;
			start.yMax            = start.yMax + m_Abstand; 		    
		  }
		ok.m_Fontgr = m_Fontgr;
		float size = start.width;
		// The button row keeps the full width. With width 200 each button gets 99: ok spans
		// xMin..xMin+99 and reset spans xMin+101..xMin+200 after the gap of 2.
		if(m_Anzahl_Buttons > 1) size = start.width / 2.0f - 1.0f;
		start.xMax = start.xMin + size;
		ok.m_Groesse = start;
		ok.m_Text = BP_Sprache.Text(215);
		if(m_Anzahl_Buttons > 1)
		{
		start.xMin = start.xMax + 2.0f;
		start.xMax = start.xMin + size;
		reset.m_Fontgr = m_Fontgr;
		reset.m_Groesse = start;
		reset.m_Text = BP_Sprache.Text(212);
		}
		m_Sel = -1;
	  }
	
	public int UpdatePadMenu()
	  {  
	     if(Input.GetAxis("PadY") > 0.3f) selElementHoch();
	     if(Input.GetAxis("PadY") < -0.3f) selElementRunter();
		 // The vertical steps run first and set PadTime, so in a frame with both axes tilted the
		 // same lockout blocks ElementPad.
		 if(Input.GetAxis("PadX") < -0.3f) ElementPad(true); 	
		 if(Input.GetAxis("PadX") > 0.3f) ElementPad(false);
		 if(Input.GetButton ("PadA") && PadKlickTime < Time.realtimeSinceStartup) 
		  {
			PadKlickTime = Time.realtimeSinceStartup + 0.6f;		  
			return m_Sel;
		  }
		 return -1; 
	  }
	
	public void selElementHoch()
    {     
    if( Time.realtimeSinceStartup > PadTime ) 
      {
       // Upward ring: fields 0 to the last, then 999 if there is a button, then 998 if there are
       // two. From 998, or from 999 with one button, it wraps to 0; from -1 it goes to 0.
       if(m_Sel < AnzahlFelder - 1) {m_Sel+= 1; ok.m_selektiert = false; reset.m_selektiert = false; } 	
       else if(m_Sel == AnzahlFelder - 1 && m_Anzahl_Buttons >= 1) { m_Sel = 999;ok.m_selektiert = true; reset.m_selektiert = false; }
	   else if(m_Sel == 999 && m_Anzahl_Buttons >= 2) { m_Sel = 998;ok.m_selektiert = false; reset.m_selektiert = true; }
	   else {m_Sel = 0;ok.m_selektiert = false; reset.m_selektiert = false; }
	   PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    }
	
	public void selElementRunter()
    {     
    if(Time.realtimeSinceStartup > PadTime) 
      {
       // The downward ring mirrors it: 998 goes to 999, and 999 falls through to the last field. 0
       // goes to the highest button sentinel, or to the last field when there are no buttons.
       if(m_Sel > 0 && m_Sel < 998) {m_Sel -= 1;ok.m_selektiert = false; reset.m_selektiert = false; }	
       else if(m_Sel == 998) {m_Sel = 999; ok.m_selektiert = true; reset.m_selektiert = false; }
	   else if(m_Sel == 0 && m_Anzahl_Buttons >= 1)
		{
		 if(m_Anzahl_Buttons >= 2) {m_Sel = 998; ok.m_selektiert = false; reset.m_selektiert = true;}
		 else { m_Sel = 999;ok.m_selektiert = true; reset.m_selektiert = false; } 
		}
	   else {m_Sel = AnzahlFelder - 1; ok.m_selektiert = false; reset.m_selektiert = false; }
      PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    }
	
	public void ElementPad(bool rechts)
	{
	 // The sentinels above 900 and -1 have no field to change.
	 if(m_Sel > 900) return;
	 if(m_Sel < 0) return;
	 if(Time.realtimeSinceStartup > PadTime) 
     {
	  sfeld[m_Sel].ElementPad(rechts);
      PadTime = Time.realtimeSinceStartup + 0.2F;
     }
	}
	
	public int Paint()
	  {  int index = -1;
		for(int i = 0; i < AnzahlFelder; i++)
		 {
		   if(i == m_Sel) sfeld[i].m_selektiert = true;
		    else sfeld[i].m_selektiert = false;
		    sfeld[i].Paint();
		 }
		// All fields are painted every call and their results are ignored. A true ok returns
		// before reset is painted, and index stays -1.
		if(m_Anzahl_Buttons > 0 && ok.Paint())
	         return 999;
		if(m_Anzahl_Buttons > 1 && reset.Paint())
	         return 998;
		return index;
	  }
}
