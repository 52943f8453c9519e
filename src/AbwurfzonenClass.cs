using UnityEngine;

/// <summary>
/// Reports whether something is inside the trigger: entering sets it, leaving clears it, and half
/// a second without trigger events counts as left.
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
	/// Every frame a collider stays inside pushes the timeout forward, and counts as inside again.
	/// </summary>
	void OnTriggerStay ( Collider other  )
	{
		ablaufTimer = Time.time + 0.5f;
		inside = true;
	}

	void OnTriggerEnter ( Collider other  )
	{
		ablaufTimer = Time.time + 0.5f;
	
		inside = true;
	}

	void OnTriggerExit ( Collider other  )
	{
			inside = false;
	}
}
