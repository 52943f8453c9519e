// The hangar beside the start runway, and what the planes need beyond their flight parts: the
// landing gear legs with their covers, the pilot's door, and a bird to fly into.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// "HangarObjekt" (HangarClass: the turntable with a model of each plane, the camera's place,
	/// the planes) 60 m left of the plane's place on the start runway, and its entrance
	/// "HangarEingang" halfway there: a trigger above the ground, with the place where the pilot
	/// comes out, facing the runway. Each plane gets three gear legs (RadKlapper on a mount turned
	/// so that the leg swings its wheel up and back, two covers) and the door (TuerKlapper, hinged
	/// at its lower edge, opening outward). "Vogel", a bird (tag Bird, a trigger), waits far away.
	/// </summary>
	static void FlugHangar(Flugzeug[] flugzeuge, PlaneChanger planeChanger, PilotScript pilot, MissionsGUI missionsGUI, Zeitung zeitung)
	{
		GameObject halle = Neu("HangarObjekt", null, new Vector3(-60f, 0f, -250f));
		HangarClass hangar = halle.AddComponent<HangarClass>();
		hangar.pilot = pilot;
		hangar.planeChanger = planeChanger;
		hangar.missionsGUI = missionsGUI;
		hangar.zeitung = zeitung;
		hangar.HangarLayer = 1 << 8;
		hangar.drehscheibe = Neu("Drehscheibe", halle.transform, Vector3.zero).transform;
		hangar.hangarKameraPosition = Neu("HangarKamera", halle.transform, new Vector3(0f, 3f, -12f)).transform;
		Blanks(hangar);

		GameObject eingang = Neu("HangarEingang", null, new Vector3(-30f, 0f, -250f));
		BoxCollider tor = eingang.AddComponent<BoxCollider>();
		tor.isTrigger = true;
		tor.center = new Vector3(0f, 1.5f, 0f);
		tor.size = new Vector3(4f, 2.6f, 8f);
		Transform ausgang = Neu("Pilotenpunkt", eingang.transform, new Vector3(6f, 0f, 0f)).transform;
		ausgang.rotation = Quaternion.Euler(0f, 90f, 0f);
		eingang.AddComponent<HangarEingang>().pilotenpunkt = ausgang;

		Vector3[] beine = { new Vector3(0f, 1f, 2.8f), new Vector3(-1.2f, 1f, 0.5f), new Vector3(1.2f, 1f, 0.5f) };
		for (int i = 0; i < 4; i++)
		{
			Transform t = flugzeuge[i].aircraft.transform;
			hangar.flieger[i] = flugzeuge[i].aircraft;
			hangar.flugzeugModelle[i] = Neu("Modell_" + t.name, hangar.drehscheibe, Vector3.zero);
			FlugzeugClass klasse = t.GetComponent<FlugzeugClass>();
			for (int b = 0; b < 3; b++) klasse.raeder[b] = Fahrwerk(t, b, beine[b]);
			GameObject tuer = Neu("Tuer", t, new Vector3(-0.8f, 0.7f, 0.5f));
			Neu("Tuerblatt", tuer.transform, new Vector3(0f, 0.6f, 0f));
			TuerKlapper klapper = tuer.AddComponent<TuerKlapper>();
			klapper.ausklappGrad = 80f;
			klapper.pilotscript = pilot;
		}

		GameObject vogel = Neu("Vogel", null, new Vector3(5000f, 600f, 5000f));
		vogel.tag = "Bird";
		BoxCollider vogelBox = vogel.AddComponent<BoxCollider>();
		vogelBox.isTrigger = true;
		vogelBox.size = new Vector3(2f, 2f, 2f);
	}

	/// <summary>
	/// A gear leg: its mount at the pivot (turned so the leg's own up axis points to the plane's
	/// right), the leg (RadKlapper, 0 down, 90 up) with its wheel 0.6 below the pivot, and the two
	/// covers (shut at 85 and 275).
	/// </summary>
	static RadKlapper Fahrwerk(Transform flugzeug, int nummer, Vector3 drehpunkt)
	{
		GameObject halter = Neu("Fahrwerk" + nummer, flugzeug, drehpunkt);
		GameObject bein = Neu("Bein", halter.transform, Vector3.zero);
		Neu("Rad", bein.transform, new Vector3(0.6f, 0f, 0f));
		RadKlapper klapper = bein.AddComponent<RadKlapper>();
		klapper.einklappGrad = 90f;
		klapper.klappeEinsAusklapp = 85f;
		klapper.klappeZweiAusklapp = 275f;
		klapper.klappeEins = Neu("KlappeEins", halter.transform, Vector3.zero);
		klapper.klappeZwei = Neu("KlappeZwei", halter.transform, Vector3.zero);
		halter.transform.localRotation = Quaternion.Euler(0f, 0f, -90f);
		return klapper;
	}
}
