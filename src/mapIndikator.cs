/*
 * Marks an object for the minimap; showOnMap controls whether it is drawn.
 */
using UnityEngine;

public class mapIndikator : MonoBehaviour {
	
	public bool showOnMap;

}
