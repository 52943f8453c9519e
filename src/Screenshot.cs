/*
 * Saves a numbered PNG of the game view into a save folder when F9 is pressed, and can also
 * capture timed frames into a video folder. Init_Screenshot sets the static flag only while
 * Make_Screenshot runs.
 */
using System;
using UnityEngine;

[Serializable]
public class Screenshot : MonoBehaviour
{
    public Screenshot() {
        this.screen_nr = 1;
        this.video_frame = 1;
    }

    public virtual void Start()
    {
        System.IO.Directory.CreateDirectory("save");
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("f9")) Init_Screenshot();
    }

    public virtual void Init_Screenshot()
    {
        Screenshot.make_screenshot = true;
        Make_Screenshot();
        Screenshot.make_screenshot = false;
    }

    public virtual void Make_Screenshot()
    {
        int nr = 1;
        bool found = false;
        string dest = null;
        while (!found) {
            // Numbers are padded to four digits, so nr 7 gives screen0007.png.
            dest = Application.dataPath + "/../save/screen" + nr.ToString("d4") + ".png";
            Debug.Log("datei: " + dest);
            // A name that opens counts as taken; any exception when opening ends the search and
            // that name is used.
            try {
                System.IO.StreamReader streamReader = new System.IO.StreamReader(dest);
                streamReader.Close();
                nr++;
            }
            catch (Exception) {
                found = true;
            }
        }

        Debug.Log("Make Screenshot() " + dest);
        Application.CaptureScreenshot(dest);
    }

    public virtual void video_recording()
    {
        if (Time.time > this.video_timer)
        {
            // The counter rises before naming, so the first frame written is video0002.png.
            this.video_frame++;
            var text = "video/video" + this.video_frame.ToString("d4") + ".png";
            Application.CaptureScreenshot(text);
            // The 0.0667 second gap allows about 15 frames per second.
            this.video_timer = Time.time + 0.0667f;
            Debug.Log("video_rec " + text);
        }
    }

    [NonSerialized]
    public static bool make_screenshot;
    int screen_nr;
    bool video_rec;
    int video_frame;
    float video_timer;
    int screenshot_timer;
}
