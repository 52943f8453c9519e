// ZuKameraAusrichten: turns its object to face Target (the
// credits' render camera).
using UnityEngine;

public class ZuKameraAusrichten : MonoBehaviour {

	public Transform Target;

	void Update()
	{
		if (Target != null) transform.LookAt(Target);
	}
}
