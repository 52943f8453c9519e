/*
 * Keeps a square grid of cloud objects at a fixed height under the player, drifts it, and moves
 * its edge rows and columns across so the grid follows the player. ChangeWeather stores target
 * fading and shading values, and Update blends the clouds toward them over interpolTime seconds.
 * Each frame, Update reads flags from a SteuerScript on the same object. With UniStorm on, its
 * forecast number drives Set_Clouds; with the skybox on, the skybox weather index goes through
 * ForecastFromSkybox first. Start must run before Update, because it builds cloudSystem and
 * fetches strScript, and Update uses both without checks.
 */
using UnityEngine;
using Edelweiss.CloudSystem;


/// <summary>
/// little demonstrator script for cloud system. 
/// 
///Please also see the CS_Cloud & CS_Cloud classes for getting more examples of how to configure + handle cloud objects!
/// </summary>

public class cloudController : MonoBehaviour {
	
	/// <summary>
	/// Dense prefabs build the first grid and prefab set 0; light prefabs are set 1. Each prefab
	/// needs a CS_Cloud component, because the result of GetComponent is used directly.
	/// </summary>
	public GameObject[] cloudPrefabsDense;
	public GameObject[] cloudPrefabsLight;
	/// <summary>
	/// The grid side is 2*radius+1, so a radius of 2 gives a 5x5 grid of 25 clouds. Values below 1
	/// are raised to 1.
	/// </summary>
	public int cloudGridRadius;
	/// <summary>
	/// The distance between neighbouring cloud centres in world units. It is also the cell size
	/// used by the recentring loops in Update.
	/// </summary>
	public int cloudWidth;
	public Transform sunTransform;
	public Transform playerPosition;
	public GameObject cloudParent;
	public int spawnHeight;
	/// <summary>
	/// Units per second, applied with Translate on every cloud each frame.
	/// </summary>
	public float cloudSpeedX;
	public float cloudSpeedZ;
	/// <summary>
	/// These are the start values of a blend. Update replaces them with the targets once lerptime
	/// reaches 1.
	/// </summary>
	[Range(0.0f, 1.0f)]
	public float coreFading = 1.0f;
	[Range(0.0f, 1.0f)]
	public float  periphFading = 1.0f;
	public Color shadingColor0 = Color.white;
	public Color shadingColor1 = Color.white;
	public float interpolTime = 3.0f;

    /// <summary>
    /// Set once the UniStorm objects have been looked up, so the GameObject.Find calls run only
    /// once.
    /// </summary>
    private bool uniStormGeladen = false;
    private SteuerScript strScript = null;

	private void Start()
	{
        skyboxCtrl = GetComponent<SkyBoxController>();
		strScript = GetComponent<SteuerScript>();

		// Setting the targets equal to the current values keeps Update from starting a blend
		// before a weather change arrives.
		coreFadingN = coreFading;
		periphFadingN = periphFading;
		shadingColor0N = shadingColor0;
		shadingColor1N = shadingColor1;

		if(cloudGridRadius < 1)
			cloudGridRadius = 1;
		
		cloudSystem = new CS_Cloud[cloudGridRadius*2+1,cloudGridRadius*2+1];
		
		// The grid origin is the corner cell. With radius 2, width 100 and the player at x=0, the
		// x positions run from -200 to 200, and centre cell [2,2] sits over the player.
		Vector3 playerPosVec = playerPosition.transform.position;
		playerPosVec.y = spawnHeight;
		playerPosVec.x -= cloudGridRadius * cloudWidth;
		playerPosVec.z -= cloudGridRadius * cloudWidth;

		
		for(int i = 0; i < cloudGridRadius*2+1; i++)
		{
			for(int ii = 0; ii < cloudGridRadius*2+1; ii++)
			{
				cloudSystem[i,ii] = (Instantiate(cloudPrefabsDense[Random.Range(0,cloudPrefabsDense.GetLength(0))],playerPosVec + new Vector3(cloudWidth * i,0,cloudWidth*ii),Quaternion.identity) as GameObject).GetComponent<CS_Cloud>();
				cloudSystem[i,ii].Sun = sunTransform;
				cloudSystem[i,ii].transform.parent = cloudParent.transform;
				cloudSystem[i,ii].gameObject.layer = cloudParent.layer;
			}
		}

		ChangeWeather(shadingColor0, shadingColor1, coreFading, periphFading);

	}

