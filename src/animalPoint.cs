/*
 * Spawns herds at a point whose children are positions along a route, depending on whether any
 * child lies within faunaCtrl.spawnRadius of the current plane. Outside missions it moves a free
 * pooled herd from faunaCtrl.herdenObjekte here when the plane comes near and marks it used in
 * herdenZustand. When the plane leaves, it deactivates that herd and frees its slot, or destroys
 * it if it is a mission herd. setAnimalMission releases the current herd and stores a prefab that
 * is instantiated once when the plane next comes near. herdenZustand is shared with
 * faunaController, and slots are found with Array.IndexOf.
 */
using UnityEngine;

public class animalPoint : MonoBehaviour {
    public faunaController faunaCtrl;
    /// <summary>
    /// True while this point has a herd placed for the plane; it keeps a second herd from being
    /// placed and marks when one must be released.
    /// </summary>
    public bool inPlayerRadius;
    /// <summary>
    /// Index of the child used as the herd's position; getTarget and nextTarget expose and advance
    /// it.
    /// </summary>
    public int actualTarget;
    public bool testWithoutPlayer;
    private herdController herd;
    public bool inMission;
    private herdController herdMissionsController;
    private bool wartetAufMission;
    private int missionsRotation;

    public herdController getHerde()
    {
        return herd;
    }

	// Use this for initialization
	void Start () {
        if (faunaCtrl == null)
        {
            // Without an assigned controller, it is taken from the grandparent of this object.
            faunaCtrl = transform.parent.parent.GetComponent<faunaController>();
        }
	}
	
	// Update is called once per frame
	void Update () {
        checkForSpawn();
	}

