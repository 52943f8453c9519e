/*
 * Opens and closes a door by turning its local z angle tuerspeed degrees per frame. pilotscript
 * drives it: the door opens while einsteigCheck(false) is true and istImFlieger() is false, and
 * closes otherwise. rueckwaerts reverses the direction, so opening counts z down to ausklappGrad
 * and closing counts up to einklappGrad.
 */
using UnityEngine;

public class TuerKlapper : MonoBehaviour
{
		public oeffnungsState oeffnungsStatus = oeffnungsState.geschlossen;

		public float ausklappGrad;

		public float einklappGrad;

		public bool rueckwaerts;

		/// <summary>
		/// At 4 degrees per frame, going from 0 to an ausklappGrad of 90 takes 23 steps (ending at
		/// 92), and the next frame snaps to 90.
		/// </summary>
		private float tuerspeed = 4f;

		public PilotScript pilotscript;
	
		// Update is called once per frame
		void Update ()
		{
				switch (oeffnungsStatus) {
				case oeffnungsState.geoeffnet:
						// An open door also closes once the pilot is inside, not only when entry
						// is no longer possible.
						if (!pilotscript.einsteigCheck (false) || pilotscript.istImFlieger()) {
								oeffnungsStatus = oeffnungsState.schliesst;
						}
						break;
				case oeffnungsState.geschlossen:
						if (pilotscript.einsteigCheck (false) && !pilotscript.istImFlieger()) {
								oeffnungsStatus = oeffnungsState.oeffnet;
						}
						break;
				case oeffnungsState.oeffnet:
						oeffnen ();
						break;
				case oeffnungsState.schliesst:
						schliessen ();
						break;
				}
		}

		//schließt  die Tür
		private void schliessen ()
		{
				Vector3 winkel = transform.localEulerAngles;
				if (rueckwaerts) {
						if (winkel.z < einklappGrad) {
								winkel.z += tuerspeed;
						} else {
								winkel.z = einklappGrad;
								oeffnungsStatus=oeffnungsState.geschlossen;
						}
				} else {
						// The < 350 test ends closing when a step below 0 wraps to near 360, and
						// then snaps to einklappGrad.
						if (winkel.z > einklappGrad && winkel.z<350) {
								winkel.z -= tuerspeed;
						} else {
								winkel.z = einklappGrad;
								oeffnungsStatus=oeffnungsState.geschlossen;
						}
				}
				transform.localEulerAngles = winkel;
		}

		//öffnet die Tür
		private void oeffnen ()
		{
				Vector3 winkel = transform.localEulerAngles;
				if (rueckwaerts) {
						if (winkel.z > ausklappGrad) {
								winkel.z -= tuerspeed;
						} else {
								winkel.z = ausklappGrad;
								oeffnungsStatus=oeffnungsState.geoeffnet;
						}
				} else {
						if (winkel.z < ausklappGrad) {
								winkel.z += tuerspeed;
						} else {
								winkel.z = ausklappGrad;
								oeffnungsStatus=oeffnungsState.geoeffnet;
						}
				}
				transform.localEulerAngles = winkel;
		}

		/// <summary>
		/// geoeffnet and geschlossen only check pilotscript; oeffnet and schliesst animate until
		/// the target angle is reached.
		/// </summary>
		public enum oeffnungsState{
				geoeffnet,
				schliesst,
				geschlossen,
				oeffnet
		}
}
