/*
 * Ten seconds after Start, collects every object tagged Terrain; from then on each LateUpdate
 * enables a terrain's Terrain component when any of its four corners lies in front of
 * attachedTransform and within maxTerrainVisibleDistance of it, and disables it otherwise.
 */
using UnityEngine;

public class TerrainSwitch : MonoBehaviour {

	private GameObject[] terrains;
	public Transform attachedTransform;
	private bool fertig=false;

	public bool CheckDistance = true;
	public float maxTerrainVisibleDistance=1500;

	void Start()
	{
		
		Invoke("StartTerrainSwitch",10);
	}

	void StartTerrainSwitch ()
	{
		terrains = GameObject.FindGameObjectsWithTag("Terrain");
		fertig=true;
	}

	private bool ShouldDisplay(float x, float z)
	{
		Vector3 p=new Vector3(x,attachedTransform.position.y,z);
		// A negative local z means the corner lies behind attachedTransform's forward direction.
		if(attachedTransform.InverseTransformPoint(p).z < 0)
		{
			return false;
		}
		if(CheckDistance && Vector3.Distance(attachedTransform.position,p)> maxTerrainVisibleDistance)
		{
			return false;
		}
		return true;
	}

	private void ProcessTerrain(GameObject tx)
	{
		Terrain ter=tx.GetComponent<Terrain>();
		if(ter==null)
			return;

		float x=ter.transform.position.x;
		float z=ter.transform.position.z;
		float sizeX=ter.terrainData.size.x;
		float sizeZ=ter.terrainData.size.z;
		
		
		bool A1=ShouldDisplay(x,z);
		bool A2=ShouldDisplay(x+sizeX,z);
		bool A3=ShouldDisplay(x,z+sizeZ);
		bool A4=ShouldDisplay(x+sizeX,z+sizeZ);
		
		

		if(A1 || A2 || A3 || A4)
		{
			ter.enabled=true;
		}
		else
		{

			ter.enabled=false;
			
		}
		
		
	}
	
	void LateUpdate()
	{
		// Nothing runs until StartTerrainSwitch has filled terrains.
		if(!fertig)
		return;

		foreach(GameObject tx in terrains)
		{
			ProcessTerrain(tx);
		}
	}
}
