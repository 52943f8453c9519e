// Stand-in for the flight-physics asset's wheel brake (UnityFS), on a wheel's hub. While its wheel
// is on the ground (bodenKontakt: ground within radius and a little below the hub, the plane's own
// colliders not counted) and the button Brake is held on the flown plane, or zwangsBremse was called
// since the last physics step, it slows its plane: each unit of BrakeTorque takes 0.02 m/s² off the
// rolling speed at the plane's start mass. zwangsBremse and bodenKontakt are the project's additions.
using UnityEngine;

public class WheelBrake : MonoBehaviour
{
	public float BrakeTorque = 100f;
	public float radius = 0.4f;

	bool zwang;

	public bool bodenKontakt
	{
		get { return Aircraft.Boden(transform.position, transform, out float boden) && transform.position.y - boden <= radius + 0.15f; }
	}

	/// <summary>Holds the brake on for the next physics step, whatever the input.</summary>
	public void zwangsBremse()
	{
		zwang = true;
	}

	void FixedUpdate()
	{
		Aircraft flugzeug = Aircraft.Von(transform);
		bool bremsen = zwang || (flugzeug != null && flugzeug.gesteuert && Input.GetButton("Brake"));
		zwang = false;
		Rigidbody rb = flugzeug != null ? flugzeug.rigidbody : null;
		if (rb == null) return;
		if (!bremsen || rb.isKinematic || !bodenKontakt) return;
		Vector3 v = rb.velocity;
		Vector3 flach = new Vector3(v.x, 0f, v.z);
		float weniger = Mathf.Min(flach.magnitude, BrakeTorque * 0.02f * flugzeug.Lastfaktor() * Time.fixedDeltaTime);
		rb.velocity = v - flach.normalized * weniger;
	}
}
