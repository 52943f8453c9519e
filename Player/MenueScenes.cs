// The menu scenes: Menue, MenueIm and Credits.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The main menu: "Main_Menue" with the menu and its yes/no dialog, kept across scenes.</summary>
	static void Menue()
	{
		GameObject go = new GameObject("Main_Menue");
		MenueScript menue = go.AddComponent<MenueScript>();
		// FlugGUI shows Ladeschirme[5] as one plane's loading screen
		menue.Ladeschirme = new Texture2D[6];
		Blanks(menue);
		go.AddComponent<BP_Popup>();
	}

	/// <summary>The menu scene loaded when a game is left: "Main_Menue" and "GUIToken" are kept across scenes, so it holds nothing the scripts look up.</summary>
	static void MenueIm()
	{
	}

	/// <summary>The credits: a root that leaving destroys, holding the drum's camera, the two entry prefabs and RollCredits.</summary>
	static void Credits()
	{
		GameObject wurzel = new GameObject("Credits");
		GameObject kamera = new GameObject("CreditKamera");
		kamera.transform.parent = wurzel.transform;
		RollCredits roll = new GameObject("RollCredits").AddComponent<RollCredits>();
		roll.transform.parent = wurzel.transform;
		roll.renderCamera = kamera.AddComponent<Camera>();
		roll.CreditTitle = Vorlage("CreditTitle", wurzel);
		roll.CreditItem = Vorlage("CreditItem", wurzel);
		roll.drawRect = new Rect(480, 120, 960, 720);
	}

	/// <summary>A prefab as the credits instantiate it: an unused object with a text mesh and a renderer.</summary>
	static GameObject Vorlage(string name, GameObject wurzel)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<TextMesh>();
		go.AddComponent<MeshRenderer>();
		go.transform.parent = wurzel.transform;
		return go;
	}
}
