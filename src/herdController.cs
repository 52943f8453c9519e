/*
 * Spawns a herd of animal prefabs around this object and steers them as a group. This object moves
 * forward at herdSpeed, and each animal chases a follow point at a fixed random offset from it.
 * While at its target, the herd waits. It escapes when triggered from outside or when the player
 * or the current plane comes close. Escaping picks the next target and moves until the herd is
 * within targetReachedDistance. Each frame, the speed of every moving animal is adjusted to keep
 * it within a distance band around its follow point.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class herdController : MonoBehaviour
{
	//----------------------------------------------------------------------------------
	public animalPoint targetPosition;
	public faunaController faunaCtrl;
	public int herdSize;								//size of one herd
	public float minDistanceDeviation;					//minimum distance between a new spawned animal and the targetPosition
	public float maxDistanceDeviation = 5f;
	public float spawnHeight = 10f;
	public float animalRouteSpace = 2f;
	public float rotationLerpSpeed = 0.02f;
	public GameObject[] animalPrefabs;					//Array of animalprefabs
	private Vector2[] routePoints;
	private AnimalController[] animals;
	public float herdSpeed;
	public float escapeSpeed = 15f;
	public float herdSpeedDeviation = 1f;				//individuelle geschwindigkeitsabweichung bei anlegen der tiere
	public float herdSpeedChangeTime = 1f;				//minimum zeit um die geschwindigkeit zu aendern

	public float minFollowDistance = 20f;
	public float maxFollowDistance = 25f;

	public float escapeDistancePlayer = 40f;
	public float escapeDistancePlane = 50f;
	public float targetReachedDistance = 10f;

	public bool hideInHierarchy;

	public bool atTarget = true;
	public bool triggerEscape;

	private float time;
	public bool inMission;
	public int herdenTyp;
	private bool ready;
	//---------------------------------------------------------------------------------
	//unity/ mono - functions
	void Start()
	{
		// Every later loop runs to herdSize, so both arrays must keep this length.
		animals 	= new AnimalController[herdSize];		//init array size
		routePoints = new Vector2[herdSize];
		
		for (int i=0; i<herdSize; i++)						//Animal - spawn - loop
		{
			int xSeite;
			// Even indices get -1 and odd indices +1, so consecutive animals alternate sides.
			if ((i %2) == 0)		//ungerade tiere links
			{
				xSeite = -1;
			}
			else
			{
				xSeite = 1;
			}
			
			// The sideways offset grows with the index. With animalRouteSpace 2, animal 3 sits at
			// about +3 (±0.2 jitter) and animal 0 sits on the centre line. The y value places each
			// animal between minDistanceDeviation and maxDistanceDeviation behind the herd point.
			routePoints[i] = new Vector2(xSeite * i * animalRouteSpace * 0.5f + Random.Range(-animalRouteSpace * 0.1f, animalRouteSpace * 0.1f),
																			-1 * Random.Range(minDistanceDeviation, maxDistanceDeviation));
			
			// The spawn point is one unit further back than the follow point computed in
			// setFollowPoints.
			Vector3 spawnPosition = transform.position + routePoints[i].x * transform.right + transform.forward * (routePoints[i].y -1);		//position des spawns zum herdPoint wird definiert
				
			// Spawns at spawnHeight above this object, not at ground height. Each prefab must
			// carry an AnimalController, because the reference is used immediately.
			animals[i] = ((GameObject)Instantiate(animalPrefabs[Random.Range(0, animalPrefabs.Length)] ,							 				//instantiate neues tier, aus dem
													new Vector3(spawnPosition.x,  transform.position.y + spawnHeight, spawnPosition.z), 	//spawnPosition 
													 										transform.rotation)) 							//mit der rotation
								.GetComponent<AnimalController>();																		//hole die referenz zum animalcontroller
			
			if(hideInHierarchy) animals[i].hideFlags = HideFlags.HideInHierarchy;

			animals[i].actualState = AnimalController.animState.eating;
			animals[i].herdParent = GetComponent<herdController>();
		}
		
		if(inMission) initMissionTag();
		// ready keeps checkDeactivation waiting until Start has filled the animals array.
		ready = true;
	}

	public void deactivateAnimals()
	{
		for (int i=0; i<herdSize; i++) animals[i].gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	public void activateAnimals()
	{
		for (int i=0; i<herdSize; i++) animals[i].gameObject.SetActive(true);
	}

	/// <summary>
	/// Re-rolls every offset and moves the existing animals back around the herd point, without
	/// instantiating anything. It relies on Start having filled the arrays.
	/// </summary>
	public void placeAnimals()
	{
		for (int i=0; i<herdSize; i++)						//placeAnimals-loop
		{
			int xSeite;
			if ((i %2) == 0)		//ungerade tiere links
			{
				xSeite = -1;
			}
			else
			{
				xSeite = 1;
			}
			
			routePoints[i] = new Vector2(xSeite * i * animalRouteSpace * 0.5f + Random.Range(-animalRouteSpace * 0.1f, animalRouteSpace * 0.1f),
																			-1 * Random.Range(minDistanceDeviation, maxDistanceDeviation));
			
			Vector3 spawnPosition = transform.position + routePoints[i].x * transform.right + transform.forward * (routePoints[i].y -1);		//position des spawns zum herdPoint wird definiert
				
			animals[i].transform.position = new Vector3(spawnPosition.x,  transform.position.y + spawnHeight, spawnPosition.z);
			animals[i].transform.rotation = transform.rotation;
			animals[i].actualState = AnimalController.animState.eating;
		}
	}

	public void deactivateAnimalsZeitversatz()
	{
		// Checks first after 2 s and then every 2 s, until checkDeactivation gets through its
		// checks.
		InvokeRepeating("checkDeactivation", 2, 2);
	}

	void checkDeactivation()
	{
		if(!ready) return;
		// Any missing or destroyed entry postpones deactivation to the next check.
		for (int i=0; i<herdSize; i++) if(animals[i] == null) return;
		CancelInvoke ("checkDeactivation");
		deactivateAnimals();
	}

	void	Update()
	{
		if (atTarget)
		{	
			if (triggerEscape) 
			{
				fastEscape(escapeSpeed);	//trigger von aussen
				triggerEscape = false;
			}
			
			// Proximity checks wait for faunaCtrl to be ready. A mission herd ignores the player
			// but still flees from the plane.
			if(faunaCtrl!=null && faunaCtrl.ready)
			{
				if ((Vector3.Distance(faunaCtrl.player.position, transform.position) < escapeDistancePlayer) && !inMission)
				{
					fastEscape(escapeSpeed);		//trigger vom player
				}
				
				if (Vector3.Distance(faunaCtrl.planeChanger.aktflugzeug.transform.position,  transform.position) < escapeDistancePlane)
				{
					fastEscape(escapeSpeed);		//triggger von planen
				}
			}
		}
		else  	//wenn nicht im target, muss zum target hingefahren werden
		{
			if (targetPosition != null)
			{
				// Flattening the direction to the ground plane means the herd only turns around
				// the vertical axis.
				Vector3 dir = targetPosition.getTarget().position - transform.position;
				dir.y = 0;
				if (dir.magnitude < targetReachedDistance)
				{
					//herd ist am ziel angekommen
					herdSpeed = 0;
					setAnimalState(AnimalController.animState.eating);
					atTarget = true;
				}
			
				// The turn rate scales with herdSpeed, so at speed 0 the heading stops changing.
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(dir), rotationLerpSpeed 
																									* Time.deltaTime * herdSpeed);
			}
		}
		// Translate works in local space, so the herd moves along its current heading. The state
		// lines below then override any state set above, based only on whether herdSpeed is above
		// 0.
		transform.Translate(Vector3.forward 											//spawnPoint laeuft immer geradeaus
																			* herdSpeed * Time.deltaTime);
		setFollowPoints();														//wir fahren zum targetPosition hin
		
		//state des herd muss an die state des controllers der animals weitergegeben werden
		if (herdSpeed > 0) 	setAnimalState(AnimalController.animState.moving);
		else 				setAnimalState(AnimalController.animState.eating);
		
		time += Time.deltaTime;
		// With herdSpeedChangeTime 1, speeds get random jitter about once a second and only band
		// correction on other frames. Subtracting instead of zeroing keeps the leftover time.
		if (time > herdSpeedChangeTime)	//hard-setfunction von geschwindigkeit fuer alle
		{
			setAnimalSpeed(true);
			time -= herdSpeedChangeTime;
		}
		else setAnimalSpeed(false);		//soft-setFunction von geschwindigkeitsregelung

	}

	void	setFollowPoints()
	{
		for (int i=0; i<herdSize; i++)
		{
			Vector3 followPoint = transform.position + routePoints[i].x * transform.right + transform.forward * routePoints[i].y;
			// Only x and z are passed on, so height is not part of the follow point.
			animals[i].followPoint = new Vector2(followPoint.x, followPoint.z);
		}
	}

	void	setAnimalSpeed(bool change)
	{
		for (int i=0; i<herdSize; i++)
		{
			if (animals[i].actualState == AnimalController.animState.moving)
			{
				// With herdSpeed 5, deviation 1 and the default band 20 to 25, an animal more than
				// 25 away gets speed 6 and one closer than 20 gets speed 4.
				if (animals[i].distanceToPoint > maxFollowDistance)
				{
					animals[i].moveSpeed = herdSpeed + herdSpeedDeviation;
				}
				else if (animals[i].distanceToPoint < minFollowDistance)
				{
					animals[i].moveSpeed = herdSpeed - herdSpeedDeviation;
				}
				else if (change && herdSpeedDeviation < herdSpeed * 0.75f)	//unter 3/4 beschraenkung der geschwindigkeit
				{
					// Jitter only applies when the deviation is below three quarters of herdSpeed.
					// For example, a deviation of 1 needs a herdSpeed above about 1.33.
					animals[i].moveSpeed += Random.Range(-herdSpeedDeviation, herdSpeedDeviation);
					animals[i].moveSpeed = Mathf.Clamp(animals[i].moveSpeed, herdSpeed - herdSpeedDeviation, herdSpeed + herdSpeedDeviation);
				}
				
				// A maxFollowDistance of zero or less replaces every adjustment above with the
				// plain herd speed.
				if (maxFollowDistance <= 0) 
				{
					animals[i].moveSpeed = herdSpeed;
				}
			}
		}
	}

	public void	setAnimalState(AnimalController.animState state)
	{
		for (int i=0; i<herdSize; i++)
		{
			// Animals in the death state keep it whatever state the herd sets.
			if (animals[i].actualState != AnimalController.animState.death)
				animals[i].actualState = state;
		}
	}

	public void	fastEscape(float speed)
	{
		// Without a targetPosition, an escape does nothing, although Update still clears
		// triggerEscape.
		if (targetPosition != null)
		{
			// Advances to the next target first; from then on, the moving branch of Update steers
			// toward it.
			targetPosition.nextTarget();
			atTarget = false;
			herdSpeed = speed;
			setAnimalState(AnimalController.animState.moving);
		}
	}

	public void	destroyAnimals()
	{
		// Destroys the animal objects but leaves the array holding the destroyed references.
		for (int i=animals.Length -1; i >= 0 ; i--)
		{
			Destroy(animals[i].gameObject);
		}
	}

	/// <summary>
	/// Works like placeAnimals, but uses an explicit height, keeps each rotation, reassigns
	/// herdParent and starts the animals moving.
	/// </summary>
	void	resetAnimals(float spawnH)			//reset der ganzen herde
	{
		for (int i=0; i<herdSize; i++)						//Animal - spawn - loop
		{
			int xSeite;
			if ((i %2) == 0)		//ungerade tiere links
			{
				xSeite = -1;
			}
			else
			{
				xSeite = 1;
			}
			
			routePoints[i] = new Vector2(xSeite * i * animalRouteSpace * 0.5f + Random.Range(-animalRouteSpace * 0.1f, animalRouteSpace * 0.1f),
																			-1 * Random.Range(minDistanceDeviation, maxDistanceDeviation));
			
			Vector3 spawnPosition = transform.position + routePoints[i].x * transform.right + transform.forward * (routePoints[i].y -1);		//position des spawns zum herdPoint wird definiert
				
			animals[i].transform.position = new Vector3(spawnPosition.x,  spawnH, spawnPosition.z);
			animals[i].actualState = AnimalController.animState.moving;
			animals[i].herdParent = GetComponent<herdController>();
		}
	}

	void	initMissionTag()
	{
		gameObject.name = "MISSIONSHERDE";
		// Called from Start right after spawning, so only the animals created there get the tag.
		for (int i=0; i<herdSize; i++)
		{
			animals[i].gameObject.tag = "Animal";
		}
	}
}
