// Stand-in for the flight-physics asset's wing (UnityFS). While a wing is active its Aircraft is
// held up by the air (see Aircraft); its deflection (-1..1) turns the plane about turnAxis, an axis
// in the plane's own frame (right: pitch, nose down for positive; back: roll to the right; up: yaw
// to the right), by turnRate degrees per second at full deflection once the plane flies at its
// stall speed, less when slower.
using UnityEngine;

public class Wing : MonoBehaviour
{
	public Vector3 turnAxis = Vector3.right;
	public float turnRate = 40f;

	internal float CurrentDeflection { get; private set; }

	public void setCurrentDeflection(float ausschlag)
	{
		CurrentDeflection = Mathf.Clamp(ausschlag, -1f, 1f);
	}
}
