using UnityEngine;

public class HangarEingang : MonoBehaviour
{
	public Transform pilotenpunkt;
	private HangarClass hangarClass;
	private bool inside;
	private bool ready;
	
	public HangarEingang ()
    {
	}
	
	private void Start ()
    {
		// Runs once before the first trigger and readies the hangar; if the object or component is
		// absent, this throws.
		hangarClass = (HangarClass)GameObject.Find("HangarObjekt").GetComponent("HangarClass");
		hangarClass.initPlanes();
		inside = false;
		ready = true;
	}
	
	private void OnTriggerEnter (Collider other ){
		// Neither flag is reset here, so every trigger entry re-runs initHangar.
		if (ready) {
			inside = true;
			hangarClass.initHangar();
		}
	}
}
