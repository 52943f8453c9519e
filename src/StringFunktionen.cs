/*
 * Two string helpers: ersetzen replaces every occurrence of one character with another, and
 * umlautErsetzen turns the markers ZaeZ, ZoeZ and ZueZ into ä, ö and ü.
 */
using UnityEngine;

public static class StringFunktionen 
{
	
	public static string ersetzen (char altesZeichen, char neuesZeichen, string uebergabeString )
	{
		uebergabeString = uebergabeString.Replace(string.Empty + altesZeichen, string.Empty + neuesZeichen );
		return uebergabeString ;
	}

	public static string umlautErsetzen(string uebergabeString)
	{
		uebergabeString = uebergabeString.Replace("ZaeZ", "ä");
		uebergabeString = uebergabeString.Replace("ZoeZ", "ö");
		uebergabeString = uebergabeString.Replace("ZueZ", "ü");
		return uebergabeString;

	}
}
