/*
 * Plays background music as a series of random picks from one of five channels. Four channels are
 * clip lists set in the Inspector, and the fifth is built from .ogg files in a radio folder beside
 * the game data. Start waits until SteuerScript.Startfortschritt reaches 100, then InitRadio
 * creates the AudioSource and restores the saved channel. selectChannel fills musicList and
 * songCnt, which NextSong uses to pick and play a song. Update starts the next song once
 * radioTimer has passed and nothing is playing, and eventRadio draws the player window.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class RadioScript : MonoBehaviour {
	string[] channelNames;
	public AudioClip[] channel_1;
	public AudioClip[] channel_2;
	public AudioClip[] channel_3;
	public AudioClip[] channel_4;
	GameObject radioObject;
	AudioSource radioSource;
	string radioPath;
	/// <summary>
	/// Realtime moment before which Update does not start another song; NextSong pushes it forward
	/// so the next pick cannot start early.
	/// </summary>
	float radioTimer;
	/// <summary>
	/// Song names for the current channel, indexed like the channel's clip array or, for channel 4,
	/// like the folder listing, where non-.ogg entries hold empty strings.
	/// </summary>
	string[] musicList; 
	/// <summary>
	/// Number of playable entries in musicList; for channel 4 it counts only .ogg files, so it can
	/// be smaller than musicList.Length.
	/// </summary>
	int songCnt;
	bool initFertig = false;
	public bool radioAn = true;
	public float radioVolume = 0.5f;
	int radioMode = 1;
	public string radioSong = "*** Song ***";
	Rect rectRadio;
	string RadioName = "BuschRadio";
	string RadioPlay = "Play";
	string RadioStop = "Stop";
	string RadioNext = "Next";
	string RadioClose = "Close";
	Font fntArial16;
	public string lastSong;
	public string beforelastSong;
	public int aktChanel;

	void Start(){
		channelNames = new string[5];
		channelNames[0] = BP_Sprache.Text(21);
		channelNames[1] = BP_Sprache.Text(22);
		channelNames[2] = BP_Sprache.Text(23);
		channelNames[3] = BP_Sprache.Text(24);
		channelNames[4] = BP_Sprache.Text(25);
		fntArial16 = (Font)Resources.Load("fonts/Arial16");

		float BreiteRadio = 350;
		float HoeheRadio = 80;
		float xpos = (Screen.width - BreiteRadio)*0.5f;
		float ypos = 10;
		rectRadio = new Rect(xpos, ypos, BreiteRadio, HoeheRadio);
		Invoke ("RadioStarter", 0.3f);
	}

	void RadioStarter(){
		if(SteuerScript.Startfortschritt == 100){
			InitRadio();
		}
		else{
			Invoke("RadioStarter",0.3f);
		}
	}

	void invokeSong () {
			StartCoroutine (NextSong ());
	}

	void Update () {
		if ((radioSource != null) && (Time.realtimeSinceStartup > radioTimer)) {
			if ((radioMode == 1) && (radioSource.isPlaying == false))
				StartCoroutine (NextSong ());
		}
		
		// F5 toggles radioAn; the else-if keeps one key press from flipping it twice in the same
		// frame.
		if ((radioAn == false) && Input.GetKeyDown ("f5")) {
			radioAn = true;
		} else if ((radioAn == true) && Input.GetKeyDown ("f5")) {
			radioAn = false;
		}
	}



	void InitRadio () {
		if (radioObject != null) {
			Destroy (radioObject);
		}
		
		if (radioSource != null) {
			Destroy (radioSource);
		}
		
		radioObject = new GameObject ("radioObject");
		radioSource = (AudioSource)radioObject.AddComponent ("AudioSource");
		Directory.CreateDirectory ("radio");

		aktChanel = PlayerPrefs.GetInt ("Sender", 0);
		// With amStart true only the song list is filled; Update starts the first song on a later
		// frame, because radioTimer is still behind and nothing is playing.
		selectChannel (aktChanel, true);
	}

	public string RadioText(){
		return channelNames[aktChanel];
	}

	/// <summary>
	/// Switches to channel chan, saves it under the "Sender" key and rebuilds musicList and
	/// songCnt; unless amStart is true it also starts a random song. A chan outside 0 to 4 leaves
	/// musicList as it was with songCnt 0, so NextSong then shows the no-song text.
	/// </summary>
	public void selectChannel (int chan, bool amStart = false) {
		aktChanel = chan;
		songCnt = 0;
		PlayerPrefs.SetInt ("Sender", aktChanel);

		
		switch (aktChanel) {
		case 0:
			musicList = new string[channel_1.Length];
			
			for (int i = 0; i < channel_1.Length; i++) {
				musicList[i] = channel_1[i].name;
				}
			songCnt = channel_1.Length;
			break;
			
		case 1:
			musicList = new string[channel_2.Length];
			for (int i = 0; i < channel_2.Length; i++) {
				musicList[i] = channel_2[i].name;
			}
			songCnt = channel_2.Length;
			break;

		case 2:
			musicList = new string[channel_3.Length];
			for (int i = 0; i < channel_3.Length; i++) {
				musicList[i] = channel_3[i].name;
			}
			songCnt = channel_3.Length;
			break;
			
		case 3:
			musicList = new string[channel_4.Length];
			for (int i = 0; i < channel_4.Length; i++) {
				musicList[i] = channel_4[i].name;
			}
			songCnt = channel_4.Length;
			break;	

		case 4:
			radioPath = Application.dataPath + "/../radio/";
			
			DirectoryInfo dir = new DirectoryInfo (radioPath);
			FileInfo[] info = dir.GetFiles();
			
			musicList = new string[info.Length];
			
			// Keeps musicList aligned with the file listing: for a.ogg, readme.txt, b.ogg it
			// becomes "a.ogg", "", "b.ogg" with songCnt 2, and NextSong skips the empty slot.
			for (int i = 0; i < info.Length; i++) {
				if (Path.GetExtension (info [i].ToString ()) == ".ogg") {
					musicList [i] = Path.GetFileName (info [i].ToString ());
					songCnt++;
				} else {
					musicList [i] = string.Empty;
				}
			}
			lastSong = string.Empty;
			break;

		default:
			break;
		}
			if (amStart == false){
			StartCoroutine (NextSong ());
			}


	}
	
	/// <summary>
	/// Picks a random song that is neither of the last two played, skipping the empty slots of
	/// non-.ogg files.
	/// </summary>
	IEnumerator NextSong () {
		if (songCnt == 0) {
			radioSong = BP_Sprache.Text(20);
			yield break;
		}
		int zufall = 0;
		// Pushed one second ahead first, so Update does not start a second NextSong while this one
		// is still waiting on the file load below.
		radioTimer = Time.realtimeSinceStartup + 1;
		bool found = false;
		while (found == false) {
			if (songCnt == 1) {
				while (musicList[zufall] == string.Empty) {
					zufall++;
				}
				found = true;
			}
			if (songCnt > 1) {
				if (songCnt > 2) {
				int i = 0;
				// With more than two songs only 10 tries are made; if all fail, the outer loop
				// repeats the 10 tries until a match is found.
				while (i < 10) { //versuche 10-mal ungleiche Zufallszahl zu erzeugen und hoffe dass nicht alle Lieder doppelt sind
					if (found == false) {
						zufall = Random.Range (0, musicList.Length);
						if (musicList [zufall] != beforelastSong && musicList [zufall] != lastSong && musicList [zufall] != string.Empty) {
							found = true;
						}
					}
					i++;
				}
			}
				else {
					// With two songs only the last song is avoided, since avoiding both would
					// leave nothing to pick.
					zufall = Random.Range (0, musicList.Length);
					if (musicList [zufall] != lastSong && musicList [zufall] != string.Empty) {
						found = true;
					}
				}
			}

		}
		// Shifts the repeat history: after songs A then B, beforelastSong is A and lastSong is B,
		// and with three or more songs the next pick avoids both.
		beforelastSong = lastSong;
		lastSong = musicList [zufall];
		AudioClip clip = null;
		
		switch (aktChanel) {
		case 0:
			clip = channel_1[zufall];
			break;

		case 1:
			clip = channel_2[zufall];
			break;

		case 2:
			clip = channel_3[zufall];
			break;
			
		case 3:
			clip = channel_4[zufall];
			break;

		case 4:	
			string url = "file://" + radioPath + musicList[zufall];
			WWW www = new WWW(url);
			yield return www;
			clip = www.GetAudioClip(false, false, AudioType.OGGVORBIS);
			www = null;
			Resources.UnloadUnusedAssets ();
			break;

		default:
			break;
		}
		
		radioSong = musicList [zufall];

		if (clip != null) {
			radioSource.clip = clip;
			radioSource.volume = BP_Optionen.Laut/100f;
			radioSource.loop = false;
			// The next automatic pick waits two seconds past the clip's end: a 180-second clip
			// moves the timer to now + 182.
			radioTimer = Time.realtimeSinceStartup + clip.length + 2;
			radioSource.Play ();
		}
	}
	

	void DrawRadio () {
		GUI.Window(103, rectRadio, eventRadio, RadioName);
		
	}
	void eventRadio (int windowID) {
		GUI.skin.label.font = fntArial16;
		GUI.skin.label.fontSize = 15;
		GUI.skin.button.font = fntArial16;
		GUI.skin.button.fontSize = 15;
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.Label (new Rect (5,15, rectRadio.width, 40), radioSong);
		float bTop = 50;
		
		if (GUI.Button (new Rect (20, bTop, 20, 20), "-") && (radioVolume > 0)){
			radioVolume = radioVolume - 0.1f;
			radioSource.volume = radioVolume;
		}
		
		if (GUI.Button (new Rect (50, bTop, 20, 20), "+") && (radioVolume < 1)){
			radioVolume = radioVolume + 0.1f;
			radioSource.volume = radioVolume;
		}

		// Stop and Play share one spot and radioMode decides which is drawn; Stop also keeps
		// Update from advancing to another song.
		if ((radioMode == 1) && GUI.Button (new Rect (80, bTop, 60, 20), RadioStop)) {
			radioMode = 0;
			if (radioSource.clip != null) {
				radioSource.Stop ();
			}
		} else if ((radioMode == 0) && GUI.Button (new Rect (80, bTop, 60, 20), RadioPlay)) {
			radioMode = 1;
			if (radioSource.clip != null) {
				radioSource.Play ();
			}
		}
		
		if (GUI.Button (new Rect (150, bTop, 60, 20), RadioNext)) {
			StartCoroutine (NextSong ());
		}
		
		if (GUI.Button (new Rect (220, bTop, 60, 20), RadioClose)) {
			radioAn = false;
		}

		if (GUI.Button (new Rect (290, bTop, 20, 20), "0")) {
			selectChannel (0, true);
			StartCoroutine (NextSong ());
		}
				
		if (GUI.Button (new Rect (320, bTop, 20, 20), "1")) {
			selectChannel (1, true);
			StartCoroutine (NextSong ());
		}
	}

}
