/*
 * Waits 2 seconds, leaves fullscreen if needed and waits 2 more, switches to a 720x540 window,
 * then 0.1 seconds later loads the "Start_Screen" scene; the steps are chained through Invoke by
 * method name.
 */
using UnityEngine;

public class VorStart : MonoBehaviour {

	void Start () 
	{
		if (Screen.fullScreen)
		{
	     Invoke("Screenfull", 2.0f);
		}
		else
		{
		 Invoke("Aufl", 2.0f);
		}
	}
	
	private void Screenfull()
	{
		Screen.fullScreen = false ;
		Invoke("Aufl", 2.0f); 
	}
	
	private void Aufl()
	{
		Resolution resX;
		resX = new Resolution();
		resX.width = 720;
		resX.height = 540;
		Screen.SetResolution(resX.width, resX.height, false);
		Invoke("Laden", 0.1f); 
	}
	
	private void Laden()
	{
		Application.LoadLevel("Start_Screen");
	}
}
