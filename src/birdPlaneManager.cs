/*
 * Every 2 seconds, starting after 1, it sets each FlockController's _spawnCenter to the current
 * plane's transform.
 */
using UnityEngine;

public class birdPlaneManager : MonoBehaviour {
    public PlaneChanger planeChngr;
    public FlockController[] fc = new FlockController[6];
	// Use this for initialization
	void Start () {
        InvokeRepeating("UpdateFlog",1.0f,2.0f);
	}
	
	private void UpdateFlog()
    {
        for (int i = 0; i < fc.Length; i++)
        {
            fc[i]._spawnCenter = planeChngr.aktflugzeug.transform;
        }
    }
}
