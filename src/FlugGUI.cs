/*
 * Shows the flight HUD and keeps the plane inside the map. Update waits until
 * SteuerScript.Startfortschritt reaches 100, then reads the current plane from planeChanger. It
 * turns speed, altitude and climb into the units chosen in BP_Optionen.MetrichesSystem, sets the
 * shared amBoden flag, and pulls the pilot and the plane back near the edges of the square around
 * Offset. OnGUI draws the values that Update stored. While TerrainCulling reports a stop, it shows
 * a loading screen and pauses the mission GUI instead.
 */
using UnityEngine;

public class FlugGUI : MonoBehaviour
{
	//######Ressourcen######
	BP_GUI_Token gui_Token;
	public PlaneChanger planeChanger;
	/// <summary>
	/// Static, so other scripts read it without a reference; it stays true until Update first
	/// passes the start gate.
	/// </summary>
	public static bool amBoden = true;
	//#####variablen#######


	float speed;
	public float altitude;
	/// <summary>
	/// Always the raw GetAltitude value in feet, whatever unit the player picked; altitude holds
	/// the shown unit.
	/// </summary>
	public float altitudeFuss;
	float rateofclimb;
	float rpm;
	float maxrpm;
	public PilotScript pilotScript;
	public MissionsGUI missionsGUI;
	public SteuerScript steuerScript;
	public bool GUIan=true;
	/// <summary>
	/// In order: speed, altitude, climb rate and RPM; Start fills in their positions and labels.
	/// </summary>
	BP_Fluganzeige[] anzeige= new BP_Fluganzeige[4];
	BP_Optionen Optionen;
	GameObject Pilot;
	/// <summary>
	/// Centre that the edge checks measure from; the Vector2 to Vector3 conversion starts it at
	/// zero.
	/// </summary>
	public Vector3 Offset = Vector2.zero;
	TerrainCulling tc;
	MenueScript menueScript;
	BP_Label LText;

	void Start()
	{
		// Optionen is only set here, and Update and OnGUI read Optionen.MetrichesSystem from it
		// every frame.
		if(gui_Token==null)
		{
			gui_Token = (BP_GUI_Token)GameObject.Find("GUIToken").GetComponent("BP_GUI_Token");
			Optionen = (BP_Optionen)gui_Token.gameObject.GetComponent("BP_Optionen");

		}
		// May stay null; PaintLadeAnzeige uses menueScript to draw the loading screen.
		GameObject go = GameObject.Find("Main_Menue");
		if(go!=null)
		{
			menueScript = (MenueScript)go.GetComponent("MenueScript");
		}
		for( int i = 0; i< anzeige.Length;i++)
		{
			anzeige[i] = new BP_Fluganzeige();
		}
		anzeige[0].m_Groesse = new Rect(5,12,125,125);
		// Labels are read once, so BP_Sprache must have loaded its text first; a later language
		// change does not reach them in this class.
		anzeige[0].m_Text = BP_Sprache.Text(238);
		anzeige[1].m_Groesse = new Rect(105,12,125,125);
		anzeige[1].m_Text = BP_Sprache.Text(239);
		anzeige[2].m_Groesse = new Rect(200,12,125,125);
		anzeige[2].m_Text = BP_Sprache.Text(240);
		anzeige[3].m_Groesse = new Rect(300,12,125,125);
		anzeige[3].m_Text = BP_Sprache.Text(241);
		Pilot=pilotScript.gameObject;

		LText = new BP_Label();
		LText.m_Text=BP_Sprache.Text(242);
		LText.m_Fontgr=32;
		// Bottom-centre text for the loading screen, in layout coordinates that OnGUI scales.
		LText.m_Groesse = new Rect(740,980,430,100);
		LText.m_Alligment=(int)BP_Label.alligment.MiddleCenter;
		LText.m_Farbe=6;
	}