	private void Update()
	{
        // One-time hookup: the UniStorm camera and sun replace the inspector references. Clouds
        // that already exist keep the Sun they got when they were created.
        if(strScript.UnistormAn && strScript.UniStormgeladen && !uniStormGeladen)
        {
            uniStormScript = GameObject.Find("UniStormSystemEditor").GetComponent<UniStormWeatherSystem_C>();
            playerPosition = GameObject.Find("UniStormCamera").transform;
            sunTransform = GameObject.Find("WeatherSystems/Sun_Moon").transform;
            uniStormGeladen = true;
        }

        if(strScript.UnistormAn)
        {
            // Set_Clouds stores the number in cloudWeather, so each forecast change triggers it
            // only once.
            if (uniStormScript != null && cloudWeather != (int)uniStormScript.weatherForecaster)
            {
                Set_Clouds((int)uniStormScript.weatherForecaster);
            }
        }
        else if (strScript.SkyboxAn)
        {
            if (skyboxCtrl != null && ForecastFromSkybox(skyboxCtrl.weatherType) != cloudWeather)
            {
                cloudWeather = ForecastFromSkybox(skyboxCtrl.weatherType);
                Set_Clouds(cloudWeather);
            }
            
        }
       


		if(cloudSpeedX != 0 || cloudSpeedZ != 0)
		{
			for(int i = 0; i < cloudSystem.GetLength(0); i++)
			{
				for(int ii = 0; ii < cloudSystem.GetLength(1); ii++)
				{
					cloudSystem[i,ii].transform.Translate(cloudSpeedX*Time.deltaTime,0.0f,cloudSpeedZ*Time.deltaTime);		
				}
			} 
		}	
		
		// The clouds are updated only while a blend is running. lerptime grows by
		// deltaTime/interpolTime; with interpolTime 3 at 60 fps that is about 0.0056 per frame, so
		// a blend takes about 180 frames. The start values stay fixed during the blend, so the
		// change is linear.
		if(coreFading != coreFadingN || periphFading != periphFadingN ||  shadingColor0 != shadingColor0N || shadingColor1 != shadingColor1N)
		{
			lerptime+=Time.deltaTime/interpolTime;
			
			for(int i = 0; i < cloudSystem.GetLength(0); i++)
			{
				for(int ii = 0; ii < cloudSystem.GetLength(1); ii++)
				{
					cloudSystem[i,ii].CoreParticleTransparency = Mathf.Lerp(coreFading,coreFadingN,lerptime);
					cloudSystem[i,ii].NonCoreParticleTransparency = Mathf.Lerp(periphFading,periphFadingN,lerptime);
					cloudSystem[i,ii].shadingColors[0].color = Color.Lerp(shadingColor0,shadingColor0N,lerptime);
					cloudSystem[i,ii].shadingColors[1].color = Color.Lerp(shadingColor1,shadingColor1N,lerptime);
					cloudSystem[i,ii].RecalculateShadingColorFactors();
				}
			} 
		}
		else
			lerptime = 0.0f;
		
		// Copying the targets into the current values ends the blend: on the next frame the
		// comparison is false and lerptime returns to 0.
		if(lerptime >= 1.0f)
		{
			coreFading = coreFadingN ;
			periphFading = periphFadingN;
			shadingColor0 = shadingColor0N;
			shadingColor1 = shadingColor1N;
		}

		// The first index is x. While the player is more than half a cell east of the centre cell,
		// the westmost column jumps forward by the full grid width. Each row is then rotated so
		// that index 0 is again the westmost column. Example: radius 1, width 100, columns at
		// -100, 0 and 100, player at 60. The column at -100 moves to 200, and the new centre is
		// the column at 100. The loop repeats, so a large jump moves several columns.
		while(playerPosition.position.x > cloudSystem[cloudGridRadius,cloudGridRadius].transform.position.x + cloudWidth* 0.5)
		{
			for(int i = 0; i < cloudSystem.GetLength(1); i++)
			{
				cloudSystem[0,i].transform.Translate(new Vector3(cloudWidth*(cloudGridRadius*2+1),0,0));
			}

			for(int i = 0; i < cloudSystem.GetLength(1); i++)
			{
				switchPlace = cloudSystem[0,i];
				for(int ii = 0; ii < cloudSystem.GetLength(0) - 1; ii++)
				{

					cloudSystem[ii,i] = cloudSystem[ii+1,i];
				}
				cloudSystem[cloudSystem.GetLength(0)-1,i] = switchPlace;
			}
			switchPlace = null;
		}
		
		// Mirror of the eastward case: the eastmost column jumps west and each row is rotated the
		// other way.
		while(playerPosition.position.x < cloudSystem[cloudGridRadius,cloudGridRadius].transform.position.x -  cloudWidth* 0.5)
		{
			for(int i = cloudSystem.GetLength(1)-1; i >= 0; i--)
			{
				cloudSystem[cloudSystem.GetLength(0)-1,i].transform.Translate(new Vector3(-(cloudWidth*(cloudGridRadius*2+1)),0,0));
			}

			for(int i = cloudSystem.GetLength(1)-1; i >= 0; i--)
			{
				switchPlace = cloudSystem[cloudSystem.GetLength(0)-1,i];
				for(int ii = cloudSystem.GetLength(0)-1; ii > 0; ii--)
				{

					cloudSystem[ii,i] = cloudSystem[ii-1,i];
				}
				cloudSystem[0,i] = switchPlace;
			}
			switchPlace = null;
		}
		
		// The second index is z. The southmost row moves north by the grid width, and each column
		// is rotated.
		while(playerPosition.position.z > cloudSystem[cloudGridRadius,cloudGridRadius].transform.position.z + cloudWidth* 0.5)
		{
			for(int i = 0; i < cloudSystem.GetLength(1); i++)
			{
				cloudSystem[i,0].transform.Translate(new Vector3(0,0,cloudWidth*(cloudGridRadius*2+1)));
			}

			for(int i = 0; i < cloudSystem.GetLength(0); i++)
			{
				switchPlace = cloudSystem[i,0];
				for(int ii = 0; ii < cloudSystem.GetLength(1) - 1; ii++)
				{

					cloudSystem[i,ii] = cloudSystem[i,ii+1];
				}
				cloudSystem[i,cloudSystem.GetLength(1)-1] = switchPlace;
			}
			switchPlace = null;
		}
		
		// Mirror of the northward case along z.
		while(playerPosition.position.z < cloudSystem[cloudGridRadius,cloudGridRadius].transform.position.z - cloudWidth* 0.5)
		{
			for(int i = cloudSystem.GetLength(0)-1; i >= 0; i--)
			{
				cloudSystem[i,cloudSystem.GetLength(1)-1].transform.Translate(new Vector3(0,0,-(cloudWidth*(cloudGridRadius*2+1))));
			}
			
			for(int i = cloudSystem.GetLength(0)-1; i >= 0; i--)
			{
				switchPlace = cloudSystem[i,cloudSystem.GetLength(1)-1];
				for(int ii = cloudSystem.GetLength(1)-1; ii > 0; ii--)
				{

					cloudSystem[i,ii] = cloudSystem[i,ii-1];
				}
				cloudSystem[i,0] = switchPlace;
			}
			switchPlace = null;
		}	
	}
	
