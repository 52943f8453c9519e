/*
 * Lays out up to 20 BP_Button entries in a row or column, keeps one selected index, m_Sel, for
 * gamepad use, and carries a style value, m_Typ, into each button. StartB places the buttons from
 * m_Startpos, copies m_Fontgr and m_Typ into each one and resets the selection to -1. Each frame a
 * caller pairs Paint with UpdatePadMenu, or paintPlus with updatePadMenuPlus where buttons may be
 * hidden. Steps are gated by PadTime for 0.2 s and confirms by PadKlickTime for 0.6 s, both in
 * unscaled real time.
 */
using UnityEngine;

public class BP_Button_Menue  {
	
	public int AnzahlButtons;
	/// <summary>
	/// Capacity is 20; an Anzahl above 20 makes the constructor throw.
	/// </summary>
	public BP_Button[] button = new BP_Button[20];
	private bool[] istUnsichtbar = new bool[20];
	private float PadTime;
	public float PadKlickTime = 0.0f;
	
	public int m_Fontgr;
	public Rect m_Startpos;
	public int m_Abstand;
	public int m_Sel;
	/// <summary>
	/// Copied to every button by StartB and paintPlus. Values below 2 also make both paint methods
	/// switch one button to type 0.
	/// </summary>
	public int m_Typ;
	public bool horizontal;

	public   BP_Button_Menue (int Anzahl)
	{		
		AnzahlButtons = Anzahl;
		
		for (int i = 0; i < AnzahlButtons; i++) 
		   {
			button[i] = new BP_Button();
		   }
	}
	
	public void StartB()
	   {
		// Worked example, horizontal: x 10..110 with m_Abstand 120 gives 10..110, 130..230 and
		// 250..350, so a gap appears whenever m_Abstand is wider than a button.
		Rect start = m_Startpos;
		
		for(int i = 0; i < AnzahlButtons; i++)
		   {
			button[i].m_Fontgr  = m_Fontgr;
			button[i].m_Groesse = start;
			button[i].m_Typ     = m_Typ;
		   if(!horizontal)
			  {
		       start.yMin = start.yMin + m_Abstand;
			   start.yMax = start.yMax + m_Abstand; 
		      }
		   else
		      {
			    start.xMin = start.xMin + m_Abstand;
			    start.xMax = start.xMax + m_Abstand; 
			  
		      }
		   }
		m_Sel = -1;
		} // start
	 
	public int UpdatePadMenu()
	  {
		if(!horizontal)
		{
	     if(Input.GetAxis("PadY") > 0.3f) selElementHoch();
	     if(Input.GetAxis("PadY") < -0.3f) selElementRunter(); 
		}
		else
		{
		 if(Input.GetAxis("PadX") > 0.3f) selElementHoch();
	     if(Input.GetAxis("PadX") < -0.3f) selElementRunter(); 	
		}
		// Holding PadA repeats the confirm every 0.6 s, and the returned m_Sel is -1 if nothing
		// has been selected yet.
		if(Input.GetButton ("PadA") && PadKlickTime < Time.realtimeSinceStartup) 
		  {
			PadKlickTime = Time.realtimeSinceStartup + 0.6f;		  
			return m_Sel;
		  }
		 return -1; 
	   } // update
	
	public int getSelection()
	  {
		return m_Sel;
	  }
	
	public void setSelection(int newSelection)
	  {
		m_Sel = newSelection;
	  }
	
	public void selectFirstElement()
	  {
		m_Sel = 0;
		PadTime = Time.realtimeSinceStartup + 0.2f;
	  }
	