	void Update()
	{
		// Searched again each frame until an object named Terrains exists.
		if(tc==null)
		{
			GameObject go = GameObject.Find("Terrains");
			if(go!=null)
			{
				tc = (TerrainCulling)go.GetComponent("TerrainCulling");
			}
		}

		// Nothing is computed until the start progress reaches 100.
		if(SteuerScript.Startfortschritt<100)
		{
			return;
		}
		altitudeFuss = planeChanger.aktflugzeug.GetAltitude ();
		// Feet to metres: 2460 ft gives 750 m.
		float hoeheMeter = (int)planeChanger.aktflugzeug.GetAltitude()/3.28f;
		if(Optionen.MetrichesSystem==1)
		{
			// Knots to km/h: 100 kn shows 185.
			speed = (planeChanger.aktflugzeug.GetAirspeedKnots()*1.85f);
			altitude = hoeheMeter;
			// Gives metres per minute, e.g. 656 ft/min shows 200.
			rateofclimb = (int)planeChanger.aktflugzeug.GetRateOfClimbFPM()/3.28f;
		}
		else
		{
			speed = (planeChanger.aktflugzeug.GetAirspeedKnots());
			// Whole feet and feet per minute, with no conversion.
			altitude = (int)(planeChanger.aktflugzeug.GetAltitude());
			rateofclimb = (int)(planeChanger.aktflugzeug.GetRateOfClimbFPM());
		}

		rpm = (int)(planeChanger.aktflugzeug.GetEngineRPM());
		maxrpm = (int)(planeChanger.aktflugzeug.GetEngineRPMMax());
		// Within 5 RPM of maximum, the maximum is shown so the display does not flicker.
		if(maxrpm-rpm<5)
		{
			rpm = maxrpm;
		}

		// Above 750 m the plane is set to 700, about 50 m under the limit, with a warning each
		// frame it is over.
		if(hoeheMeter>750)
		{
			missionsGUI.showMessage(BP_Sprache.Text(243),3f);
			planeChanger.aktflugzeug.transform.position= new Vector3(planeChanger.aktflugzeug.transform.position.x,700,planeChanger.aktflugzeug.transform.position.z);
		}

		// Counted as on the ground when low with no climb, or slower than 10 in the shown unit;
		// this gates the landing gear in RadKlapper.
		if(hoeheMeter<100 && rateofclimb==0)
		{
			amBoden =true;
		}
		else
		{
			// 10 means km/h or knots, depending on the chosen unit.
			if(speed < 10)
			{
				amBoden =true;
			}
			else
			{
				amBoden=false;
			}
		}

		// After an edge reset, the checks pause 3 seconds so the plane is not reset again at once.
		if(FloatingOrigin.AusschlussTimer<Time.time)
		{
			// Edges are 15500 from Offset; the pilot is nudged back 2 units per frame.
			if(Pilot.transform.position.z-Offset.z>15500)
			{
				Pilot.transform.position = new Vector3(Pilot.transform.position.x,Pilot.transform.position.y,Pilot.transform.position.z-2);
			}
			else
			{
				if(Pilot.transform.position.z-Offset.z<-15500)
				{
					Pilot.transform.position = new Vector3(Pilot.transform.position.x,Pilot.transform.position.y,Pilot.transform.position.z+2);
				}			
			}

			if(Pilot.transform.position.x-Offset.x>15500)
			{
				Pilot.transform.position = new Vector3(Pilot.transform.position.x-2,Pilot.transform.position.y,Pilot.transform.position.z);
			}
			else
			{
				if(Pilot.transform.position.x-Offset.x<-15500)
				{
					Pilot.transform.position = new Vector3(Pilot.transform.position.x+2,Pilot.transform.position.y,Pilot.transform.position.z);
				}			
			}

			// The plane is put 500 inside the edge and at least 450 high; only one axis is handled
			// per frame.
			if(planeChanger.aktflugzeug.transform.position.z-Offset.z>15500)
			{
				// Arming the timer before the move keeps the next frames from resetting the plane
				// again. Example: with Offset.z 0 and the plane at z 15600, y 300, it moves to z
				// 15000, y 450.
				FloatingOrigin.AusschlussTimer = Time.time+3;
				missionsGUI.showMessage(BP_Sprache.Text(244),3f);
				if(planeChanger.aktflugzeug.transform.position.y<450)
				{
					planeChanger.aktflugzeug.transform.position= new Vector3(planeChanger.aktflugzeug.transform.position.x,450,15000f+Offset.z);
				}
				else
				{
					planeChanger.aktflugzeug.transform.position= new Vector3(planeChanger.aktflugzeug.transform.position.x,planeChanger.aktflugzeug.transform.position.y,15000f+Offset.z);
				}
			}
			else
			{
				if(planeChanger.aktflugzeug.transform.position.z-Offset.z<-15500)
				{
					FloatingOrigin.AusschlussTimer = Time.time+3;
					missionsGUI.showMessage(BP_Sprache.Text(245),3f);
					if(planeChanger.aktflugzeug.transform.position.y<450)
					{
						planeChanger.aktflugzeug.transform.position= new Vector3(planeChanger.aktflugzeug.transform.position.x,450,-15000f+Offset.z);
					}
					else
					{
						planeChanger.aktflugzeug.transform.position= new Vector3(planeChanger.aktflugzeug.transform.position.x,planeChanger.aktflugzeug.transform.position.y,-15000f+Offset.z);
					}
				}			
				else
				{
					if(planeChanger.aktflugzeug.transform.position.x-Offset.x>15500)
					{
						FloatingOrigin.AusschlussTimer = Time.time+3;
						missionsGUI.showMessage(BP_Sprache.Text(246),3f);
						if(planeChanger.aktflugzeug.transform.position.y<450)
						{
							planeChanger.aktflugzeug.transform.position= new Vector3(15000f+Offset.x,450,planeChanger.aktflugzeug.transform.position.z);
						}
						else
						{
							planeChanger.aktflugzeug.transform.position= new Vector3(15000f+Offset.x,planeChanger.aktflugzeug.transform.position.y,planeChanger.aktflugzeug.transform.position.z);
						}
					}
					else
					{
						if(planeChanger.aktflugzeug.transform.position.x-Offset.x<-15500)
						{
							FloatingOrigin.AusschlussTimer = Time.time+3;
							missionsGUI.showMessage(BP_Sprache.Text(247),3f);
							if(planeChanger.aktflugzeug.transform.position.y<450)
							{
								planeChanger.aktflugzeug.transform.position= new Vector3(-15000f+Offset.x,450,planeChanger.aktflugzeug.transform.position.z);
							}
							else
							{
								planeChanger.aktflugzeug.transform.position= new Vector3(-15000f+Offset.x,planeChanger.aktflugzeug.transform.position.y,planeChanger.aktflugzeug.transform.position.z);
							}
						}			
					}
				}
			}
		}
	}