	/// <summary>
	/// Only sets the targets; Update performs the gradual blend. The fading values are clamped to
	/// [0,1]; the colours are not clamped.
	/// </summary>
	public void ChangeWeather(Color color0, Color color1, float coreFade, float periphFade)
	{

		coreFade = Mathf.Clamp(coreFade,0.0f, 1.0f);
		periphFade = Mathf.Clamp(periphFade,0.0f, 1.0f);
		shadingColor0N = color0;
		shadingColor1N = color1;
		coreFadingN = coreFade;
		periphFadingN = periphFade;

	}
	
	/// <summary>
	/// Rebuilds the grid immediately, and only when the prefab set changes; the colours and fading
	/// still blend gradually.
	/// </summary>
	public void ChangeWeather(Color color0, Color color1, float coreFade, float periphFade, int prefabArrayNumber)
	{
		if(prefabArrayNr != prefabArrayNumber)
			ReBuildClouds(prefabArrayNumber);
		
		coreFade = Mathf.Clamp(coreFade,0.0f, 1.0f);
		periphFade = Mathf.Clamp(periphFade,0.0f, 1.0f);
		shadingColor0N = color0;
		shadingColor1N = color1;
		coreFadingN = coreFade;
		periphFadingN = periphFade;
		
	}
	
	/// <summary>
	/// Replaces each cloud with a random prefab from the chosen set at the same position: 0 picks
	/// dense, 1 picks light. Both loops use GetLength(0), which works because the grid is square.
	/// </summary>
	private void ReBuildClouds(int prefabArrayNumber)
	{
		if(cloudGridRadius < 1)
			cloudGridRadius = 1;
		
		for(int i = 0; i < cloudSystem.GetLength(0); i++)
		{
			for(int ii = 0; ii < cloudSystem.GetLength(0); ii++)
			{
				positionMem = cloudSystem[i,ii].transform.position;
				
				Destroy(cloudSystem[i,ii].gameObject);

				if(prefabArrayNumber == 0)
				{
					cloudSystem[i,ii] = (Instantiate(cloudPrefabsDense[Random.Range(0,cloudPrefabsDense.GetLength(0))],positionMem,Quaternion.identity) as GameObject).GetComponent<CS_Cloud>();
				}
				
				if(prefabArrayNumber == 1)
				{
					cloudSystem[i,ii] = (Instantiate(cloudPrefabsLight[Random.Range(0,cloudPrefabsLight.GetLength(0))],positionMem,Quaternion.identity) as GameObject).GetComponent<CS_Cloud>();
				}
				
				cloudSystem[i,ii].Sun = sunTransform;
				cloudSystem[i,ii].transform.parent = cloudParent.transform;
				cloudSystem[i,ii].gameObject.layer = cloudParent.layer;
			}
		}
		
		prefabArrayNr = prefabArrayNumber;
	}

