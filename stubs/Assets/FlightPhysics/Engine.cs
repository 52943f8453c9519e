// Stand-in for the flight-physics asset's engine (UnityFS): its RPM follows the throttle while it is
// Running and falls to 0 when it is Off; each knot of airspeed adds RPMToAddPerKTOfSpeed, up to
// MaxRPM. The throttle is a share of MaxRPM (setDesiredRPM takes it as an RPM), which its Aircraft
// moves by the Throttle axis, so it keeps its share while MaxRPM changes. The engine pulls its
// Aircraft forward by its RPM (thrustPerRPM, for the plane's start mass).
using UnityEngine;

public class Engine : MonoBehaviour
{
	public enum EngineState { Off, Running }

	public float MaxRPM = 2500f;
	public float RPMToAddPerKTOfSpeed = 2f;
	public EngineState CurrentEngineState = EngineState.Off;
	/// <summary>RPM of the running engine at closed throttle.</summary>
	public float IdleRPM = 450f;
	/// <summary>How fast the RPM follows the throttle (RPM per second).</summary>
	public float RPMChangePerSecond = 800f;
	/// <summary>Forward acceleration (m/s²) per RPM.</summary>
	public float thrustPerRPM = 0.001f;

	float gasAnteil;
	internal float aktuelleRPM { get; private set; }

	public void setCurrentRPM(float rpm)
	{
		aktuelleRPM = rpm;
	}

	public void setDesiredRPM(float rpm)
	{
		gasAnteil = rpm / MaxRPM;
	}

	/// <summary>Moves the throttle by a share of the full range (negative closes it).</summary>
	internal void Gas(float anteil)
	{
		gasAnteil = Mathf.Clamp01(gasAnteil + anteil);
	}

	internal float Schub()
	{
		return aktuelleRPM * thrustPerRPM;
	}

	void FixedUpdate()
	{
		float ziel = 0f;
		if (CurrentEngineState == EngineState.Running)
		{
			Aircraft flugzeug = Aircraft.Von(transform);
			float knoten = flugzeug != null ? flugzeug.GetAirspeedKnots() : 0f;
			ziel = Mathf.Min(Mathf.Max(gasAnteil * MaxRPM + RPMToAddPerKTOfSpeed * knoten, IdleRPM), MaxRPM);
		}
		aktuelleRPM = Mathf.MoveTowards(aktuelleRPM, ziel, RPMChangePerSecond * Time.fixedDeltaTime);
	}
}
