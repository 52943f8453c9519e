/*
 * Animates landing gear as a six-state machine that Update advances once per frame. Pressing
 * "LandingGear" while FlugGUI.amBoden is false retracts the gear: this transform's local y turns 3
 * degrees per frame toward einklappGrad, then the two flaps close. Extending reverses the order:
 * the flaps snap to 85/275 and open to 0, then the gear turns back to ausklappGrad. With
 * ignoreKlappen set, both flap phases are skipped. missionsStartKlappen resets everything to
 * extended with the flaps at 0.
 */
using UnityEngine;

public class RadKlapper : MonoBehaviour
{
		public klappState klappStatus;

		public float ausklappGrad;

		public float einklappGrad;

		public float klappeEinsAusklapp;

		public float klappeZweiAusklapp;

		public GameObject klappeEins;

		public GameObject klappeZwei;

		public bool ignoreKlappen;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				switch (klappStatus) {
				case klappState.ausgeklappt:
			// Input is only read in the two resting states, so presses during motion are ignored.
			if (Input.GetButtonDown("LandingGear") && !FlugGUI.amBoden) {
								klappStatus = klappState.klapptEin;
						}
						break;
				case klappState.klapptEin:
						einklappen ();
						break;
				case klappState.schliesstklappen:
						klappenSchliessen ();
						break;
				case klappState.eingeklappt:
			if (Input.GetButtonDown("LandingGear") && !FlugGUI.amBoden) {
								if (!ignoreKlappen) {
										// Both flaps are snapped before opening so that
										// klappenOeffnen counts klappeEins down from 85 and
										// klappeZwei up from 275 toward 360, which wraps to 0.
										Vector3 lk = klappeEins.transform.localEulerAngles;
										lk.x = 85;
										klappeEins.transform.localEulerAngles = lk;
										lk = klappeZwei.transform.localEulerAngles;
										lk.x = 275;
										klappeZwei.transform.localEulerAngles=lk;
										klappStatus = klappState.oeffnetKlappen;
								} else {
										klappStatus = klappState.klapptAus;
								}
						}

						break;
				case klappState.oeffnetKlappen:
						klappenOeffnen ();
						break;
				case klappState.klapptAus:
						ausklappen ();
						break;
				}
		}

		/// <summary>
		/// Instant reset with no animation: the gear goes to ausklappGrad, the state to
		/// ausgeklappt, and both flaps to 0.
		/// </summary>
		public void missionsStartKlappen ()
		{
				Vector3 lk = transform.localEulerAngles;
				lk.y = ausklappGrad;
				klappStatus = klappState.ausgeklappt;
				transform.localEulerAngles = lk;
				lk = klappeEins.transform.localEulerAngles;
				lk.x = 0;
				klappeEins.transform.localEulerAngles = lk;
				lk = klappeZwei.transform.localEulerAngles;
				lk.x = 0;
				klappeZwei.transform.localEulerAngles = lk;
		}

		private void einklappen ()
		{
				Vector3 lk = transform.localEulerAngles;
		// Steps are fixed per frame, so the speed depends on frame rate. An overshoot past
		// einklappGrad is clamped to it on the next frame.
		if (lk.y < einklappGrad) {
				lk.y += 3;
		} else {
				lk.y = einklappGrad;
				if (!ignoreKlappen) {
						klappStatus = klappState.schliesstklappen;
				} else {
						klappStatus = klappState.eingeklappt;
				}
		}
		transform.localEulerAngles = lk;
		}

		private void klappenSchliessen ()
		{
				Vector3 lk = klappeEins.transform.localEulerAngles;
				Vector3 z = klappeZwei.transform.localEulerAngles;
		// Only klappeEins decides when closing ends; klappeZwei moves opposite and is set to
		// klappeZweiAusklapp only at the end.
		if (lk.x < klappeEinsAusklapp) {
				lk.x += 3;
				z.x -= 3;
		} else {
				lk.x = klappeEinsAusklapp;
				z.x = klappeZweiAusklapp;
				klappStatus = klappState.eingeklappt;
		}
		klappeEins.transform.localEulerAngles = lk;
		klappeZwei.transform.localEulerAngles = z;
		}

		private void klappenOeffnen ()
		{
				Vector3 lk = klappeEins.transform.localEulerAngles;
				Vector3 z = klappeZwei.transform.localEulerAngles;

		// The < 350 test catches Euler wrap-around. From 85, steps of 3 reach 1, then -2, which
		// reads back as 358; that fails the test, so both flaps snap to 0.
		if (lk.x > 0 && lk.x<350) {
				lk.x -= 3;
				z.x += 3;
		} else {
				lk.x = 0;
				z.x = 0;
				klappStatus = klappState.klapptAus;
		}
		klappeEins.transform.localEulerAngles = lk;
		klappeZwei.transform.localEulerAngles = z;
		}

		private void ausklappen ()
		{
				Vector3 lk = transform.localEulerAngles;
		// The same wrap guard as for the flaps: a step below 0 reads back near 360 and ends the
		// motion at ausklappGrad.
		if (lk.y > ausklappGrad && lk.y<350) {
				lk.y -= 3;
		} else {
				lk.y = ausklappGrad;
				klappStatus = klappState.ausgeklappt;
		}
		transform.localEulerAngles = lk;
		}

		/// <summary>
		/// The states form a cycle: ausgeklappt, klapptEin, schliesstklappen, eingeklappt,
		/// oeffnetKlappen, klapptAus, and back to ausgeklappt.
		/// </summary>
		public enum klappState
		{
				ausgeklappt,
				klapptEin,
				schliesstklappen,
				eingeklappt,
				oeffnetKlappen,
				klapptAus}
		;
}
