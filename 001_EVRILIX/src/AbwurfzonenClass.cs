using UnityEngine;

/// <summary>
/// Reports whether something has been inside the trigger within the last half second.
/// </summary>
public class AbwurfzonenClass : MonoBehaviour {

	private bool inside;
	private float ablaufTimer;


	// Use this for initialization
	void Start () {
		inside = false;

	}


	/// <summary>
	/// If no trigger event has arrived for 0.5 seconds, the zone counts as left.
	/// </summary>
	public bool checkAbwurfzone()
	{
		if(ablaufTimer<Time.time){
			inside = false;}
		return inside;
	}

	/// <summary>
	/// Every frame a collider stays inside pushes the timeout forward.
	/// </summary>
	void OnTriggerStay ( Collider other  )
	{
		ablaufTimer = Time.time + 0.5f;
	}

	void OnTriggerEnter ( Collider other  )
	{
		ablaufTimer = Time.time + 0.5f;
	
		inside = true;
	}

	void OnTriggerLeave ( Collider other  )
	{
			inside = false;
	}
}
