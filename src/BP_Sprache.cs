/*
 * Loads the UI strings for German or English from a text asset and serves them by numeric ID
 * through the static Text method. StartSprache reads the language saved under PlayerPrefs key "0",
 * the same key BP_Optionen uses. If none is saved, it picks German on a German system and English
 * otherwise, and writes that choice into pr_Optionen.Sprache. Sprache_Aendern switches the
 * language later and reloads the strings.
 */
using UnityEngine;

public class BP_Sprache : MonoBehaviour
{
	public static		int					Sprach_ID=0;
	static		string[]			Sprache_Text = new string[590];
	public		string[]			Sprache_TextD= new string[590];
	public		TextAsset			Sp_Deutsch;
	public		TextAsset			Sp_Englisch;
	public		BP_Optionen			pr_Optionen;

	public void StartSprache()
	{
		string	sprache = string.Empty;
		int		gespeicherteSprache = PlayerPrefs.GetInt("0",-1);
		switch(gespeicherteSprache)
		{
		case -1:sprache="Englisch";
			if(Application.systemLanguage==SystemLanguage.German)
			{
				sprache="Deutsch";
			}
			if(sprache=="Deutsch")
			{
				Sprach_ID=0;
    		   }
			else
	 		    {
				sprache="English";
				Sprach_ID=1;
			}
			
			pr_Optionen.Sprache=Sprach_ID;
			break;
		case 0:sprache="Deutsch";
			Sprach_ID=0;
			break;
		case 1:sprache="English";
			Sprach_ID=1;
			break;
		}

		Sprache_Laden(sprache);
	}

	public void Sprache_Laden(string Sprache)
	{
		TextAsset	datei;

		if(Sprache=="Deutsch")
		{
			datei=Sp_Deutsch;
		}
		else
		{
			datei=Sp_Englisch;
		}

		string[] content = datei.text.Split (new char[] {'\n'});

		// Parsing stops at the first line that is exactly "END"; each line's text after the first
		// ';' is stored at the index equal to its line number. The field before the ';' is
		// ignored.
		for(int zeile=0;content[zeile]!="END";zeile++)
		{
			// A literal "/n" in the file becomes a real line break in the string.
			content[zeile] = content[zeile].Replace("/n", "\n");
			string[] line = content[zeile].Split (new char[] {';'});
			Sprache_Text[zeile]=line[1];
			Sprache_TextD[zeile]=line[1];
		}
	}

	public static string Text(int ID)
	{
		return Sprache_Text[ID];
	}
	
	public void Sprache_Aendern(int ID)
	{
		// Any ID other than 0 or 1 keeps " ", which Sprache_Laden treats as English because only
		// "Deutsch" selects the German asset.
		string sprache =" ";
		Sprach_ID=ID;
		switch(Sprach_ID)
		{
		case 0:sprache="Deutsch";
			break;
		case 1:sprache="English";
			break;
		}
		pr_Optionen.Sprache=Sprach_ID;
		Sprache_Laden(sprache);
	}
}
