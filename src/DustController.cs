using UnityEngine;

/// <summary>
/// Adds a dust particle system to a wheel that emits only while the wheel touches a
/// TerrainCollider.
/// </summary>
public class DustController : MonoBehaviour
{
   public GameObject dustPrefab;  
   private GameObject dustSystem;
   public float StopTime;  // wartet mit Staubentwicklung bis die zeit erreicht wird.
 
   public Vector3 spawnPosition = new Vector3(0,0,0);
   
   private WheelCollider wc;

// => Stellt die Position des Staubsystems im lokalen Rad dar
 
void Start()
{
    dustSystem = Instantiate(dustPrefab, transform.position, transform.rotation) as GameObject;
    dustSystem.transform.parent = transform;
   	dustSystem.transform.localPosition= spawnPosition;

    // The system plays throughout; dust is switched by emission alone so it can start and stop
    // without restarting.
    dustSystem.particleSystem.Play();
    dustSystem.particleSystem.enableEmission = false;  //deaktiviert die Staubemision
 
	   if(wc == null)
	   	{
	       wc = gameObject.GetComponent<WheelCollider>();
	       // Start returns right after fetching the collider; FixedUpdate repeats the lookup until
	       // one is found.
	       return;
	   }
} 
 
   void FixedUpdate () 
   {
		if(wc == null)
		{
	   	wc = gameObject.GetComponent<WheelCollider>();
	    return;
		}   
 
           WheelHit wh;
           wc.GetGroundHit(out wh);
 	
	// Reactivates the dust object only after StopTime has passed.
	if(!dustSystem.particleSystem.gameObject.activeSelf && StopTime < Time.time)
		{
			dustSystem.particleSystem.gameObject.SetActive(true);
		}	
 
 
 	if(wh.collider != null)
 		{
           	// Any ground contact, terrain or not, records the time in
           	// FloatingOrigin.letzteCollision.
           	FloatingOrigin.letzteCollision = Time.time;

    		 // Exact type match, so a subclass of TerrainCollider would count as non-terrain and
    		 // give no dust.
    		 if(wh.collider.GetType() == typeof(TerrainCollider) && dustSystem.particleSystem.enableEmission == false)
             {
                   dustSystem.particleSystem.enableEmission = true; //true=>EMIT
             }

             else if(wh.collider.GetType() != typeof(TerrainCollider) && dustSystem.particleSystem.enableEmission == true)
             {
             			//Wenn Kollision aber nicht auf Terrain (z.B. Landebahn), dann kein Staub.
             			dustSystem.particleSystem.enableEmission = false; 
  
             }
        }
        else if(dustSystem.particleSystem.enableEmission == true) //Wenn keine Kollision dann dei Partikel ausmassen.
        {
        	dustSystem.particleSystem.enableEmission = false; 
        }
   }
}
