/*
 * Turns on gravity for this object's Rigidbody, then turns it off two seconds later.
 */
using UnityEngine;

public class MissionRigidBodyController : MonoBehaviour {
	
	Rigidbody missionsBody;
	
	void Start () {
		missionsBody= (Rigidbody)gameObject.GetComponent ("Rigidbody");
	}
	
	public void anschalten() {
		missionsBody.useGravity=true;
		Invoke("abschalten",2);
	}
	
	public void abschalten() {
		missionsBody.useGravity=false;
	}
}
