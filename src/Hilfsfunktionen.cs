/*
 * Static helpers for GUI text and input: colour scaling, quality presets, mouse-over tests for
 * rects, digit grouping with dots, a digit encoding of strings and ints with its inverse, and
 * clock and duration text. The helpers share no state; MausRect depends on BP_GUI_Token's native
 * size and on the current mouse position.
 */
using UnityEngine;

public static class Hilfsfunktionen
{
    /// <summary>
    /// Maps a 0–255 channel to Unity's 0–1 range, so 128 gives about 0.502; values outside the
    /// range are not clamped.
    /// </summary>
    public static float RGBzuFarbe(float RGBWert)
    {
        float farbe = RGBWert / 255;
        return farbe;
    }

    /// <summary>
    /// The values 0 to 4 choose Fast through Fantastic; any other number leaves the quality level
    /// as it is.
    /// </summary>
    public static void Setze_Quality(int akt_quali)
    {
        switch (akt_quali)
        {
            case 0:
                QualitySettings.currentLevel = QualityLevel.Fast;
                break;

            case 1:
                QualitySettings.currentLevel = QualityLevel.Simple;
                break;

            case 2:
                QualitySettings.currentLevel = QualityLevel.Good;
                break;

            case 3:
                QualitySettings.currentLevel = QualityLevel.Beautiful;
                break;

            case 4:
                QualitySettings.currentLevel = QualityLevel.Fantastic;
                break;
        }
    }

