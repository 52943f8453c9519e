using UnityEngine;

/// <summary>
/// Shows an averaged frame rate in debug mode, refreshed every updateInterval seconds.
/// </summary>
public class FPS : MonoBehaviour {
	public float updateInterval = 0.5F;
	
	float  accum   = 0; // FPS accumulated over the interval
	int    frames  = 0; // Frames drawn over the interval
	float  timeleft;    // Left time for current interval
	public bool anzeigen=false;
    
    public string dText;

	void  Start ()
	{
		// Until StartFPS runs, timeleft is 0, so during the first 2 seconds the readout refreshes
		// every frame.
		Invoke("StartFPS",2.0f);
	}
	
	void StartFPS (){
		timeleft = updateInterval;  
	}
	
	void  OnGUI (){
		if (Settings.DebugMode)
        {
            GUI.skin.label.fontSize = 35;
            GUI.Label(new Rect(0.0f, 150.0f, 200.0f, 50.0f), dText);
        }
    }
	
	void  Update (){
		int wenigerfps = 10;
		timeleft -= Time.deltaTime;
		// The per-frame rate is scaled by timeScale, so at timeScale 0 frames add 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{

			// For example, 30 frames summing to 1800 average 60, which is displayed as "70.00 FPS"
			// once wenigerfps is added.
			float fps = accum/frames;
			dText = System.String.Format("{0:F2} FPS",fps + wenigerfps);

			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
