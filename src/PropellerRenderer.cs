using UnityEngine;

/// <summary>
/// Start has an empty body, so this component does nothing at runtime.
/// </summary>
public class PropellerRenderer : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    { 
	}
}