    /// <summary>
    /// r is given in the native GUI layout and scaled by the ratio of screen size to native size,
    /// so on a screen twice the native width an x of 100 becomes 200.
    /// </summary>
    public static bool MausRect(Rect r)
    {
        Rect dieser = new Rect();

        float yfaktor = Screen.height / BP_GUI_Token.native_height;
        float xfaktor = Screen.width / BP_GUI_Token.native_width;

        float x = Input.mousePosition.x;
        // Input.mousePosition counts y up from the bottom, while GUI rects count from the top, so
        // y is flipped.
        float y = Mathf.Abs(Input.mousePosition.y - Screen.height);

        dieser.x = r.x * (xfaktor);
        dieser.y = r.y * (yfaktor);
        dieser.width = r.width * (xfaktor);
        dieser.height = r.height * (yfaktor);

        // Edges are exclusive: a mouse exactly on a border counts as outside.
        if (x > dieser.x && x < dieser.x + dieser.width && y > dieser.y && y < dieser.y + dieser.height)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// The same test as MausRect, with r taken in screen pixels and not scaled.
    /// </summary>
    public static bool MausRectohne(Rect r)
    {
        Rect dieser = new Rect();

        float x = Input.mousePosition.x;
        float y = Mathf.Abs(Input.mousePosition.y - Screen.height);

        dieser.x = r.x;
        dieser.y = r.y;
        dieser.width = r.width;
        dieser.height = r.height;
        if (x > dieser.x && x < dieser.x + dieser.width && y > dieser.y && y < dieser.y + dieser.height)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public static string FormatGTZ(int Text, int zusatzzeichen = 0, bool Kommazahl = false)
    {
        string zzString = Text.ToString();
        string nText = FormatGTZ(zzString, zusatzzeichen, Kommazahl);
        return nText;
        
    }

	
	/// <summary>
	/// Inserts a dot before every group of three digits counted from the right, and the last
	/// zusatzzeichen characters count as extra digits of the last group. For example, "1234567"
	/// gives "1.234.567", "-12345" gives "-12.345", and "123456ab" with zusatzzeichen 2 gives
	/// "123.456ab". Lengths outside the handled range come back unchanged, and Text must not be
	/// empty.
	/// </summary>
	public static string FormatGTZ(string Text, int zusatzzeichen = 0, bool Kommazahl = false)
	{
		string res;

		if (!Kommazahl) {
			if (Text.Substring (0, 1) != "-") {
				if (Text.Length == 4 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 5 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 6 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 7 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Text.Substring (1, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 8 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Text.Substring (2, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 9 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Text.Substring (3, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 10 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 11 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Text.Substring (2, 3) + "." + Text.Substring (5, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 12 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Text.Substring (3, 3) + "." + Text.Substring (6, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else {
					res = Text;
				}
			} else {

				// A leading minus adds one to every length; the sign is written back in front.
				if (Text.Length == 5 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 6 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 7 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 8 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Text.Substring (2, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 9 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Text.Substring (3, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 10 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 11 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Text.Substring (2, 3) + "." + Text.Substring (5, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 12 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Text.Substring (3, 3) + "." + Text.Substring (6, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else if (Text.Length == 13 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Text.Substring (7, 3) + "." + Right (Text, 3 + zusatzzeichen);
				} else {
					res = Text;
				}

			}
		} else {
			// Kommazahl expects a decimal point followed by two decimals; they become a comma and
			// stay with the last group, so "1234.56" gives "1.234,56".
			Text = Text.Replace (".", ",");
			if (Text.Substring (0, 1) != "-") {
				if (Text.Length == 7 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 8 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 9 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 10 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Text.Substring (1, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 11 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Text.Substring (2, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 12 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Text.Substring (3, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 13 + zusatzzeichen) {
					res = Text.Substring (0, 1) + "." + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 14 + zusatzzeichen) {
					res = Text.Substring (0, 2) + "." + Text.Substring (2, 3) + "." + Text.Substring (5, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 15 + zusatzzeichen) {
					res = Text.Substring (0, 3) + "." + Text.Substring (3, 3) + "." + Text.Substring (6, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else {
					res = Text;
				}
			} else {

				if (Text.Length == 8 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 9 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 10 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 11 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Text.Substring (2, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 12 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Text.Substring (3, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 13 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 14 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 1) + "." + Text.Substring (2, 3) + "." + Text.Substring (5, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 15 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 2) + "." + Text.Substring (3, 3) + "." + Text.Substring (6, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else if (Text.Length == 16 + zusatzzeichen) {
					res = "-" + Text.Substring (1, 3) + "." + Text.Substring (4, 3) + "." + Text.Substring (7, 3) + "." + Right (Text, 3 + zusatzzeichen + 3);
				} else {				
					res = Text;
				}
			}
		}
		return res;
	}
	
	
	/// <summary>
	/// An extension method that returns the last length characters; a length greater than the
	/// string's length makes Substring throw.
	/// </summary>
	public static string Right (this string value, int length) 
	{ 
		return value.Substring (value.Length - length); 
	}
	
	
    /// <summary>
    /// Adds 12 to each character code, writes the result as three digits and rotates them so the
    /// last digit comes first. For example, 'A' (65) gives 77, then "077", then "707". Codes up to
    /// 987 give three digits each, and Entschl reverses the process.
    /// </summary>
    public static string Verschl(string was)
    {
        string res = string.Empty;
        string inchar = string.Empty;
        string cchar = string.Empty;
        int i = 0;
        int dint = 0;
        for (i = 0; i < was.Length; i++)
        {
            dint = was[i];
            dint += 12;
            inchar = string.Format("{0:D3}", dint);
            cchar = inchar.Substring(2, 1) + inchar.Substring(0, 1) + inchar.Substring(1, 1);
            res = res + cchar;
        }
        return res;
    }

    /// <summary>
    /// Applies the same encoding to the decimal digits of wasint: 5 becomes '5' (53), then 65, then
    /// "065", then "506". A minus sign is encoded like any other character.
    /// </summary>
    public static string VerschlInt(int wasint)
    {
        string res = string.Empty;
        string inchar = string.Empty;
        string cchar = string.Empty;
        int i = 0;
        int dint = 0;
        string was = wasint.ToString();
        for (i = 0; i < was.Length; i++)
        {
            dint = was[i];
            dint += 12;
            inchar = string.Format("{0:D3}", dint);
            cchar = inchar.Substring(2, 1) + inchar.Substring(0, 1) + inchar.Substring(1, 1);
            res = res + cchar;
        }
        return res;
    }

    /// <summary>
    /// Reads three digits per character, moves the first one back to the end and subtracts 12, so
    /// "707" gives "077", then 77, then 'A'. Input that is not all digits makes int.Parse throw.
    /// </summary>
    public static string Entschl(string was)
    {
        string res = string.Empty;
        string cber = string.Empty;
        string cchar = string.Empty;
        int i = 0;
        int cint = 0;
        // Because this is integer division, up to two trailing characters beyond the last full
        // group of three are ignored.
        int f = (int)Mathf.Round(was.Length / 3);
        int serg = 0;
        for (i = 0; i < f; i++)
        {
            cint = was[i];
            cber = was.Substring(i * 3 + 1, 1) + was.Substring(i * 3 + 2, 1) + was.Substring(i * 3, 1);
            serg = int.Parse(cber);
            serg -= 12;
            cchar += System.Convert.ToChar(serg);
        }
        return cchar;
    }

    /// <summary>
    /// Decodes like Entschl and parses the result as an int, so the encoded text must come from a
    /// valid integer; empty input makes int.Parse throw.
    /// </summary>
    public static int EntschlInt(string was)
    {
        string res = string.Empty;
        string cber = string.Empty;
        string cchar = string.Empty;
        int i = 0;
        int cint = 0;
        int f = (int)Mathf.Round(was.Length / 3);
        int serg = 0;
        for (i = 0; i < f; i++)
        {
            cint = was[i];
            cber = was.Substring(i * 3 + 1, 1) + was.Substring(i * 3 + 2, 1) + was.Substring(i * 3, 1);
            serg = int.Parse(cber);
            serg -= 12;
            cchar += System.Convert.ToChar(serg);
        }
        int sreggi = int.Parse(cchar);
        return sreggi;
    }

    /// <summary>
    /// Hours stay unpadded and minutes get a leading zero, so 7 and 5 give "7:05".
    /// </summary>
    public static string getUhrzeitFormatiert(int stunden, int minuten)
    {
        string uhrzeit = stunden + ":" + fuehrendeNull(minuten);

        return uhrzeit;
    }


    /// <summary>
    /// Any number below 10 gets a leading "0", so 0 gives "00" and 12 stays "12".
    /// </summary>
    public static string fuehrendeNull(int zahl)
    {
        string zss = string.Empty;
        if (zahl > 9)
        {
            zss = string.Empty + zahl;
        }
        else
        {
            zss = "0" + zahl;
        }
        return zss;
    }

    /// <summary>
    /// Writes the queue number to both material and sharedMaterial of the renderer.
    /// </summary>
    public static void Set_RenderQue(Renderer rend, int nummer)
    {
        rend.material.renderQueue = nummer;
        rend.sharedMaterial.renderQueue = nummer;
    }

    /// <summary>
    /// Builds h:mm:ss, m:ss or plain seconds, dropping leading units that are zero. For example,
    /// 3725 gives "1:02:05", 125 gives "2:05", 45 gives "45" and 3600 gives "1:00:00".
    /// </summary>
    public static string getZeitFormatiert(int sekunden)
    {
        int sekundenRest = 0;
        int minuten = 0;
        int stunden = 0;
        string zeit = string.Empty;

        sekundenRest = sekunden;
        if (sekundenRest >= 3600)
        {
            stunden = sekundenRest / 3600;
            sekundenRest = sekundenRest - (3600 * stunden);
            zeit = zeit + stunden + ":";
        }

        // Once hours are shown, minutes are always written and padded to two digits; without hours
        // they stay unpadded.
        if (sekundenRest >= 60 || stunden > 0)
        {
            minuten = sekundenRest / 60;
            sekundenRest = sekundenRest - (60 * minuten);
            if (stunden > 0 && minuten < 10)
            {
                zeit = zeit + "0" + minuten + ":";
            }
            else
            {
                zeit = zeit + minuten + ":";
            }
        }
        // Seconds are padded only when a larger unit comes before them.
        if (stunden > 0 || minuten > 0)
        {
            if (sekundenRest < 10)
            {
                zeit = zeit + "0" + sekundenRest;
            }
            else
            {
                zeit += sekundenRest;
            }
        }
        else
        {
            zeit += sekundenRest;
        }

        return zeit;
    }
}
