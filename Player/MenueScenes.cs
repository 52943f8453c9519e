// The menu scenes: Menue, MenueIm and Credits.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The main menu: "Main_Menue" with the menu and its yes/no dialog, kept across scenes.</summary>
	static void Menue()
	{
		GameObject go = new GameObject("Main_Menue");
		Blanks(go.AddComponent<MenueScript>());
		go.AddComponent<BP_Popup>();
	}

	/// <summary>The menu scene loaded when a game is left.</summary>
	static void MenueIm()
	{
	}

	/// <summary>The credits.</summary>
	static void Credits()
	{
	}
}
