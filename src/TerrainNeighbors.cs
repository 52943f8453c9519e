// TerrainNeighbors: the tile's neighbouring terrains, set in the
// inspector and read by TerrainCulling.
using UnityEngine;

public class TerrainNeighbors : MonoBehaviour {

	public Terrain left, right, top, bottom;
}
