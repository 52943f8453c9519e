/*
 * Registers the 16 terrain tiles named Terrain1 to Terrain16 in Awake and, while the game runs,
 * shows only tiles that have at least one corner within maxTerrainVisibleDistance of the main
 * camera. GetAktTerrain runs from three seconds after Awake, once per second, and raycasts along
 * the camera's view to pick aktTerrain. Update calls UpdateTerrain each frame; it keeps aktTerrain
 * shown and every Abstandzeit seconds runs a switching pass. A pass stops after turning on one
 * tile, so tiles appear one at a time over several passes. imHangar and SperrZeit, written from
 * outside, suspend switching, and QualiCorrectur applies a detail preset four seconds after Start.
 */
using UnityEngine;

	public class TerrainCulling : MonoBehaviour {
		
		public bool init_fertig = false;
		/// <summary>
		/// Index k holds tile Terrain(k+1); Init_Terrains fills all 16 slots.
		/// </summary>
		public c_Terrain[] t_Terrain = new c_Terrain[16];	// alle Terrains
		/// <summary>
		/// Parallel to t_Terrain: tCollider[i] is the TerrainCollider of t_Terrain[i].dTerrain.
		/// </summary>
		public TerrainCollider[] tCollider = new TerrainCollider[16];	// alle Collider

		/// <summary>
		/// Earliest time at which SetPosAll may shift the next tile.
		/// </summary>
		public float t_timer = 0;							// Zeit fürs Prüfen/setzen 
		/// <summary>
		/// Next time UpdateTerrain runs a switching pass; advanced by Abstandzeit after each pass.
		/// </summary>
		public  float ca_timer = 0;							// Zeit fürs Prüfen/setzen
		public  Vector3 npos;								// Delta-Ausgleich für Camera-Bewegung
		/// <summary>
		/// Index of the next tile SetPosAll shifts; once it equals the array length, SetPosAll does
		/// nothing.
		/// </summary>
		public  int lNummer;								// letztes abgehendes Terrain
		private float maxEntf = 12000f;                     // Sichtweite
		public Transform dCam;								// Main-Camera

		public bool CheckDistance = true;					// Option: mit Prüfung der Entfernung zu Mainkamera
		/// <summary>
		/// Horizontal distance from the camera beyond which a tile corner counts as out of view.
		/// </summary>
		public float maxTerrainVisibleDistance = 1500f;		// Entfernung 
		/// <summary>
		/// Seconds between switching passes and between SetPosAll shifts; 0.05 allows at most 20
		/// per second.
		/// </summary>
		public float Abstandzeit = 0.05f;					// Updatezeit
		public Terrain aktTerrain;							// Aktuelles Terrain der Mainkamera
		public int aktTerrainNr;							// Nummer vom akt. Terrain
		/// <summary>
		/// A value of 2 makes QualiCorrectur choose preset 5 whatever the quality level.
		/// </summary>
		public static int Screenshotmode = 0;				// Screenshotmodus?
		
		public LayerMask layerMaskRay;						// Layer für RayCast
		
		/// <summary>
		/// While true, UpdateTerrain and Set_Terrrain_Active return without changing any tile.
		/// </summary>
		public bool imHangar=false;

		/// <summary>
		/// Switching passes are skipped while this is at or after Time.time.
		/// </summary>
		public float SperrZeit=0;

		/// <summary>
		/// Set by DeaktivateAll when it pauses the game; Stehzeit is then a real-time point six
		/// seconds later.
		/// </summary>
		public bool SpielSteht = false;
		public float Stehzeit = 0;

		/// <summary>
		/// Never assigned after initialization, so tiles are hidden by deactivating their
		/// GameObject rather than only their Terrain component.
		/// </summary>
		private bool mitCollider = true;
		
		/// <summary>
		/// The three water components QualiCorrectur sets; all three must be assigned.
		/// </summary>
		public TasharenWater[] tWater = new TasharenWater[3];

		void Awake()
		{
			init_fertig = false;
			

			Init_Terrains();

			// Tiles are registered first, so GetAktTerrain always finds t_Terrain filled.
			InvokeRepeating("GetAktTerrain",3,1);		//jede Sekunde GetAktTerrain ruefen

			

		}

		void Start()
		{
			
			Invoke("QualiCorrectur",4);

		}
		
		private void QualiCorrectur()
		{
			// Fastest and Fast give preset 0, Simple 1, Good 2, Beautiful 3, Fantastic 4;
			// Screenshotmode 2 overrides with 5, and any other level keeps 0.
			int Modus=0;

		
			if(QualitySettings.currentLevel==QualityLevel.Fastest || QualitySettings.currentLevel==QualityLevel.Fast)
			{
				Modus=0;
				
			}
			else if(QualitySettings.currentLevel==QualityLevel.Simple)
			{
				Modus=1;
			}
			else if(QualitySettings.currentLevel==QualityLevel.Good)
			{
				Modus=2;
			}
			else if(QualitySettings.currentLevel==QualityLevel.Beautiful)
			{
				Modus=3;
			}
			else if(QualitySettings.currentLevel==QualityLevel.Fantastic)
			{
				Modus=4;
			}
			
			if(Screenshotmode==2)
			{
				Modus=5;
			}

			// Presets 0 to 2 set the water to Low and 3 to 5 to High; only preset 5 also raises
			// lodBias, shadowDistance and antiAliasing.
			switch(Modus)
			{
				case 0:
					TerrainDetailsReduzieren(0);
					tWater[0].quality=TasharenWater.Quality.Low;
					tWater[1].quality=TasharenWater.Quality.Low;
					tWater[2].quality=TasharenWater.Quality.Low;
					break;
				case 1:
					TerrainDetailsReduzieren(1);
					tWater[0].quality=TasharenWater.Quality.Low;
					tWater[1].quality=TasharenWater.Quality.Low;
					tWater[2].quality=TasharenWater.Quality.Low;
					break;
				case 2:
					TerrainDetailsReduzieren(2);
					tWater[0].quality=TasharenWater.Quality.Low;
					tWater[1].quality=TasharenWater.Quality.Low;
					tWater[2].quality=TasharenWater.Quality.Low;
					break;
				case 3:
					TerrainDetailsReduzieren(3);
					tWater[0].quality=TasharenWater.Quality.High;
					tWater[1].quality=TasharenWater.Quality.High;
					tWater[2].quality=TasharenWater.Quality.High;
					break;
				case 4:
					TerrainDetailsReduzieren(4);
					tWater[0].quality=TasharenWater.Quality.High;
					tWater[1].quality=TasharenWater.Quality.High;
					tWater[2].quality=TasharenWater.Quality.High;
					break;
				case 5:
					TerrainDetailsReduzieren(5);
					QualitySettings.lodBias=2f;
					QualitySettings.shadowDistance=400;
					QualitySettings.antiAliasing=8;
					tWater[0].quality=TasharenWater.Quality.High;
					tWater[1].quality=TasharenWater.Quality.High;
					tWater[2].quality=TasharenWater.Quality.High;
					break;
			}
			
		}
		
		public void TerrainDetailsReduzieren(int Stufe)
		{
			

			// Each tile's Terrain component is enabled first, so all 16 render until a later pass
			// hides the ones out of range.
			for(int k=0;k<t_Terrain.Length;k++)
			{
				if(!t_Terrain[k].dTerrain.enabled)
				{
				 	t_Terrain[k].dTerrain.enabled=true;
				}

				Terrain aktTerrain=t_Terrain[k].dTerrain;

				// Higher Stufe means finer terrain: heightmapPixelError drops from 31 at 0 to 1 at
				// 5 while detail and tree distances grow, and shadows are cast from 3 up. A value
				// outside 0 to 5 only enables the tiles.
				switch(Stufe)
				{
					case 0:
						aktTerrain.heightmapPixelError=31;
						aktTerrain.basemapDistance=3500;
						aktTerrain.castShadows			= false;
						aktTerrain.detailObjectDistance=50;
						aktTerrain.detailObjectDensity=0.18f;
						aktTerrain.treeDistance=1000;
						aktTerrain.treeBillboardDistance=1000;
						aktTerrain.treeCrossFadeLength=10;
						aktTerrain.treeMaximumFullLODCount=40;
						aktTerrain.heightmapMaximumLOD=0;

						break;
					case 1:
						aktTerrain.heightmapPixelError=28;
						aktTerrain.basemapDistance=4000;
						aktTerrain.castShadows			= false;
						aktTerrain.detailObjectDistance=80;
						aktTerrain.detailObjectDensity=0.22f;
						aktTerrain.treeDistance=1400;
						aktTerrain.treeBillboardDistance=1400;
						aktTerrain.treeCrossFadeLength=10;
						aktTerrain.treeMaximumFullLODCount=60;
						aktTerrain.heightmapMaximumLOD=0;

						break;

					case 2:
						aktTerrain.heightmapPixelError=25;
						aktTerrain.basemapDistance=4500;
						aktTerrain.castShadows			= false;
						aktTerrain.detailObjectDistance=120;
						aktTerrain.detailObjectDensity=0.25f;
						aktTerrain.treeDistance=1600;
						aktTerrain.treeBillboardDistance=1600;
						aktTerrain.treeCrossFadeLength=10;
						aktTerrain.treeMaximumFullLODCount=100;
						aktTerrain.heightmapMaximumLOD=0;

						break;

					case 3:
						aktTerrain.heightmapPixelError=21;
						aktTerrain.basemapDistance=5000;
						aktTerrain.castShadows			= true;
						aktTerrain.detailObjectDistance=130;
						aktTerrain.detailObjectDensity=0.28f;
						aktTerrain.treeDistance=1800;
						aktTerrain.treeBillboardDistance=1800;
						aktTerrain.treeCrossFadeLength=10;
						aktTerrain.treeMaximumFullLODCount=150;
						aktTerrain.heightmapMaximumLOD=0;

						break;

					case 4:
						aktTerrain.heightmapPixelError=17;
						aktTerrain.basemapDistance=5000;
						aktTerrain.castShadows			= true;
						aktTerrain.detailObjectDistance=180;
						aktTerrain.detailObjectDensity=0.32f;
						aktTerrain.treeDistance=2000;
						aktTerrain.treeBillboardDistance=2000;
						aktTerrain.treeCrossFadeLength=10;
						aktTerrain.treeMaximumFullLODCount=200;
						aktTerrain.heightmapMaximumLOD=0;

						break;


					case 5:
						aktTerrain.heightmapPixelError=1;
						aktTerrain.basemapDistance=15000;
						aktTerrain.castShadows			= true;
						aktTerrain.detailObjectDistance=1000;
						aktTerrain.detailObjectDensity=1f;
						aktTerrain.treeDistance=10000;
						aktTerrain.treeBillboardDistance=10000;
						aktTerrain.treeCrossFadeLength=20;
						aktTerrain.treeMaximumFullLODCount=5000;
						aktTerrain.heightmapMaximumLOD=0;

						break;


				}



			}


		}


		void Update()
		{
			UpdateTerrain();

		}


		private void GetAktTerrain()					//Terrain ermitteln, das Camera am naechsten liegt
		{
			// dCam is taken from Camera.main on first use.
			if(dCam == null)
			{
				dCam=Camera.main.gameObject.transform;
			}

			Vector3 forward=dCam.TransformDirection(Vector3.forward);
			RaycastHit hit;
			
			
			// Ray along the camera's forward axis, up to 10000 units on layerMaskRay; a hit object
			// with a Terrain becomes aktTerrain. A miss keeps the previous tile.
			if(Physics.Raycast(dCam.position, forward,out hit,10000,layerMaskRay))
			{
				Terrain t=hit.transform.gameObject.GetComponent<Terrain>();
				if(t!=null)
				{
					if(aktTerrain!=t)
					{
						aktTerrain=t;
						aktTerrainNr=GetNrvomName(t.gameObject);
					}
				}
			}

			
		}

		/// <summary>
		/// TerrainN maps to N-1; any other name gives 0, the same index as Terrain1.
		/// </summary>
		private int GetNrvomName(GameObject Obj)
		{
			switch(Obj.name)
			{
			case "Terrain1":
				return 0;
			case "Terrain2":
				return 1;
			case "Terrain3":
				return 2;
			case "Terrain4":
				return 3;
			case "Terrain5":
				return 4;
			case "Terrain6":
				return 5;
			case "Terrain7":
				return 6;
			case "Terrain8":
				return 7;
			case "Terrain9":
				return 8;
			case "Terrain10":
				return 9;
			case "Terrain11":
				return 10;
			case "Terrain12":
				return 11;
			case "Terrain13":
				return 12;
			case "Terrain14":
				return 13;
			case "Terrain15":
				return 14;
			case "Terrain16":
				return 15;
			default:
				return 0;
			}
		}


		/// <summary>
		/// Moves one tile by -npos per call, at most once per Abstandzeit, starting at lNummer.
		/// Example: from lNummer 0 with Abstandzeit 0.05, all 16 tiles are shifted after about 0.8
		/// seconds of calls.
		/// </summary>
		public void SetPosAll()
		{
			if(lNummer==t_Terrain.Length)			// alle durch
				return;

			if(Time.time>t_timer)					//Zeit abgelaufen			(bzw neue umstellung)
				{

					t_Terrain[lNummer].obj.transform.position-=npos;
					t_timer=Time.time +Abstandzeit;
					lNummer++;
				
				}

		}


		/// <summary>
		/// With mitPause and the game not already paused, pauses through GameStateClass and sets
		/// the real-time deadline; then every tile is hidden by deactivating its GameObject.
		/// </summary>
		public void DeaktivateAll(bool mitPause=false)
		{
			if(mitPause)
			{
				if(!(GameStateClass.getGameState()==GameStateClass.Gamestate.paused))
				{
					
					SpielSteht=true;
					Stehzeit=Time.realtimeSinceStartup+6;
					
					GameStateClass.pauseGame();
				}
			}

			if(mitCollider==false)
			{

				for(int i=0;i<t_Terrain.Length;i++)
				{
					if(t_Terrain[i].dTerrain.enabled)
					{
						t_Terrain[i].dTerrain.enabled=false;
						t_Terrain[i].zeigen=false;
					}
				}

			}
			else
			{

				for(int i=0;i<t_Terrain.Length;i++)
				{
					if(t_Terrain[i].obj.activeSelf)
					{
						t_Terrain[i].obj.SetActive(false);
					}
				}

			}

		}


		/// <summary>
		/// Forces the camera's current tile visible, active and with its collider on each call, so
		/// a pass that hid it is undone on the next frame.
		/// </summary>
		public void UpdateTerrain(bool mitTimer=true)						// mitTimer=false für Hangar
		{
			if(!init_fertig)
				return;

			
			if(this.imHangar)
			{
			return;
			}

			if(aktTerrain!=null)
			{
				if(mitCollider==false)
				{
					
					if(!aktTerrain.enabled)
					{
						t_Terrain[aktTerrainNr].zeigen=true;
						aktTerrain.enabled=true;
					}

				}
				else
				{

					t_Terrain[aktTerrainNr].zeigen=true;
					t_Terrain[aktTerrainNr].dTerrain.enabled=true;
					t_Terrain[aktTerrainNr].obj.SetActive(true);

					if(!tCollider[aktTerrainNr].enabled)
					{
						tCollider[aktTerrainNr].enabled=true;
					}
				}
			}

			// One full pass per Abstandzeit; mitTimer false runs one at once.
			if((Time.time>ca_timer) || (mitTimer==false))
				{

					Set_Terrrain_Active();

					ca_timer=Time.time +Abstandzeit;

				}
		}


		private void Init_Terrains()
		{
			

			// Tiles Terrain1 to Terrain16 fill indices 0 to 15; if a name is missing, Find returns
			// null and the transform access throws.
			for(int i=1;i<=16;i++)
			{
				Init_Terrain(GameObject.Find("Terrain"+i.ToString()).transform,i-1);
			}
			
		}

		private void Init_Terrain(Transform child,int i)
		{
			t_Terrain[i] = new c_Terrain();

			t_Terrain[i].obj = child.gameObject;
			
			TerrainNeighbors nachbarn = (TerrainNeighbors) child.gameObject.GetComponent("TerrainNeighbors");
			t_Terrain[i].left = nachbarn.left;
			t_Terrain[i].right = nachbarn.right;
			t_Terrain[i].top = nachbarn.top;
			t_Terrain[i].bottom = nachbarn.bottom;
			
			t_Terrain[i].dTerrain = (Terrain) child.GetComponent("Terrain");
				tCollider[i]=t_Terrain[i].dTerrain.GetComponent<TerrainCollider>();
			
			// Set after each tile, but Awake finishes the whole loop before any Update reads it.
			init_fertig=true;
			t_timer=0;


		}

		private void Set_Terrrain_Active()
		{
			if(this.imHangar)
			{
				return;
			}


			if(t_Terrain.Length==0)
				return;

			if(t_Terrain[0].obj==null)
				return;

			// PilotScript sets SperrZeit five seconds ahead on exit, which pauses switching for
			// that time.
			if(SperrZeit>=Time.time)
				return;

			// With modus 3, each tile goes through ProcessTerrain, and the pass ends at the first
			// tile that was just turned on.
			int modus=3;

			switch(modus)
			{
				case 0:
					int camNr=Get_Cam_Terrain();
					if(camNr==-1)
						return;

					
					int spalte=camNr%4;
					int reihe=camNr/4;
					
					Set_TerrainActive(spalte,reihe);
					Set_TerrainActive(spalte,reihe-1);
					Set_TerrainActive(spalte-1,reihe-1);
					Set_TerrainActive(spalte+1,reihe-1);
					Set_TerrainActive(spalte-1,reihe);
					Set_TerrainActive(spalte+1,reihe);
					Set_TerrainActive(spalte,reihe+1);
					Set_TerrainActive(spalte-1,reihe+1);
					Set_TerrainActive(spalte+1,reihe+1);
					break;
				case 1:
					for(int i=0;i<t_Terrain.Length;i++)
					{
						t_Terrain[i].zeigen=true;
					}
					break;
				case 2:
					for(int i=0;i<t_Terrain.Length;i++)
					{
						float px=t_Terrain[i].obj.transform.position.x;
						float pz=t_Terrain[i].obj.transform.position.z;
						float cx=Camera.main.transform.position.x;
						float cz=Camera.main.transform.position.z;

						float ent=Vector2.Distance(new Vector2(px,pz),new Vector2(cx,cz));

						if(ent<maxEntf)
						{
							t_Terrain[i].zeigen=true;
						}
						else
						{
							t_Terrain[i].zeigen=false;
						}
					}
					break;

				case 3:
					for(int i=0;i<t_Terrain.Length;i++)
					{
						if(ProcessTerrain(t_Terrain[i].dTerrain,i))
							return;
					}
					break;
			}

			
			// Reached only when no tile was turned on: enables the first marked tile whose Terrain
			// is off and stops, disabling Terrain components of unmarked tiles before it.
			for(int i=0;i<t_Terrain.Length;i++)
			{
				if(t_Terrain[i].zeigen && !t_Terrain[i].dTerrain.enabled)
				{
					t_Terrain[i].dTerrain.enabled=true;
					return;
				}
				else if(!t_Terrain[i].zeigen && t_Terrain[i].dTerrain.enabled)
				{
					t_Terrain[i].dTerrain.enabled=false;
				}
			}
			
		}

		private void Set_TerrainActive(int x,int y)
		{
			if(x<0)
			{
				return;
			}
			if(x>8)
			{
				return;
			}
			if(y<0)
			{
				return;
			}
			if(y>8)
			{
				return;
			}

			int index=(y*8)+x;
			
			t_Terrain[index].zeigen=true;
			

		}

		/// <summary>
		/// Returns the tile whose position plus 3000 in x and z lies nearest the camera
		/// horizontally, within 20000; -1 if none.
		/// </summary>
		private int Get_Cam_Terrain()
		{
			int Nr=-1;
			float entf=20000;
			float mitte=3000;					//3000 ist exakter Mittelpunkt
			for(int i=0;i<t_Terrain.Length;i++)
			{
				if(t_Terrain[i]==null)
					continue;

				if(t_Terrain[i].obj==null)
					continue;

				float px=t_Terrain[i].obj.transform.position.x+mitte;
				float pz=t_Terrain[i].obj.transform.position.z+mitte;
				float cx=Camera.main.transform.position.x;
				float cz=Camera.main.transform.position.z;

				float ent=Vector2.Distance(new Vector2(px,pz),new Vector2(cx,cz));

				if(ent<entf)
				{
					Nr=i;
					entf=ent;
				}

			}

			return Nr;



		}


	/// <summary>
	/// A tile counts as visible if any of its four corners, taken at camera height, is within
	/// maxTerrainVisibleDistance. Example: with 1500, a 1000-wide tile whose nearest corner is 1400
	/// away stays shown though its far corners are farther. Returns true only when it just enabled
	/// the Terrain or reactivated the GameObject.
	/// </summary>
	private bool ProcessTerrain(Terrain ter,int Nr)
	{
		if(ter==null)
			return false;
		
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
			t_Terrain[Nr].zeigen=true;

			if(!ter.enabled)
			{
				ter.enabled=true;

				if(!tCollider[Nr].enabled)
				{
					tCollider[Nr].enabled=true;
				}
				return true;
			}
				
			else if(!ter.gameObject.activeSelf)
			{
				ter.gameObject.SetActive(true);

				if(!tCollider[Nr].enabled)
				{
					tCollider[Nr].enabled=true;
				}

				return true;
			}
				
			
		}
		else
		{
			// Hidden tiles are deactivated; their Terrain component is switched off later by the
			// pass's final loop.
			if(mitCollider==false)
			{
				t_Terrain[Nr].zeigen=false;
				if(ter.enabled)
				{
					
					ter.enabled=false;
				}
			}
			else
			{
				t_Terrain[Nr].zeigen=false;
				if(ter.gameObject.activeSelf)
				{
					
					ter.gameObject.SetActive(false);
					
				}
			}
			
		}

		return false;

	}
    
    
   
        /// <summary>
        /// dCam is refreshed from Camera.main each call; with CheckDistance false every corner
        /// counts as visible.
        /// </summary>
        private bool ShouldDisplay(float x, float z)
		{
			dCam=Camera.main.gameObject.transform;
			Vector3 p=new Vector3(x,dCam.position.y,z);

			if(CheckDistance && Vector3.Distance(dCam.position,p)> maxTerrainVisibleDistance)
			{
				return false;
			}
			return true;
		}

	
	}
