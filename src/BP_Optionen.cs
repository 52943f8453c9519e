/*
 * Keeps nine integer settings and stores each one in PlayerPrefs under its index as a string key,
 * "0" to "8". Config_ReadAll and Config_WriteAll loop over those indices and call Config_Read and
 * Config_Write for each one. Reading music volume (index 5) or effects volume (index 7) also
 * applies it at once, to the radio AudioSource or to the weather sounds. Laut and ELautf are
 * static, so every instance shares them.
 */
using UnityEngine;

public class BP_Optionen : MonoBehaviour
{
	public		int	Sprache;
	public		int Auflnr;
	public		int vollbild;
	public		int qual;
	public		int Ereig;
	public		static int Laut;
	public		int	MetrichesSystem;
	public		int	ELaut;
	public		int Tutorial;

	public static float ELautf;

	/// <summary>
	/// Must equal the number of switch cases in Config_Read and Config_Write, because any index
	/// outside 0..8 falls through both switches and does nothing.
	/// </summary>
	private		int	Anzahl =9;

	AudioSource radioObjectAudio;
	UniStormWeatherSystem_C EffObAudio;

	public void Config_Write(int Wert)
	{
		switch(Wert)
		{
		case 0:PlayerPrefs.SetInt("0",Sprache);break;
		case 1:PlayerPrefs.SetInt("1",Auflnr);break;
		case 2:PlayerPrefs.SetInt("2",vollbild);break;
		case 3:PlayerPrefs.SetInt("3",qual);break;
		case 4:PlayerPrefs.SetInt("4",Ereig);break;
		case 5:PlayerPrefs.SetInt("5",Laut);break;
		case 6:PlayerPrefs.SetInt("6",MetrichesSystem);break;
		case 7:PlayerPrefs.SetInt("7",ELaut);break;
		case 8:PlayerPrefs.SetInt("8",Tutorial);break;
		}
		// Save runs after every single-key write, so Config_WriteAll saves nine times.
		PlayerPrefs.Save ();
	}

	public void SetELaut(int Wert)
	{
		ELaut = Wert;
		// Percent to a 0..1 factor, for example 80 becomes 0.8.
		ELautf = ELaut / 100.0f;
		// Outside the two UniStorm cameras, only ELaut and ELautf change, and no sound is touched.
		if(KameraSteuerung.aktiveCam==(int)KameraSteuerung.AKTIVE_CAM.UniStorm_FlugCam||KameraSteuerung.aktiveCam==(int)KameraSteuerung.AKTIVE_CAM.UniStorm_PersonCam)
		{
			if(EffObAudio==null)
			{
				// The component is cached after the first successful lookup, so later calls skip
				// the scene search.
				EffObAudio = GameObject.Find("UniStormSystemEditor").GetComponent<UniStormWeatherSystem_C>();
			}
			if(EffObAudio!=null)
			{
				// The factor is the sounds' volume, so each call sets it anew.
				EffObAudio.rainSound.audio.volume=ELautf;
				EffObAudio.windSound.audio.volume=ELautf;
				EffObAudio.windSnowSound.audio.volume=ELautf;
			}
		}
	}

	public void AendereMusikLaut()
	{
		if(radioObjectAudio==null)
		{
			GameObject go = GameObject.Find("radioObject");
			if(go!=null)
			{
				radioObjectAudio = go.GetComponent<AudioSource>();
			}
		}
		if(radioObjectAudio!=null)
		{
			// Laut is also a percent, so the default of 80 gives a volume of 0.8.
			radioObjectAudio.volume = Laut/100.0f;
			Debug.Log(radioObjectAudio.volume);
		}
	}

	public void Config_ReadAll()
	{
		for(int i=0;i<Anzahl;i++)
	 	{
			Config_Read(i);
		}
	}

	public void Config_WriteAll()
	{
			for(int i=0;i<Anzahl;i++)
	 		{
				Config_Write(i);
			}
	}

	public void Config_Read(int Wert)
	{
		switch(Wert)
		{
		// The default of -1 marks "no language saved"; BP_Sprache.StartSprache then falls back to
		// the system language.
		case 0:Sprache=PlayerPrefs.GetInt("0",-1);
			break;
		case 1:
			Auflnr=PlayerPrefs.GetInt("1",0);
			break;
		case 2:
			vollbild=PlayerPrefs.GetInt("2",1);
			break;
		case 3:
			qual=PlayerPrefs.GetInt("3",3);
			break;
		case 4:
			Ereig=PlayerPrefs.GetInt("4",80);
			break;
		case 5:
			Laut=PlayerPrefs.GetInt("5",80);
			AendereMusikLaut();
			break;
		case 6:MetrichesSystem=PlayerPrefs.GetInt("6",1);
			break;
		case 7:ELaut=PlayerPrefs.GetInt("7",80);
			SetELaut(ELaut);
			break;
		case 8:
			Tutorial=PlayerPrefs.GetInt("8",1);
		break;
		}
	}
}