	public void selElementHoch()
    {     
    if( Time.realtimeSinceStartup > PadTime ) 
      {
       // Wraps at both ends; starting from -1 an upward step lands on 0.
       if(m_Sel < AnzahlButtons - 1) m_Sel+= 1; 	
       else m_Sel = 0;
      PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    }
	
	public void selElementRunter()
    {     
    if(Time.realtimeSinceStartup > PadTime) 
      {
       if(m_Sel > 0) m_Sel -= 1; 	
       else m_Sel = AnzahlButtons - 1;
      PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    }
	
	public int Paint()
	  {  
		for(int i = 0; i < AnzahlButtons; i++)
		 {
		   // When m_Typ is below 2 the last button is switched to type 0. The change stays on that
		   // button until StartB or paintPlus writes m_Typ again.
		   if(m_Typ < 2 && i == AnzahlButtons - 1) button[i].m_Typ = 0;
		   if(i == m_Sel) button[i].m_selektiert = true;
		    else button[i].m_selektiert = false;
		   // The first true Paint returns at once, so the buttons after it are not drawn in this
		   // call.
		   if(button[i].Paint())
		     {
				return i;
			 }
		 }
		return -1;
	  } // paint
	
	public void setUnsichtbarkeit(int welcher, bool neuerZustand)
	   {
		istUnsichtbar[welcher] = neuerZustand;
	   }
	
	public bool getUnsichtbarkeit(int welcher)
	   {
		return istUnsichtbar[welcher];                
	   }
	
	
	/// <summary>
	/// Hidden buttons get an empty rect, and the visible ones close up; for example, with button 1
	/// hidden, button 2 moves into slot 1.
	/// </summary>
	private void recalculatePos()
	  {
		Rect start     = m_Startpos;
		Rect notSee    = new Rect(0,0,0,0); 
		for(int i = 0; i < AnzahlButtons; i++)
		  {			
			if(!istUnsichtbar[i])
			{
			button[i].m_Groesse   = start;
		    if(!horizontal)
		    {
		      start.yMin = start.yMin + m_Abstand;
			  start.yMax = start.yMax + m_Abstand; 
		    }
		    else
		    {
			  start.xMin = start.xMin + m_Abstand;
			  start.xMax = start.xMax + m_Abstand; 
			  
		    }
			} // if nicht unsichtbar
			else
			{
			 button[i].m_Groesse = notSee;	
			}
		  } // for
	  } // recalc
	
	/// <summary>
	/// This resets every button's m_Typ on each call and forces type 0 on the second-to-last index,
	/// where Paint uses the last one. Hidden buttons are skipped entirely, so they are neither
	/// drawn nor able to return an index.
	/// </summary>
	public int paintPlus()
	{ // springt nicht über unsichtbare Buttons 
		recalculatePos();
		for(int i = 0; i < AnzahlButtons; i++)
		 {
		   button[i].m_Typ = m_Typ;
		   if(m_Typ < 2 && i == AnzahlButtons - 2) button[i].m_Typ = 0;
		   if(!istUnsichtbar[i])
		     {
		      if(i == m_Sel) button[i].m_selektiert = true;
		      else button[i].m_selektiert = false;
		      if(button[i].Paint())
		        {
				return i;
				} 
			 } // if nicht unsichtbar
		 }
		return -1;
	  } // paintPlus
	
	public int updatePadMenuPlus()
	  {
		if(!horizontal)
		{
	     if(Input.GetAxis("PadY") > 0.3f) selElementHochPlus();
	     if(Input.GetAxis("PadY") < -0.3f) selElementRunterPlus(); 
		}
		else
		{
		 if(Input.GetAxis("PadX") > 0.3f) selElementHochPlus();
	     if(Input.GetAxis("PadX") < -0.3f) selElementRunterPlus(); 	
		}
		if(Input.GetButton ("PadA") && PadKlickTime < Time.realtimeSinceStartup) 
		  {
			PadKlickTime = Time.realtimeSinceStartup + 0.6f;		  
			// There is no per-button selectable check here: any m_Sel, including -1, is returned
			// on confirm.
			return m_Sel;
		  }
		 return -1; 
	   }
	
	/// <summary>
	/// With zero buttons the result is true.
	/// </summary>
	public bool checkVollstaendigeUnsichtbarkeit()
	 { // prüft, ob alle buttons unsichtbar sind
	  bool scho = true;
	  for(int i = 0; i < AnzahlButtons; i++)
	  {
	   if(!istUnsichtbar[i]) scho = false;	
	  }
	  return scho;
	 }
	
	
	public void selElementHochPlus()
    { // springt nicht über unsichtbare Buttons    
    // PadTime is set only when no further skip happens, so the recursive call still passes this
    // time check.
    if( Time.realtimeSinceStartup > PadTime ) 
      {
       if(m_Sel < AnzahlButtons - 1) m_Sel+= 1; 	
       else m_Sel = 0;
	   // Skips hidden buttons; with all of them hidden it stops after one step.
	   if(istUnsichtbar[m_Sel] && !checkVollstaendigeUnsichtbarkeit()) selElementHochPlus(); // if button unsichtbar, einen weiter gehen
	   else PadTime = Time.realtimeSinceStartup + 0.2F;
	   	
      }
    } // selelementhoch plus
	
	public void selElementRunterPlus()
    { // springt nicht über unsichtbare Buttons
    if(Time.realtimeSinceStartup > PadTime) 
      {
       if(m_Sel > 0) m_Sel -= 1; 	
       else m_Sel = AnzahlButtons - 1;
	   // Same downward.
	   if(istUnsichtbar[m_Sel] && !checkVollstaendigeUnsichtbarkeit()) selElementRunterPlus(); // if button unsichtbar, einen weiter gehen
	   else PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    } // runter,plus
}
