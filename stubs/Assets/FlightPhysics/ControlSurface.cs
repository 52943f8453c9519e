// Stand-in for the flight-physics asset's control surface (UnityFS): a Wing that takes its
// deflection from an input axis while its Aircraft is flown by the player. airAxis steers it; with
// groundControlChange, groundAxis steers it while the plane is on the ground (the project sets
// "Yaw" in the air and "Roll" on the ground for the rudders).
using UnityEngine;

public class ControlSurface : Wing
{
	public bool groundControlChange;
	public string airAxis = "Pitch";
	public string groundAxis = "Pitch";

	void FixedUpdate()
	{
		Aircraft flugzeug = Aircraft.Von(transform);
		if (flugzeug == null || !flugzeug.gesteuert)
		{
			setCurrentDeflection(0f);
			return;
		}
		string achse = groundControlChange && flugzeug.amBoden ? groundAxis : airAxis;
		setCurrentDeflection(Input.GetAxis(achse));
	}
}
