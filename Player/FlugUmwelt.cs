// The world around the flight in Flug beyond what the other scene files hold: screenshots, ...
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Screenshot on F9 on "_MAIN".
	/// </summary>
	static void Umwelt(GameObject main)
	{
		main.AddComponent<Screenshot>();
	}
}