    /// <summary>
    /// Maps a forecast number to shading colours, fading values and a prefab set. Case 7 uses the
    /// four-argument overload, so it keeps the current prefab set. Numbers without a case change
    /// nothing but are still stored.
    /// </summary>
    private void Set_Clouds(int nr)
    {
        switch (nr)
        {
            case 7:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(0.9f, 0.9f, 0.95f), 0.0f, 0.0f); break;
            case 4:
                ChangeWeather(new Color(0.7f, 0.7f, 0.7f), new Color(0.8f, 0.8f, 0.85f), 0.1f, 0.2f, 1); break;
            case 1:
                ChangeWeather(new Color(0.5f, 0.5f, 0.5f), new Color(0.5f, 0.5f, 0.5f), 0.1f, 0.1f, 0); break;
            case 5:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(0.9f, 0.9f, 0.95f), 0.3f, 0.5f, 1); break;
            case 9:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(0.8f, 0.8f, 0.85f), 0.35f, 0.2f, 0); break;
            case 11:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(0.8f, 0.8f, 0.85f), 0.4f, 0.3f, 1); break;
            case 8:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(1f, 1f, 1f), 0.01f, 0.01f, 0); break;
            case 6:
                ChangeWeather(new Color(1f, 1f, 1f), new Color(1f, 1f, 1f), 0.1f, 0.1f, 0); break;
            case 2:
                ChangeWeather(new Color(0.75f, 0.75f, 0.75f), new Color(0.42f, 0.42f, 0.42f), 0.6f, 0.2f, 1); break;
            case 3:
                ChangeWeather(new Color(0.35f, 0.35f, 0.35f), new Color(0.30f, 0.30f, 0.30f), 1.0f, 0.5f, 0); break;
            case 12:
                ChangeWeather(new Color(0.45f, 0.45f, 0.45f), new Color(0.35f, 0.35f, 0.35f), 1.0f, 1.0f, 1); break;
        }
        cloudWeather = nr;
    }
	
	private void UpdateKeyboard() {
		// Skyboxsteuerung
        for (int i = 0; i < 10; i++)
        {
            if (Input.GetKey(KeyCode.W) && Input.GetKeyDown(i.ToString()))
            {
                ForecastFromSkybox(i);
            }
        }
	}
	
    /// <summary>
    /// Maps skybox weather indices 0–9 to the forecast numbers Set_Clouds understands; for example,
    /// 7 gives 2. Any other index gives 0, which Set_Clouds has no case for.
    /// </summary>
    private int ForecastFromSkybox(int nr)
    {
        switch (nr)
        {
            case 0: return 7;
            case 1: return 4;
            case 2: return 1;
            case 3: return 5;
            case 4: return 9;
            case 5: return 11;
            case 6: return 8;
            case 7: return 2;
            case 8: return 3;
            case 9: return 12;
        }
        return 0;

    }

	/// <summary>
	/// Indexed [x column, z row], each index ordered from the negative side to the positive side.
	/// </summary>
	CS_Cloud[,] cloudSystem;
	CS_Cloud switchPlace;
	/// <summary>
	/// Starts at 0, which matches the dense grid built in Start.
	/// </summary>
	int prefabArrayNr;
	Vector3 positionMem;
	
	private float coreFadingN = 1.0f;
	private float periphFadingN = 1.0f;
	private Color shadingColor0N = Color.white;
	private Color shadingColor1N = Color.white;
	/// <summary>
	/// Blend progress from 0 to 1. In the final frame of a blend it may go past 1; Lerp clamps it.
	/// </summary>
	private float lerptime;
    /// <summary>
    /// Starting at -1 makes the first comparison with any forecast differ.
    /// </summary>
    private int cloudWeather = -1;

    //Skyboxscript vorladen
    SkyBoxController skyboxCtrl;

    //Unistormscript vorladen
    UniStormWeatherSystem_C uniStormScript;
}
