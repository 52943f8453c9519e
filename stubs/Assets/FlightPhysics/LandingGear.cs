// Stand-in for the flight-physics asset's landing gear (UnityFS). Its gear is always down: the
// wheels (WheelBrake, SteerableNosewheel) and the plane's colliders carry it on the ground, and
// nothing is drawn. missionsStartKlappen is the project's addition that puts the gear down at a
// mission's start, so there is nothing left for it to do.
using UnityEngine;

public class LandingGear : MonoBehaviour
{
	public void missionsStartKlappen()
	{
	}
}
