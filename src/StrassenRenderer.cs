using UnityEngine;

public class StrassenRenderer : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // 2301 is lower than the runway's 2500, so roads sort before runways.
        Hilfsfunktionen.Set_RenderQue(this.renderer, 2301);
	}
}
