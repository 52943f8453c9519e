/*
 * Tracks whether the pilot sits in the aircraft (imFlieger true, pilot object inactive) or is on
 * foot, and switches between the two from the hangar, from MissionController and from the
 * controls. Each switch activates or deactivates the pilot object, reports the change to
 * MissionController and updates the shared TerrainCulling through its imHangar flag or its
 * SperrZeit block. Each switching method first looks up TerrainCulling on the object named
 * Terrains when tc is unassigned. While on foot, Update reports the position to MissionController
 * and lifts the pilot if it sinks below -200.
 */
using UnityEngine;
using System.Diagnostics;

	public class PilotScript : MonoBehaviour
	{
		
		/// <summary>
		/// Starts true; exit paths set it false and activate this object, entry paths set it true
		/// and deactivate it.
		/// </summary>
		private bool imFlieger = true;
		
		public GameObject PilotPunkt;
				
		private MissionController missionController;

		public SteuerScript steuerScript;
		
		private bool imHangar;

		public TerrainCulling tc;

		void Start()
		{
			// The other methods call missionController without a null check, so they rely on this
			// lookup having run.
			missionController = (MissionController) GameObject.Find("startbahn_O").GetComponent("MissionController");
		}

		
		public void hangarBetreten()	//aufruf von Hangar aus
		{
            if (tc == null)
            {
                GameObject terrains = GameObject.Find("Terrains");
                if (terrains != null)
                    tc = (TerrainCulling)terrains.GetComponent("TerrainCulling");
    
            }
            // While imHangar is true, TerrainCulling skips all terrain switching.
            tc.imHangar = true;
			gameObject.SetActive(false);
			imFlieger = true;
			missionController.resetHangarSchutz();
			missionController.istEingestiegen();
			imHangar=true;
			steuerScript.WechselFlugzeug(true);
			
		}
		
		public void hangarVerlassen(Transform neuePosition)	//aufruf von Hangar aus
		{
            if (tc == null)
            {
                GameObject terrains = GameObject.Find("Terrains");
                if (terrains != null)
                    tc = (TerrainCulling)terrains.GetComponent("TerrainCulling");
    
            }
            // The pilot is placed at the given transform before it is activated.
            gameObject.transform.position = neuePosition.position;
			gameObject.transform.rotation = neuePosition.rotation;
			gameObject.SetActive(true);
			imFlieger = false;
			imHangar=false;
			missionController.setPilot();
			missionController.setHangarSchutz();
			missionController.istAusgestiegen();
            tc.imHangar = false;
            
        }

        public void Update()
		{

			//Distanz zu Missionspunkt ermitteln
			if (!imFlieger)
			   {
			   	missionController.calculateDistance(gameObject.transform.position);

				//unter das Terrain gefallen -> wieder nach oben setzen
				if (transform.position.y < -200f)
				{
					Vector3 pos = transform.position;
					pos.y = 200f;
					transform.position = pos;
				}
				
			   };

		}

		public void missionsEinsteigen()			// Aufruf von MissionController
		{ 

            if (tc == null)
            {
                GameObject terrains = GameObject.Find("Terrains");
                if (terrains != null)
                    tc = (TerrainCulling)terrains.GetComponent("TerrainCulling");

            }


            if (imFlieger)			//aussteigen Flieger -> Missionsort
			{

				// Ground height below PilotPunkt: a downward ray of up to 1999 units replaces neuY
				// only when it hits an object tagged Terrain or named startbahn_O; otherwise
				// PilotPunkt's own height is kept. Example: PilotPunkt at y = 50 over terrain at y
				// = 12 puts the pilot at y = 12.
				Vector3 position = PilotPunkt.transform.position;
				RaycastHit hit;
				float neuY=PilotPunkt.transform.position.y;
				Ray ray = new Ray(position, new Vector3(0f,-1f,0f));
					if (Physics.Raycast(ray, out hit,1999f))
					{
						if ((hit.transform.gameObject.tag=="Terrain") || (hit.transform.gameObject.name=="startbahn_O"))
						{
							neuY=hit.point.y;
							UnityEngine.Debug.Log(hit.point.y +" <- y");
						}
					}
                Vector3 posi = PilotPunkt.transform.position;
                posi.y = neuY;
                gameObject.transform.position = posi;
                

                // Set_Terrrain_Active returns early while SperrZeit >= Time.time, so terrain
                // switching waits five seconds after the exit.
                tc.SperrZeit = Time.time + 5f;
                
                // Zeroes all input axes before the pilot object becomes active.
                Input.ResetInputAxes();
				gameObject.SetActive(true);
				imFlieger = false;
				missionController.setPilot();
				missionController.istAusgestiegen();
			}

			else												//Einsteigen in Flieger bei Missionsort
			{
				// This entry path does not run einsteigCheck.
				gameObject.SetActive(false);
				imFlieger = true;
				missionController.istEingestiegen();
			}
		}

		/// <summary>
		/// True only when checkAbstand(8f) passes and the aircraft is either not flightless, or
		/// flightless with crash protection active and rausgeworfen false.
		/// </summary>
		public bool einsteigCheck(bool mitMeldung)
		{
			if(missionController.checkAbstand(8f))
			{
				if(!missionController.checkFlugunfaehigkeit())
				{
					return true;
				}
				else
				{
					//flugunfaehigkeit durch absturz?
					if(missionController.getCurrentFlugzeug().getAbsturzSchutzstatus() 
					   && !missionController.getCurrentFlugzeug().rausgeworfen)
					{
						return true;
					}

					return false;
				}
			}
			else
			{
				return false;
			}
		}
		
		public void EinAussteigen()				//von Steuerung aus
		{
			if (tc == null)
			{
				GameObject terrains = GameObject.Find("Terrains");
				if (terrains != null)
					tc = (TerrainCulling)terrains.GetComponent("TerrainCulling");

			}

			if (imFlieger)			//aussteigen Flieger -> Missionsort
			{
				// If fliegerAufrichten returns false, the exit does not happen and nothing else
				// changes.
				if(missionController.fliegerAufrichten())				//Check Fliger flach
				{
					Vector3 position = PilotPunkt.transform.position;
					RaycastHit hit;
					float neuY=PilotPunkt.transform.position.y;
					Ray ray = new Ray(position, new Vector3(0f,-1f,0f));
						if (Physics.Raycast(ray, out hit,1999f))
						{
							if ((hit.transform.gameObject.tag=="Terrain") || (hit.transform.gameObject.name=="startbahn_O"))
							{
								neuY=hit.point.y;
							}
						}
					Vector3 posi = PilotPunkt.transform.position;
                    posi.y = neuY;
                    gameObject.transform.position = posi;

                    

                    tc.SperrZeit = Time.time + 5f;


					

                    Input.ResetInputAxes();
                    

                    gameObject.SetActive(true);
					imFlieger = false;
					missionController.setPilot();
					missionController.istAusgestiegen();
				}
			}
			
			
			else												//Einsteigen in Flieger bei in Reichweite, nicht flugunfaehig
			{
				// Entry happens only when einsteigCheck allows it.
				if(einsteigCheck(true))
				{
					gameObject.SetActive(false);
					imFlieger = true;
					missionController.istEingestiegen();
				}
			}
		}
		
		public bool istImFlieger()
		{
			if(imFlieger)
			{return true;}
			
			return false;
		}
		
		
		public bool istImHangar()
		{
			if(imHangar)
			{return true;}
			
			return false;
		}
	}
