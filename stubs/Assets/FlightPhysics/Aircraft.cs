// Stand-in for the flight-physics asset's aircraft script (UnityFS, going by MirrorWing's menu
// path). It sits on a plane's root next to its Rigidbody and flies it plainly, written from what
// the game reads and sets: airspeed in knots, altitude (world height) in feet and climb in feet per
// minute from the rigidbody's motion; engine RPM and its maximum from the plane's engines.
// How the parts work together, while the plane is AircraftEnabled:
// - Engine (anywhere in the plane): pulls the plane forward by its RPM; while the plane is also
//   controlled (EnableControl), the Throttle axis moves the engines' throttle up or down.
// - Wing: while one is active, the wings hold the plane up across its flight path, fully from
//   stallSpeed on and by the square of the speed below it; a wing's deflection turns the plane
//   about its turnAxis. ControlSurface is a wing that takes its deflection from an input axis
//   (Pitch, Roll, Yaw).
// - WheelBrake brakes on the button Brake, SteerableNosewheel steers on the ground.
// Air resists by the square of the speed. In the air the flight path and the nose turn toward each
// other; on the ground the wheels keep the plane from sliding sideways, from rolling, and from
// pitching nose down or more than maxGroundPitch nose up. Gravity and the ground below are the
// Rigidbody's (engine stand-in). Forces are taken as accelerations for the mass the plane has at
// its start, so a heavier load climbs worse and sinks.
// While the plane is flown, the main camera takes the plane's view at CurrentCameraIndex (0 the
// outside view FlugzeugCam, else CockpitCam) once a frame, after the plane has moved.
// PilotPunkt and flugzeugHeadClass are the project's own fields on this class.
using UnityEngine;

public class Aircraft : MonoBehaviour
{
	public bool AircraftEnabled = true;
	public int CurrentCameraIndex;
	public GameObject PilotPunkt;
	public FlugzeugHeadClass flugzeugHeadClass;

	/// <summary>Speed (m/s) from which the wings carry the plane's start weight.</summary>
	public float stallSpeed = 25f;
	/// <summary>Deceleration by the air: dragFactor times the speed squared (m/s²).</summary>
	public float dragFactor = 0.0007f;
	/// <summary>Deceleration of rolling on the ground (m/s²).</summary>
	public float rollingResistance = 0.3f;
	/// <summary>Most the nose rises on the ground, in degrees.</summary>
	public float maxGroundPitch = 15f;
	/// <summary>Share of the full throttle moved per second while the Throttle axis is at 1.</summary>
	public float throttleRate = 0.5f;

	const float Knoten = 1.94384f;
	const float Fuss = 3.28084f;

	bool steuerung = true;
	float startmasse;

	/// <summary>True while the ground lies right under the plane's lowest point.</summary>
	internal bool amBoden { get; private set; }
	/// <summary>True while the plane flies and takes the player's input.</summary>
	internal bool gesteuert { get { return enabled && AircraftEnabled && steuerung; } }

	public void EnableControl(bool an)
	{
		steuerung = an;
	}

	public float GetAirspeedKnots()
	{
		return Geschwindigkeit().magnitude * Knoten;
	}

	public float GetAltitude()
	{
		return transform.position.y * Fuss;
	}

	public float GetRateOfClimbFPM()
	{
		return Geschwindigkeit().y * Fuss * 60f;
	}

	public float GetEngineRPM()
	{
		Engine[] motoren = GetComponentsInChildren<Engine>();
		if (motoren.Length == 0) return 0f;
		float summe = 0f;
		foreach (Engine m in motoren) summe += m.aktuelleRPM;
		return summe / motoren.Length;
	}

	public float GetEngineRPMMax()
	{
		Engine[] motoren = GetComponentsInChildren<Engine>();
		if (motoren.Length == 0) return 0f;
		float summe = 0f;
		foreach (Engine m in motoren) summe += m.MaxRPM;
		return summe / motoren.Length;
	}

