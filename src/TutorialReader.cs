/*
 * Loads tutorial texts from a Resources text asset chosen by BP_Sprache.Sprach_ID and serves them
 * by index, one entry per line. initReader must run before TutorialData returns loaded text.
 */
using UnityEngine;

public class TutorialReader : MonoBehaviour {

    string[] tutorialDaten = new string[60];
    int tutorialAnzahl;
    bool ready;

    public void initReader()
    {
        ready = false;
        readTutorialData();
    }

    public bool isReady()
    {
        return ready;
    }

    /// <summary>
    /// There is no bounds check, so an index past the last line throws, and before loading the
    /// array holds 60 null entries.
    /// </summary>
    public string TutorialData(int welche)
    {

        return tutorialDaten[welche];

    }

    void readTutorialData()
    {
        tutorialAnzahl = 37;
        try
        {
            TextAsset TutorialText = null;
            switch (BP_Sprache.Sprach_ID)
            {
                case 0:
                    TutorialText = (TextAsset)Resources.Load("Tutorial/Tutorials");
                    break;
                case 1:
                    TutorialText = (TextAsset)Resources.Load("Tutorial/Tutorials_en");
                    break;

            }

            tutorialDaten = TutorialText.text.Split('\n');

            for (int i = 0; i < tutorialDaten.Length; i++)
            {
                // A literal /n inside a line becomes a real line break, so one entry can span
                // several lines without splitting the file.
                tutorialDaten[i] = tutorialDaten[i].Replace("/n", "\n");
            }
            ready = true;
        }
        catch
        {
            Debug.Log("*+*+*+*+*+*+*+*+*+*+Fehler in Tutorial-Datei*+*+*+*+*+*+*+*+*+*");
            Debug.Break();
        }
        // ready ends true on both the success path and the error path, so isReady reports that
        // loading finished, not that it worked.
        ready = true;
    }
}
