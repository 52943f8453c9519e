// Stand-in for the flocking asset's flock controller: it holds the transform its flock spawns
// around, which the game's birdPlaneManager sets to the flown plane. No birds are simulated.
using UnityEngine;

public class FlockController : MonoBehaviour
{
	public Transform _spawnCenter;
}