	/// <summary>The Aircraft that the object belongs to: on the object itself or above it.</summary>
	internal static Aircraft Von(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			Aircraft a = t.GetComponent<Aircraft>();
			if (a != null) return a;
		}
		return null;
	}

	/// <summary>Height of the nearest ground below the point; the plane's own colliders do not count.</summary>
	internal static bool Boden(Vector3 punkt, Transform flugzeug, out float hoehe)
	{
		hoehe = 0f;
		bool gefunden = false;
		foreach (RaycastHit h in Physics.RaycastAll(punkt + Vector3.up * 0.5f, Vector3.down, 10000f))
		{
			if (h.transform.root == flugzeug.root) continue;
			if (!gefunden || h.point.y > hoehe) { hoehe = h.point.y; gefunden = true; }
		}
		return gefunden;
	}

	/// <summary>The plane's start mass over its mass now: how much of each acceleration it gets.</summary>
	internal float Lastfaktor()
	{
		Rigidbody rb = rigidbody;
		return startmasse > 0f && rb != null && rb.mass > 0f ? startmasse / rb.mass : 1f;
	}

	Vector3 Geschwindigkeit()
	{
		Rigidbody rb = rigidbody;
		return rb != null && !rb.isKinematic ? rb.velocity : Vector3.zero;
	}

	void Start()
	{
		if (rigidbody != null) startmasse = rigidbody.mass;
	}

	void FixedUpdate()
	{
		Rigidbody rb = rigidbody;
		Collider eigen = GetComponentInChildren<Collider>();
		float unten = eigen != null ? eigen.bounds.min.y : transform.position.y;
		amBoden = Boden(new Vector3(transform.position.x, unten, transform.position.z), transform, out float boden) && unten - boden <= 0.1f;
		if (rb == null || rb.isKinematic || !enabled || !AircraftEnabled) return;

		float dt = Time.fixedDeltaTime;
		float last = Lastfaktor();
		Engine[] motoren = GetComponentsInChildren<Engine>();
		if (gesteuert)
		{
			float gas = Input.GetAxis("Throttle") * throttleRate * dt;
			foreach (Engine m in motoren) m.Gas(gas);
		}

		Vector3 v = rb.velocity;
		Vector3 vor = transform.forward;
		float tempo = v.magnitude;
		float vorTempo = Vector3.Dot(v, vor);
		float ruderwirkung = Mathf.Clamp01(tempo / stallSpeed);

		// Schub, Auftrieb, Luftwiderstand
		float schub = 0f;
		foreach (Engine m in motoren) schub += m.Schub();
		Vector3 a = vor * schub;
		Wing[] fluegel = GetComponentsInChildren<Wing>();
		Vector3 hoch = (transform.up - Vector3.Project(transform.up, v)).normalized;
		if (fluegel.Length > 0 && vorTempo > 0f)
			a += hoch * (-Physics.gravity.y) * Mathf.Clamp01(vorTempo * vorTempo / (stallSpeed * stallSpeed));
		a -= v.normalized * dragFactor * tempo * tempo;
		v += a * last * dt;

		if (amBoden)
		{
			// Die Raeder: kein Rutschen zur Seite, Rollwiderstand
			Vector3 rechts = transform.right;
			v -= rechts * Vector3.Dot(v, rechts) * Mathf.Min(1f, 10f * dt);
			Vector3 flach = new Vector3(v.x, 0f, v.z);
			float bremsen = Mathf.Min(flach.magnitude, rollingResistance * dt);
			v -= flach.normalized * bremsen;
		}
		else
		{
			// Flugbahn und Nase drehen sich zueinander
			Vector3 quer = v - vor * vorTempo;
			v -= quer * Mathf.Min(1f, 3f * ruderwirkung * dt);
			if (tempo > 1f)
			{
				float winkel = Vector3.Angle(vor, v) * Mathf.Min(1f, 1.5f * ruderwirkung * dt);
				Vector3 achse = Vector3.Cross(vor, v);
				if (achse.sqrMagnitude > 1e-8f) rb.rotation = Quaternion.AngleAxis(winkel, achse) * rb.rotation;
			}
		}
		rb.velocity = v;

		// Die Ruder drehen das Flugzeug um ihre Achse
		foreach (Wing w in fluegel)
			if (w.CurrentDeflection != 0f)
				rb.rotation = rb.rotation * Quaternion.AngleAxis(w.CurrentDeflection * w.turnRate * ruderwirkung * dt, w.turnAxis);

		if (amBoden)
		{
			Vector3 e = rb.rotation.eulerAngles;
			float nick = e.x > 180f ? e.x - 360f : e.x;
			rb.rotation = Quaternion.Euler(Mathf.Clamp(nick, -maxGroundPitch, 0f), e.y, 0f);
		}
	}

	void LateUpdate()
	{
		Camera kamera = Camera.main;
		if (!gesteuert || kamera == null || flugzeugHeadClass == null) return;
		Transform sicht = (CurrentCameraIndex == 0 ? flugzeugHeadClass.FlugzeugCam : flugzeugHeadClass.CockpitCam).transform;
		kamera.transform.position = sicht.position;
		kamera.transform.rotation = sicht.rotation;
	}
}
