/*
 * Keeps up to 20 BP_Bildbutton entries laid out in a row or column, and tracks one selected index,
 * m_Sel, that a gamepad moves and confirms. StartB must run after the layout fields are set and
 * before painting, because it places every button, marks each one selectable and clears the
 * selection to -1. Each frame a caller pairs a paint method with a pad method: Paint with
 * UpdatePadMenu for the plain menu, or paintPlus with updatePadMenuPlus or updatePadMenuPlusDirekt
 * when entries can be hidden or made unselectable. Every pad method shares PadTime, a 0.2 s step
 * lockout, and the confirming ones share PadKlickTime, a 0.6 s confirm lockout, both measured in
 * unscaled real time.
 */
using UnityEngine;

public class BP_Bildutton_Menue  {
	
	public int AnzahlButtons;
	/// <summary>
	/// Fixed capacity of 20: the constructor fills only the first AnzahlButtons slots, so an Anzahl
	/// above 20 throws and slots past Anzahl stay null.
	/// </summary>
	public BP_Bildbutton[] button = new BP_Bildbutton[20];
	private bool[] istUnsichtbar = new bool[20];
	private bool[] istAuswaehlbar = new bool[20];
	/// <summary>
	/// Earliest real time at which the next step may move the selection; every sel* method reads
	/// and sets it.
	/// </summary>
	private float PadTime;
	public float PadKlickTime = 0.0f;
	
	public int m_Fontgr;
	public Rect m_Startpos;
	public int m_Abstand;
	public int m_Sel;
	public bool horizontal;
	 
	public   BP_Bildutton_Menue (int Anzahl)
	   {		
		AnzahlButtons = Anzahl;
		for (int i = 0; i < AnzahlButtons; i++) 
		button[i] = new BP_Bildbutton();							
		
	   }
	
	public void StartB()
	   {
		// Worked layout: m_Startpos y 100..130 with m_Abstand 40 puts the buttons at 100..130,
		// 140..170 and 180..210. Only the step axis moves, so every button keeps the start size.
		Rect start = m_Startpos;
		for(int i = 0; i < AnzahlButtons; i++)
		  {
			button[i].m_Fontgr    = m_Fontgr;
			button[i].m_Groesse   = start;
			istAuswaehlbar[i]     = true;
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
		  // -1 means nothing is selected; the first upward step from here lands on 0, and the
		  // first downward step lands on the last entry.
		  m_Sel = -1;
		}
	 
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
		// The confirm is limited by time, not by release: holding PadA repeats it every 0.6 s. The
		// returned m_Sel can itself be -1 if no step has happened yet.
		if(Input.GetButton ("PadA") && PadKlickTime < Time.realtimeSinceStartup) 
		  {
			PadKlickTime = Time.realtimeSinceStartup + 0.6f;		  
			return m_Sel;
		  }
		 return -1; 
	   }
	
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
		   if(i == m_Sel) button[i].m_selektiert = true;
		    else button[i].m_selektiert = false;
		   // Returns at the first button whose Paint is true, so the buttons after it are not
		   // painted in this call.
		   if(button[i].Paint())
		     {
				return i;
			 }
		 }
		return -1;
	  }
	
	public void setUnsichtbarkeit(int welcher, bool neuerZustand)
	   {
		istUnsichtbar[welcher] = neuerZustand;
	   }
	
	
	public void setAuswaehlbarkeit(int welcher, bool neuerZustand)
	   {
		istAuswaehlbar[welcher] = neuerZustand;
	   }
	
	public bool getUnsichtbarkeit(int welcher)
	   {
		return istUnsichtbar[welcher];                
	   }
	
	
	/// <summary>
	/// Packs the visible buttons one after another from m_Startpos and gives hidden ones an empty
	/// rect. For example, with three buttons and the middle one hidden, button 2 takes the slot
	/// that button 1 had after StartB.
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
	/// Hidden buttons are still painted, with a zero-size rect, and m_selektiert is not updated
	/// here. A true Paint from an unselectable button ends the loop with -1.
	/// </summary>
	public int paintPlus()
	{ // springt nicht über unsichtbare Buttons 
		recalculatePos();
		for(int i = 0; i < AnzahlButtons; i++)
		 {
		   
		   if(button[i].Paint())
		     {
				if(istAuswaehlbar[i])
				{
				return i;
				} 
				else
				{
				 return -1;
				}
			 }
		 }
		return -1;
	  }
	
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
			// The bounds check keeps istAuswaehlbar from being indexed with -1 before any step has
			// happened.
			if(m_Sel >= 0 && m_Sel < AnzahlButtons && istAuswaehlbar[m_Sel])
			{
			return m_Sel;
			}
			else
			{
			 return -1;	
			}
		  }
		 return -1; 
	   }
	
	/// <summary>
	/// Reports the selection right after a move attempt, without waiting for PadA. If the 0.2 s
	/// lockout blocked the step, the unchanged m_Sel is returned; when neither axis passes 0.3 the
	/// result is -1.
	/// </summary>
	public int updatePadMenuPlusDirekt()
	  {
		if(!horizontal)
		{
	     if(Input.GetAxis("PadY") > 0.3f)
		 {
			selElementHochPlus(); 
		 	return m_Sel;
		 }
	     if(Input.GetAxis("PadY") < -0.3f)
		 {
			selElementRunterPlus();
			return m_Sel;
		 }
		}
		else
		{
		 if(Input.GetAxis("PadX") > 0.3f)
		 {
			selElementHochPlus();
		   return m_Sel;
		  }
	     if(Input.GetAxis("PadX") < -0.3f)
		 {
			selElementRunterPlus(); 	
			return m_Sel;
		 }
		}		
		 return -1; 
	   }
	
	/// <summary>
	/// With zero buttons the loop does not run and the result is true.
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
    // PadTime moves only in the else branch, so the recursive call passes this check again and
    // keeps stepping within the same input.
    if( Time.realtimeSinceStartup > PadTime ) 
      {
       if(m_Sel < AnzahlButtons - 1) m_Sel+= 1; 	
       else m_Sel = 0;
	   // Recursion walks on until a visible entry is found, within one call; if every entry is
	   // hidden it stops after one step.
	   if(istUnsichtbar[m_Sel] && !checkVollstaendigeUnsichtbarkeit()) selElementHochPlus(); // if button unsichtbar, einen weiter gehen
	   else PadTime = Time.realtimeSinceStartup + 0.2F;
	   	
      }
    }
	
	public void selElementRunterPlus()
    { // springt nicht über unsichtbare Buttons
    if(Time.realtimeSinceStartup > PadTime) 
      {
       if(m_Sel > 0) m_Sel -= 1; 	
       else m_Sel = AnzahlButtons - 1;
	   // Same rule downward.
	   if(istUnsichtbar[m_Sel] && !checkVollstaendigeUnsichtbarkeit()) selElementRunterPlus(); // if button unsichtbar, einen weiter gehen
	   else PadTime = Time.realtimeSinceStartup + 0.2F;
      }
    }
} // class
