/*
 * Splits separator-delimited text and hands results back through static fields, not return values.
 * A caller must read abschnitt, restString, abschnittInt or abschnittVector right after the call,
 * before the next call overwrites them.
 */
using UnityEngine;

public static class ZerlegerClass {

	public static string restString;
	public static string abschnitt;
	public static Vector3 abschnittVector;
	public static int abschnittInt;
	
	
	public static void inVectorZerlegen(char trennzeichen, string uebergabeString)
	{
		Vector3 vektorAbschnitt = Vector3.zero;
		int stelle;

		string reststring2 = uebergabeString;
		reststring2 =reststring2.Replace ("\"", string.Empty );
		stelle = reststring2.IndexOf (trennzeichen);
		string abschnitt1;
		float abschnittFlo;
		abschnitt1 = reststring2.Substring (0, stelle);
		abschnittFlo = (float)System.Convert.ToDouble (abschnitt1);
		reststring2 = reststring2.Remove (0, stelle + 1);
		
		vektorAbschnitt.x=abschnittFlo;
		stelle = reststring2.IndexOf (trennzeichen);
		abschnitt1 = reststring2.Substring (0, stelle);
		abschnittFlo = (float)System.Convert.ToDouble (abschnitt1);
		reststring2 = reststring2.Remove (0, stelle + 1);
		vektorAbschnitt.y=abschnittFlo;
		
		abschnittFlo = (float)System.Convert.ToDouble( reststring2);
		vektorAbschnitt.z= abschnittFlo;
		abschnittVector = vektorAbschnitt;
	}
	
	
	public static void stringZerlegen (char trennzeichen, string uebergabeString)
	{
		int stelle = uebergabeString.IndexOf (trennzeichen);
		abschnitt = uebergabeString.Substring (0, stelle);
		restString = uebergabeString.Remove (0, stelle + 1);
	}
	
	public static void stringinIntZerlegen (char trennzeichen, string uebergabeString)
	{
		int stelle = uebergabeString.IndexOf (trennzeichen);
		// For the text "0", IndexOf returns -1, so Remove(0, 0) leaves restString as "0" and every
		// following read also yields 0.
		if(uebergabeString == "0")
		{
			abschnittInt = 0; 	
			
		} else{
		abschnittInt = System.Convert.ToInt32 (uebergabeString.Substring (0, stelle)); }
		restString = uebergabeString.Remove (0, stelle + 1);
	}
	
	/// <summary>
	/// Reads anzahl separated ints. Each value needs a separator after it, as the achievement file
	/// writes them; only a last value of "0" may go without.
	/// </summary>
	public static int[] stringInArrayZerlegen( char trennzeichen, string uebergabeString, int anzahl)
	{
		int[] ausgabeArray = new int[anzahl];
		string zwischenString = uebergabeString;
		// With ';' as separator and anzahl 4, "3;5;0" gives 3, 5, 0 and 0.
		for (int i =0; i < anzahl; i++)
		{
			stringinIntZerlegen (trennzeichen, zwischenString);
			ausgabeArray[i] = abschnittInt;
			zwischenString = restString;
		}
		return ausgabeArray;
	}
	
}
