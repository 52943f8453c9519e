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
		string	s = string.Empty;
		// Same key "0" and default -1 as BP_Optionen.Config_Read.
		int		i = PlayerPrefs.GetInt("0",-1);
		switch(i)
		{
		// Any system language other than German falls back to English.
		case -1:s="Englisch";
			if(Application.systemLanguage==SystemLanguage.German)
			{
				s="Deutsch";
			}
			if(s=="Deutsch")
			{
				Sprach_ID=0;
    		   }
			else
	 		    {
				s="English";
				Sprach_ID=1;
			}
			
			// Writes the detected choice into the options object; it is stored only once
			// Config_Write runs.
			pr_Optionen.Sprache=Sprach_ID;
			break;
		case 0:s="Deutsch";
			Sprach_ID=0;
			break;
		case 1:s="English";
			Sprach_ID=1;
			break;
		}

		Sprache_Laden(s);
	}

	public void Sprache_Laden(string Sprache)
	{
		int		ct=0;

		TextAsset	tt;

		if(Sprache=="Deutsch")
		{
			tt=Sp_Deutsch;
		}
		else
		{
			tt=Sp_Englisch;
		}

		// Each line must be "key;text" and the file must contain a line exactly "END"; a missing
		// END or a line without ';' throws. A trailing '\r' from CRLF files would make "END" fail
		// to match.
		string[] content = tt.text.Split (new char[] {'\n'});

		for(ct=0;content[ct]!="END";ct++)
		{
			// A literal "/n" in the file marks a line break.
			content[ct] = content[ct].Replace("/n", "\n");
			string[] line = content[ct].Split (new char[] {';'});
			// The line's position, not its key field, is its ID; up to 590 lines fit.
			Sprache_Text[ct]=line[1];
			Sprache_TextD[ct]=line[1];
		}
	}

	/// <summary>
	/// Static so any script can read text without a reference; valid only after Sprache_Laden has
	/// run.
	/// </summary>
	public static string Text(int ID)
	{
		return Sprache_Text[ID];
	}
	
	public void Sprache_Aendern(int ID)
	{
		string s =" ";
		Sprach_ID=ID;
		switch(Sprach_ID)
		{
		case 0:s="Deutsch";
			break;
		case 1:s="English";
			break;
		}
		pr_Optionen.Sprache=Sprach_ID;
		Sprache_Laden(s);
	}
}