    private void checkForSpawn()
    {
        if (!inMission)
        {
            // Only when faunaCtrl is not ready does testWithoutPlayer decide the result, which
            // lets spawning run without a plane.
            bool anyGoodPositionInPlayerDistance = testWithoutPlayer;// für tests außerhalb flugzeug, else: false
            if (faunaCtrl.ready)
            {
                anyGoodPositionInPlayerDistance = false;
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (Vector3.Distance(transform.GetChild(i).transform.position, faunaCtrl.planeChanger.aktflugzeug.transform.position) < faunaCtrl.spawnRadius)
                    {
                        anyGoodPositionInPlayerDistance = true;
                    }
                }
            }

            //Herde spawnen
            if (anyGoodPositionInPlayerDistance && !inPlayerRadius)
            {
                // Wraps a stored index into range, so 5 becomes 1 with four children.
                actualTarget = actualTarget % transform.childCount;
                if (faunaCtrl.randomSpawn)
                {
                    actualTarget = Random.Range(0, transform.childCount);
                }
                // A pooled herd object is picked at random and moved here if it is free; one that
                // is in use at another point stays there, and the next frame picks again.
                int wahl = Random.Range(0, faunaCtrl.herdenObjekte.Length);
                if (!faunaCtrl.herdenZustand[wahl])
                {
                    recycleHerd(faunaCtrl.herdenObjekte[wahl]);
                }
            }

            // Runs once when the plane leaves after a herd was placed; clearing inPlayerRadius
            // lets a later approach spawn again.
            if (!anyGoodPositionInPlayerDistance && inPlayerRadius)
            {
                if (herd.inMission)
                {
                    herd.destroyAnimals();
                    Destroy(herd.gameObject);
                }
                else
                {
                    herd.deactivateAnimals();
                    // The herd's slot is found by reference, so this works only for herds taken
                    // from herdenObjekte.
                    faunaCtrl.herdenZustand[System.Array.IndexOf(faunaCtrl.herdenObjekte, herd)] = false;
                }
                inPlayerRadius = false;
            }
        }

        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // Only the first frame in range with wartetAufMission set spawns, because the flag
                // is cleared before instantiateHerd.
                if (Vector3.Distance(transform.GetChild(i).transform.position, faunaCtrl.planeChanger.aktflugzeug.transform.position) < faunaCtrl.spawnRadius && wartetAufMission)
                {
                    wartetAufMission = false;
                    instantiateHerd(herdMissionsController);
                }
            }
        }


    }

    //einmaliges instanziieren
    private void instantiateHerd(herdController prefab)
    {
        int currTarget = actualTarget;
        // The herd faces from the current child toward the next, wrapping after the last: with
        // three children, target 2 faces child 0.
        int nextTarget = (actualTarget + 1 == transform.childCount ? 0 : actualTarget + 1);
        Vector3 targetDirection = transform.GetChild(nextTarget).position - transform.GetChild(currTarget).position;
        targetDirection.y = 0;// gamm hack
        herd = Instantiate(prefab, transform.GetChild(actualTarget).position, Quaternion.LookRotation(targetDirection)) as herdController;

        // A nonzero missionsRotation replaces the yaw, in degrees, for mission herds.
        if (inMission&&missionsRotation!=0)
        {
            Vector3 rot = herd.transform.eulerAngles;
            rot.y = missionsRotation;
            herd.transform.eulerAngles = rot;
        }
        herd.inMission = inMission;
        herd.transform.parent = faunaCtrl.transform;
        herd.faunaCtrl = faunaCtrl;
        // The herd gets a reference back to this point, through which it can reach getTarget and
        // nextTarget.
        herd.targetPosition = this;
        inPlayerRadius = true;
    }

    public Transform getTarget()
    {
        return transform.GetChild(actualTarget);
    }

    public void nextTarget()
    {
        // Advances and wraps, so target 2 becomes 0 with three children.
        actualTarget = (actualTarget += 1) % transform.childCount;
    }

    public void setAnimalMission(herdController herdPrefab, int neueHerdenrotation)
    {
        missionsRotation = neueHerdenrotation;
        // A herd already placed here is released first, in the same way as when the plane leaves.
        if (inPlayerRadius && herd!=null)
        {
                if (herd.inMission)
                {
                    herd.destroyAnimals();
                    Destroy(herd.gameObject);
                }
                else
                {
                    herd.deactivateAnimals();
                    faunaCtrl.herdenZustand[System.Array.IndexOf(faunaCtrl.herdenObjekte, herd)] = false;
                }
        }
        herdMissionsController = herdPrefab;
        inMission = true;
        wartetAufMission = true;
    }

    public void cancelMission()
    {
        // inMission stays set, so checkForSpawn keeps taking the mission branch, which spawns
        // nothing while wartetAufMission is false.
        wartetAufMission = false;
        inPlayerRadius = false;
        if (herd != null)
        {
            if (herd.inMission)
            {
                herd.destroyAnimals();
                Destroy(herd.gameObject);
            }
            else
            {
                herd.deactivateAnimals();
                faunaCtrl.herdenZustand[System.Array.IndexOf(faunaCtrl.herdenObjekte, herd)] = false;
            }
        }
    }

    //die herde wird verschoben
    private void recycleHerd(herdController prefab)
    {
        int currTarget = actualTarget;
        int nextTarget = (actualTarget + 1 == transform.childCount ? 0 : actualTarget + 1);
        Vector3 targetDirection = transform.GetChild(nextTarget).position - transform.GetChild(currTarget).position;
        targetDirection.y = 0;// gamm hack
        // Reuses an existing pooled instance instead of instantiating one, moving and turning it
        // to the current target.
        herd = prefab;
        herd.transform.position = transform.GetChild(actualTarget).position;
        herd.transform.rotation = Quaternion.LookRotation(targetDirection);
        herd.transform.parent = faunaCtrl.transform;
        herd.faunaCtrl = faunaCtrl;
        herd.targetPosition = this;
        // The slot is marked used before the herd is activated, so getHerde in faunaController
        // will not hand it out again.
        faunaCtrl.herdenZustand[System.Array.IndexOf(faunaCtrl.herdenObjekte, herd)] = true;
        herd.gameObject.SetActive(true);
        herd.inMission = inMission;
        herd.activateAnimals();
        herd.placeAnimals();
        inPlayerRadius = true;
    }
}
