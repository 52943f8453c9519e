// The scenes: the objects that the scripts look up by name or tag, with the components and
// inspector references that they read, and nothing visual (textures are blank placeholders named
// after their field).
using System.IO;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case Runner.FirstScene: VorStartSzene(); break;
			case "Start_Screen": StartScreen(); break;
			case "Menue": Menue(); break;
			case "MenueIm": MenueIm(); break;
			case "Credits": Credits(); break;
			case "Flug": Flug(); break;
			case "AuslaufTerrain": AuslaufTerrain(); break;
			case "NuajLevel": NuajLevel(); break;
			case "uniStormLevel": UniStormLevel(); break;
			case "terrain2": Terrain2(); break;
			default: EngineLoop.Out.WriteLine("Scene not built here: " + name); break;
		}
	}

	/// <summary>The first scene: VorStart, and "SteamObject" with the stats, which its SteamInterface keeps across all scenes.</summary>
	static void VorStartSzene()
	{
		new GameObject("VorStart").AddComponent<VorStart>();
		GameObject steam = new GameObject("SteamObject");
		steam.AddComponent<SteamInterface>();
		steam.AddComponent<Stats>();
	}

	/// <summary>The setup screen: the GUI token with options and language, and the setup script.</summary>
	static void StartScreen()
	{
		GuiToken();
		new GameObject("StartSetup").AddComponent<StartSetupScript>();
	}

	/// <summary>"GUIToken" (so named and tagged): the GUI's textures, the options and the language texts, linked to the options.</summary>
	static void GuiToken()
	{
		GameObject go = new GameObject("GUIToken");
		go.tag = "GUIToken";
		BP_GUI_Token token = go.AddComponent<BP_GUI_Token>();
		token.ButtonBG = new Texture2D[4];
		token.ButtonBG_h = new Texture2D[4];
		token.ButtonBG_sel_BG = new Texture2D[4];
		token.ButtonBG_sel_BG_h = new Texture2D[4];
		Blanks(token);
		BP_Optionen optionen = go.AddComponent<BP_Optionen>();
		BP_Sprache sprache = go.AddComponent<BP_Sprache>();
		sprache.Sp_Deutsch = Text("Sprache/Deutsch.txt");
		sprache.Sp_Englisch = Text("Sprache/Englisch.txt");
		sprache.pr_Optionen = optionen;
	}

	/// <summary>A file of Resources as the inspector's TextAsset.</summary>
	internal static TextAsset Text(string path) { return TextAsset.FromFile(Path.Combine(Resources.Root, path)); }

	/// <summary>Fills each empty texture and font field, and each empty slot of a texture array, with a blank named after it.</summary>
	internal static void Blanks(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Texture2D) && f.GetValue(c) == null) f.SetValue(c, Texture2D.Blank(f.Name));
			else if (f.FieldType == typeof(Font) && f.GetValue(c) == null) f.SetValue(c, new Font { name = f.Name });
			else if (f.FieldType == typeof(Texture2D[]) && f.GetValue(c) is Texture2D[] a)
				for (int i = 0; i < a.Length; i++) if (a[i] == null) a[i] = Texture2D.Blank(f.Name + i);
		}
	}
}
