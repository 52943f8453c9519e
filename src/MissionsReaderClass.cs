using UnityEngine;

public class MissionsReaderClass : MonoBehaviour {
	
	private int missionsAnzahl;
	private bool ready;
	
	/// <summary>
	/// Capacity matches missionsAnzahl in readMissionsData, so indices passed to getMissionsData
	/// must lie in 0 to 59.
	/// </summary>
	private MissionsClass[] missionsDaten = new MissionsClass[60];
	
	
	
	public MissionsReaderClass() {
		
	}
	
	public void initReader() {
		
		ready = false;
		readMissionsData();
		
	}
	
	
	
	
	public bool isReady() {
		return ready;
	}
	
	
	
	public MissionsClass getMissionsData(int welche) {
		return missionsDaten[welche];
	}
	
	
	
	private void readMissionsData() {
		
		missionsAnzahl = 60;
		
		
		BuschEnums.Missionsart[]missionsArt = new BuschEnums.Missionsart[missionsAnzahl];
		int[] parameterArray = new int[4];
		
		
		string[] missionsName = new string[missionsAnzahl];
		
		
		string[] missionsBeschreibung = new string[missionsAnzahl];
		string[] missionsErfolgText = new string[missionsAnzahl];
		string[] missionsMisserfolgText = new string[missionsAnzahl];
		
		int[] hatZwischenpunkt = new int[missionsAnzahl];
		int[] zielBahn = new int[missionsAnzahl];
		int[] laufzielWahl = new int[missionsAnzahl];
		int[] belohnungsArray = new int[missionsAnzahl];
		int[] strafeArray = new int[missionsAnzahl];
		int[] timerArray = new int[missionsAnzahl];
		int[] uhrzeitArray = new int[missionsAnzahl];
		BuschEnums.Wetterstimmung[] wetterArray = new BuschEnums.Wetterstimmung[missionsAnzahl];
		int missionsIDAusDatei;
		
		
		// The scene must contain an object named MissionsHolder, because the mission components
		// are added to it.
		GameObject missionsHolder = GameObject.Find("MissionsHolder");
		
		try {
			
			string[]splittString = new string[missionsAnzahl+1];
			string[]zeilenString = new string[missionsAnzahl+1];
			string merkString = string.Empty;
			
			TextAsset missionsList = null; 
			// Language 0 loads the German file and 1 the English one. Any other ID leaves
			// missionsList null, so the Split below throws and the catch block takes over.
			switch (BP_Sprache.Sprach_ID) {
			case 0: //deutsch
				missionsList = (TextAsset)Resources.Load( "Missionen/Missionen");
				break;
			case 1:
				missionsList = (TextAsset)Resources.Load( "Missionen/Missionen_en");
			break;
			
			}
			
			splittString = missionsList.text.Split("\n"[0]);
			
			for( int i=0;i<splittString.Length;i++)
			{
				// The two-character sequence /n inside a line becomes a real line break. This lets
				// texts span several lines while the file keeps one record per line.
				splittString[i] = splittString[i].Replace("/n","\n");
			}

			zeilenString =splittString;
			merkString = zeilenString[0 ];
			
			
			
			for(int i=0;i<missionsAnzahl;i++) {
					
					merkString = zeilenString[ i+1];	
					
					missionsDaten[i] = missionsHolder.AddComponent("MissionsClass") as MissionsClass;

					// Each ZerlegerClass call gets the rest of the line, and its restString feeds
					// the next call. The call order therefore fixes the field order: ID, name,
					// type, walk target, waypoints, target runway, timer, start time, weather,
					// reward, penalty, four parameters, description, success text, failure text.
					ZerlegerClass.stringinIntZerlegen(',',merkString);
					missionsIDAusDatei = ZerlegerClass.abschnittInt;
					merkString = ZerlegerClass.restString;
					
					ZerlegerClass.stringZerlegen(',',merkString);
					// Commas separate fields, so text fields write them as ';'. Here they are
					// turned back into commas.
					missionsName[i] = StringFunktionen.ersetzen(';', ',', ZerlegerClass.abschnitt);
					missionsName[i] = StringFunktionen.umlautErsetzen(missionsName[i]);
				
					merkString = ZerlegerClass.restString;
					
			
					ZerlegerClass.stringZerlegen(',',merkString);
					merkString = ZerlegerClass.abschnitt;
					
					switch(merkString) {
					
					case "zielflug" : 
						missionsArt[i] = BuschEnums.Missionsart.zielflug;
						break;
					
					case "winken" : 
						missionsArt[i] = BuschEnums.Missionsart.winken;
						break;
						
					case "brunnen" :
						missionsArt[i] = BuschEnums.Missionsart.brunnen;
						break;
						
					case "abwurf" :
						missionsArt[i] = BuschEnums.Missionsart.abwurf;
						break;	
						
						
					
					case "heilung" :
						missionsArt[i] = BuschEnums.Missionsart.heilung;
						break;	
				
					
					case "schuss" : 
						missionsArt[i] = BuschEnums.Missionsart.schuss;
						break;	
					
					case "foto" : 
						missionsArt[i] = BuschEnums.Missionsart.foto;
						break;	
					
					case "waldbrand" : 
						missionsArt[i] = BuschEnums.Missionsart.waldbrand;
						break;		
						
						
						
					// An unknown type is only logged. The entry keeps the array's default value
					// and parsing continues.
					default:
						Debug.Log("Fehler in der Missionsdatei - Missionsart: " + merkString + " nicht bekannt (" + i + ")");
						break;
					}
				
						merkString = ZerlegerClass.restString;
						
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						laufzielWahl[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						hatZwischenpunkt[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
					
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						zielBahn[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						timerArray[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						uhrzeitArray[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						wetterArray[i] = (BuschEnums.Wetterstimmung)ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						belohnungsArray[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						strafeArray[i] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
					//Missionsparameter
					
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						parameterArray[0] = ZerlegerClass.abschnittInt;
						
						merkString = ZerlegerClass.restString;
						
					
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						parameterArray[1] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						parameterArray[2] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringinIntZerlegen(',', merkString);
						parameterArray[3] = ZerlegerClass.abschnittInt;
						merkString = ZerlegerClass.restString;

						
						ZerlegerClass.stringZerlegen(',', merkString);
						missionsBeschreibung[i] = StringFunktionen.ersetzen(';', ',', ZerlegerClass.abschnitt);
					
						missionsBeschreibung[i] = StringFunktionen.umlautErsetzen(missionsBeschreibung[i]);
						merkString = ZerlegerClass.restString;
						
						ZerlegerClass.stringZerlegen(',', merkString);
						missionsErfolgText[i] = StringFunktionen.ersetzen(';', ',', ZerlegerClass.abschnitt);
					
						missionsErfolgText[i] = StringFunktionen.umlautErsetzen(missionsErfolgText[i]);
						merkString = ZerlegerClass.restString;
						
						// The failure text is the whole remainder of the line, so a single
						// trailing comma is cut off.
						missionsMisserfolgText[i] = StringFunktionen.ersetzen(';', ',', ZerlegerClass.restString);
						missionsMisserfolgText[i] = StringFunktionen.umlautErsetzen(missionsMisserfolgText[i]);
						
						if (missionsMisserfolgText[i].EndsWith(",")) {
							missionsMisserfolgText[i] = missionsMisserfolgText[i].Substring(0,missionsMisserfolgText[i].Length-1);
						}
						
						
						// The loop index, not the ID read from the file, becomes the mission ID.
						// parameterArray is shared by all missions, which works because
						// initMissionsdaten copies it.
						missionsDaten[i].initMissionsdaten(missionsArt[i], belohnungsArray[i], strafeArray[i], i, hatZwischenpunkt[i], zielBahn[i], laufzielWahl[i], parameterArray);
						
						missionsDaten[i].initMissionsInfo(missionsName[i],missionsBeschreibung[i],missionsErfolgText[i],missionsMisserfolgText[i]);
						missionsDaten[i].initUmgebungsParameter(uhrzeitArray[i], wetterArray[i]);
						missionsDaten[i].initTimer(timerArray[i]);
						
		
				}
			ready = true;
		}
		catch {
			Debug.Log("Fehler in Missions-Datei");
		
		}	
			
			ready = true;
	}
	
	
	
	
}
