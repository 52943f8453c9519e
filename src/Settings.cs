/*
 * At scene start, optionally rebinds tail fins and steerable nosewheels to yaw in the air and roll
 * on the ground. It then applies Content/Config.txt to debug logging, the weather system and the
 * GUI and screenshot mode. Any exception while reading or converting the file goes to the catch
 * block, which turns debug mode, terrain and the GUI on.
 */
using UnityEngine;
using System.IO;

public class Settings : MonoBehaviour {

	public static bool DebugMode = false;
	public static bool groundControlChange = true;

	public SteuerScript steuerScript;
	public FlugGUI flugGUI;

	// Airplane Settings
	public ControlSurface[] tailFins;
	public SteerableNosewheel[] steerableNosewheels;

	// Use this for initialization
	void Start () {

		// Airplane Settings

		if (groundControlChange) {
			foreach (ControlSurface surface in tailFins) {
				surface.groundControlChange = true;
				surface.airAxis = "Yaw";
				surface.groundAxis = "Roll";
			}
			
			foreach (SteerableNosewheel nosewheel in steerableNosewheels) {
				nosewheel.groundControlChange = true;
				nosewheel.airAxis = "Yaw";
				nosewheel.groundAxis = "Roll";
			}
		}


		// das restliche Programm
		StreamReader sReader = null;
		try {
			string[] strTeile = new string[5];
			int i = 0;
			string[] Parameter = new string[5];
			string[] Werte = new string[5];
			string strPfad = "Content/Config.txt";
		
			sReader = new StreamReader(strPfad);
			string textzeile = sReader.ReadLine();
			while ( textzeile != null)		{
				textzeile = textzeile.Replace("/n","\n");
				textzeile.Trim();
				strTeile = textzeile.Split(";"[0]);
				// Each line is read as name;value and only the value is used, by line position:
				// debug first, weather system second, GUI mode third. A sixth line or a line
				// without ';' throws and lands in the catch.
				Parameter[i] = strTeile[0];
				Werte[i] = strTeile[1];
				i++;
				textzeile = sReader.ReadLine();
			}
			int wert = System.Convert.ToInt32(Werte[0]);
			if (wert == 0){
				Deb.DebugMode = false;
				DebugMode = false;
			}
			else{
				Deb.DebugMode = true;
				DebugMode = true;
			}
			wert = System.Convert.ToInt32(Werte[1]);
			// A negative value keeps the weather system SteuerScript already has.
			if (wert >= 0){
				steuerScript.Wetter_System = wert;
			}
			
			steuerScript.Terrainan = true;

			wert = System.Convert.ToInt32(Werte[2]);
			if (wert == 0){
				flugGUI.GUIan = true;
				TerrainCulling.Screenshotmode = 0;
			}
			else{
				flugGUI.GUIan = false;
				ZielPfeilClass.Pfeilean = false;
				LaufZielPfeilClass.Pfeilean = false;
				// Any value other than 0 hides the GUI and arrows; 1 selects screenshot mode 1 and
				// every other value mode 2.
				if (wert == 1){
					TerrainCulling.Screenshotmode = 1;
				}
				else{
					TerrainCulling.Screenshotmode = 2;
				}
			}
			sReader.Close();
		}
		catch{
			if (sReader != null) sReader.Close();
			DebugMode = true;
			Deb.Schreiben("FEHLER IN CONFIG-DATEI");
			steuerScript.Terrainan = true;
			flugGUI.GUIan = true;
		}

    }


}