	void OnGUI()
	{

		// The same gate as in Update, so no value is drawn before Update has filled it.
		if(SteuerScript.Startfortschritt<100)
		{
			return;
		}

		if(tc!=null)
		{
			// While the terrain is being rebuilt, a loading screen covers the view and mission GUI
			// is paused.
			if(tc.SpielSteht && tc.Stehzeit>Time.realtimeSinceStartup)
			{
				PaintLadeAnzeige();
				// Called on every GUI event for as long as the stop lasts.
				tc.UpdateTerrain(false);
				if(gui_Token!=null)
				{
					// Scales the 1920x1080 layout to the real screen size.
					float gfY = Screen.height/BP_GUI_Token.native_height;
					float gfX = Screen.width/BP_GUI_Token.native_width;
					GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(gfX,gfY,1)); 
				}
				LText.Paint();
				missionsGUI.mGUIPaused=true;
				return;
			}
			else
			{
				// Clears the stop once, resuming only if the game is paused.
				if(tc.SpielSteht)
				{
					tc.SpielSteht=false;
					missionsGUI.mGUIPaused=false;
					if(GameStateClass.getGameState()==GameStateClass.Gamestate.paused)
					{
						GameStateClass.resumeGame();
					}
				}
			}
		}
		// Applies to all later GUI calls in this pass, including the readouts' Paint.
		if(gui_Token!=null)
		{
			float gfY = Screen.height/BP_GUI_Token.native_height;
			float gfX = Screen.width/BP_GUI_Token.native_width;
			GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(gfX,gfY,1)); 
		}
		// GUIan lets other scripts hide the HUD; nothing is drawn while the pilot is outside the
		// plane or in the hangar.
		if(!pilotScript.istImFlieger() || !GUIan)
		{
			return;
		}

		if(pilotScript.istImHangar())
		{
			return;
		}
		// Background panel behind the four readouts.
		GUI.DrawTexture(new Rect(10,10,414,148),gui_Token.FlugEl);

		int anzeigeWert = (int)speed;
		anzeige[0].m_Wert = anzeigeWert.ToString();
		// Each readout's unit text comes from a pair of IDs, the first for metric and the second
		// for imperial.
		if(Optionen.MetrichesSystem==1)
		{anzeige[0].m_Einheit = BP_Sprache.Text(248);}
		else
		{anzeige[0].m_Einheit = BP_Sprache.Text(249);}
		anzeige[0].Paint();
		anzeigeWert = (int)altitude;
		anzeige[1].m_Wert = anzeigeWert.ToString();
		if(Optionen.MetrichesSystem==1)
		{anzeige[1].m_Einheit = BP_Sprache.Text(250);}
		else
		{anzeige[1].m_Einheit = BP_Sprache.Text(251);}
		anzeige[1].Paint ();
		anzeigeWert = (int)rateofclimb;
		anzeige[2].m_Wert = anzeigeWert.ToString();
		if(Optionen.MetrichesSystem==1)
		{anzeige[2].m_Einheit = BP_Sprache.Text(252);}
		else
		{anzeige[2].m_Einheit = BP_Sprache.Text(253) ;}
		anzeige[2].Paint ();
		anzeigeWert = (int)rpm;
		int maxAnzeigeWert=(int)maxrpm;
		// Shown as current over maximum, e.g. 2400/2700.
		anzeige[3].m_Wert = anzeigeWert.ToString()+"/"+maxAnzeigeWert.ToString();
		anzeige[3].m_Einheit = BP_Sprache.Text(254);
		anzeige[3].Paint();
	}
	private void PaintLadeAnzeige()
	{
		// Example: plane 1 shows loading screen 5 and plane 3 shows screen 3; menueScript must
		// have been found in Start.
		int ladeschirmNr=0;
		// Maps the plane index to a loading screen; any other index uses screen 0.
		switch(planeChanger.getCurrentPlane())
		{
		case 0:
				ladeschirmNr=1;
				break;
		case 1:
				ladeschirmNr=5;
				break;
		case 2:
				ladeschirmNr=0;
				break;
		case 3:
				ladeschirmNr=3;
				break;
		}

		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),menueScript.Ladeschirme[ladeschirmNr]);
	}
}
