/*
 * Static int-array helpers for fixed-size arrays in which one chosen value marks an empty slot.
 * arrayBereinigen blanks entries found in a second array, zaehleVorkommen counts a value,
 * aufraeumen with wegschieben moves empty markers to the end, and durchwuerfeln shuffles. Each
 * helper that returns an array changes the array passed in and returns that same array, so the
 * caller's array holds the result.
 */
using UnityEngine;

public class ArrayHelper : MonoBehaviour
{
    /// <summary>
    /// Each of the first dimensionGrund entries that equals any of the first dimensionPruef values
    /// of pruefArray becomes leerZahl; for example [4, 7, 9] checked against [7] with leerZahl 0
    /// gives [4, 0, 9].
    /// </summary>
    public static int[] arrayBereinigen(int[] grundArray, int[] pruefArray, int dimensionGrund, int dimensionPruef, int leerZahl)
    {
        int[] arrayGrund = new int[dimensionGrund];
        arrayGrund = grundArray;
	
        for (int i = 0; i < dimensionGrund; i++)
        {
            for (int j = 0; j < dimensionPruef; j++)
            {
                if (arrayGrund[i] == pruefArray[j])
                {
                    arrayGrund[i] = leerZahl;
                }
            }
        }

        return arrayGrund;
    }

    public static int zaehleVorkommen(int[] pruefArray, int dimension, int pruefZahl)
    {
        int anzahlVorkommen = 0;

        for (int i = 0; i < dimension; i++)
        {
            if (pruefArray[i] == pruefZahl)
            {
                anzahlVorkommen += 1;
            }
        }

        return anzahlVorkommen;
    }

    public static int[] aufraeumen(int[] pruefArray, int dimension, int pruefZahl)
    {
        int[] arrayAuf = new int[dimension];
        arrayAuf = pruefArray;

        for (int i = 0; i < dimension; i++)
        {
            if (arrayAuf[i] == pruefZahl)
            {
                // With 0 as marker, [0, 3, 0, 4] becomes [4, 3, 0, 0]: each gap is filled by the
                // last filled value, so the order of values is not kept.
                arrayAuf = wegschieben(pruefArray, dimension, i, pruefZahl);
            }
        }
        return arrayAuf;
    }

    /// <summary>
    /// Scans from the end down to index 1 for the last value that is not pruefZahl and swaps it
    /// into stelle. If that value lies before stelle, or stelle is the last index, the array is
    /// left as it is.
    /// </summary>
    public static int[] wegschieben(int[] pruefArray, int dimension, int stelle, int pruefZahl)
    {
        int[] arrayNeu = new int[dimension];
        arrayNeu = pruefArray;
        int zwischenSpeicher = 0;
        if (stelle != dimension - 1)
        {
            for (int i = dimension - 1; i > 0; i--)
            {
                if (pruefArray[i] != pruefZahl)
                {
                    if (i < stelle)
                    {
                        return arrayNeu;
                    }
                    else
                    {
                        zwischenSpeicher = arrayNeu[i];
                        arrayNeu[i] = pruefZahl;
                        arrayNeu[stelle] = zwischenSpeicher;
                        return arrayNeu;
                    }
                }
            }
        }
        return arrayNeu;

    }

    /// <summary>
    /// This is a Fisher–Yates shuffle: Random.Range with int bounds excludes the upper bound, so
    /// slot i swaps with a slot from i to dimension - 1.
    /// </summary>
    public static int[] durchwuerfeln(int[] pruefArray, int dimension)
    {
        int[] arrayNeu = new int[dimension];
        arrayNeu = pruefArray;
        int zwischenSpeicher = 0;
        int zwischenZiel = 0;

        for (int i = 0; i < dimension; i++)
        {
            zwischenSpeicher = arrayNeu[i];
            zwischenZiel = Random.Range(i, dimension);
            arrayNeu[i] = arrayNeu[zwischenZiel];
            arrayNeu[zwischenZiel] = zwischenSpeicher;
        }

        return arrayNeu;
    }
}
