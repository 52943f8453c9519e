// Stand-in for the Tasharen water asset's water script: it holds the quality the game's
// TerrainCulling picks; no water is drawn.
using UnityEngine;

public class TasharenWater : MonoBehaviour
{
	public enum Quality { Low, High }

	public Quality quality = Quality.High;
}
