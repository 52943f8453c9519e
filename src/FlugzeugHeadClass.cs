/*
 * Each LateUpdate, copies the aircraft area's and aircraft camera's rotations onto the cockpit
 * area and cockpit camera, but only when all four references are set.
 */
using UnityEngine;

public class FlugzeugHeadClass : MonoBehaviour
{
	public GameObject FlugzeugBereich;
	public GameObject CockpitBereich;
	
	public GameObject FlugzeugCam;
	public GameObject CockpitCam;
	
	public GameObject[] CockpitAus = new GameObject[4];
	public PilotScript pilotScript;
	
	
	
	void LateUpdate ()
	{
		
		if((FlugzeugBereich != null) && (CockpitBereich != null) && (FlugzeugCam != null)
						&& (CockpitCam != null))
		{
			CockpitBereich.transform.rotation = FlugzeugBereich.transform.rotation;
			CockpitCam.transform.rotation = FlugzeugCam.transform.rotation;
		}
	}
	
}
