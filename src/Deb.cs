/*
 * A static wrapper whose Schreiben passes each text straight to Debug.Log.
 */
using UnityEngine;
using System;

public static class Deb
{

    public static bool DebugMode = false;

    public static void   Schreiben(String Text)
    {

        Debug.Log(Text);
    }
}
