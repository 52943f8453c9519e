// Stand-in for the flight-physics asset's steerable nose wheel (UnityFS): on the ground it turns
// its Aircraft about the vertical by an input axis, steerRate degrees per second at full input once
// the plane rolls at 5 m/s, less when slower. airAxis steers it; with groundControlChange,
// groundAxis does while the plane is on the ground (the project sets "Yaw" and "Roll").
using UnityEngine;

public class SteerableNosewheel : MonoBehaviour
{
	public bool groundControlChange;
	public string airAxis = "Yaw";
	public string groundAxis = "Yaw";
	public float steerRate = 30f;

	void FixedUpdate()
	{
		Aircraft flugzeug = Aircraft.Von(transform);
		if (flugzeug == null || !flugzeug.gesteuert || !flugzeug.amBoden) return;
		Rigidbody rb = flugzeug.rigidbody;
		if (rb == null || rb.isKinematic) return;
		string achse = groundControlChange ? groundAxis : airAxis;
		float rollen = Vector3.Dot(rb.velocity, flugzeug.transform.forward);
		float grad = Input.GetAxis(achse) * steerRate * Mathf.Clamp(rollen / 5f, -1f, 1f) * Time.fixedDeltaTime;
		rb.rotation = Quaternion.AngleAxis(grad, Vector3.up) * rb.rotation;
	}
}
