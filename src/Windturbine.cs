using UnityEngine;

public class Windturbine : MonoBehaviour {
	private float angle;
	private float speed = 80.0f;
	public float startspeed = 1.0f;
	/// <summary>
	/// Static, so one Windspeed call changes every turbine.
	/// </summary>
	public static int multip = 1;

	/// <summary>
	/// Settings outside 0 to 9 leave multip unchanged.
	/// </summary>
	public static void Windspeed (int weather)
	{

		switch (weather)
		{
		case 0:
	
			multip = 1;
			break;
		case 1: 
			multip = 2;
			break;

		case 2: 
			multip = 3;
			break;
		case 3: 
			multip = 2;
			break;
		case 4: 
			multip = 3;
			break;
		case 5: 
			multip = 2;
			break;
			
		case 6: 
			multip = 1;
			break;
		case 7: 
			multip = 4;
			break;
		case 8: 
			multip = 7;
			break;
		case 9: 
			multip = 4;
			break;
			
		}
	}

	// Use this for initialization
	void Start () 
	{
		angle = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Recomputed every frame, which overwrites the initial 80.
		speed = multip * startspeed;
		// The angle stays below 360, so the step keeps its precision however long it turns.
		angle = (angle + Time.deltaTime * speed) % 360;
		transform.localEulerAngles = new Vector3(0, 0, angle);
	}
}
