/*
 * Draws the title screen with immediate-mode GUI and switches between views held in bools: main
 * menu, level picker, quit prompt and help. Start caches the screen size and restores the saved
 * sound setting. OnGUI draws whichever views are flagged each frame and flips the flags on clicks.
 * A level choice is passed on by saving startLevel in PlayerPrefs before the loading scene loads,
 * and levels 2 and 3 unlock only when their keys hold 1.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public Texture background;
	public Texture btnSoundOn;
	public Texture btnSoundOff;
	public Texture btnHelp;
	public Texture btnMore;
	public Texture btnPlay;
	public Texture levels;
	public Texture title;
	public Texture quitScreen;
	public Texture helpScreen;
	private bool GUILevels;
	private bool lockLevel2;
	private bool mainMenu = true;
	private bool quit;
	private bool help;
	/// <summary>
	/// Sound setting as stored in PlayerPrefs: 1 means audio is paused, and 0, which is also what a
	/// missing key reads as, means it plays.
	/// </summary>
	public int sound;
	public int startLevel;
	public GUIStyle btnLevel1;
	public GUIStyle btnLevel2;
	public GUIStyle btnLock;
	public GUIStyle btnLevel3;
	public GUIStyle btnBack;
	public GUIStyle btnYes;
	public GUIStyle btnNo;
	/// <summary>
	/// Screen size captured once in Start; button rectangles are fractions of it, while the
	/// full-screen textures use Screen.width and Screen.height directly.
	/// </summary>
	public int w;
	public int h;

	void Start () {

		w = Screen.width;
		h = Screen.height;
		btnLevel1.normal.background = Resources.Load ("level1") as Texture2D;
		btnLevel2.normal.background = Resources.Load ("level2") as Texture2D;
		btnLock.normal.background = Resources.Load ("lock") as Texture2D;
		btnLevel3.normal.background = Resources.Load ("level3") as Texture2D;
		btnBack.normal.background = Resources.Load ("back") as Texture2D;
		btnNo.normal.background = Resources.Load ("no") as Texture2D;
		btnYes.normal.background = Resources.Load ("yes") as Texture2D;
		sound = PlayerPrefs.GetInt ("sound");
		if (sound == 1) {
						AudioListener.pause = true;
				} else {
						AudioListener.pause = false;
				}
	}
	
	void Update(){
		// Escape returns from the help screen to the main menu; from any other view it opens the
		// quit prompt.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (help) {
								help = false;
								mainMenu = true;
						} else {
								quit = true;
						}
				}
	}

	void OnGUI(){
		
		// A clear background colour hides the default button box, so only the button textures
		// show.
		GUI.backgroundColor = Color.clear;
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), background);

		//if mainMenu bool is on, this displays the main menu
		if (mainMenu) {
			GUI.DrawTexture (new Rect (0.11f * w, 0.2f * h, 0.4f * w, 0.4f * h), title);
			//help button
			if (GUI.Button (new Rect (0.35f * w, 0.81f * h, 0.28f * w, 0.2f * h), btnHelp)) {
				help = true;
				mainMenu = false;
				Debug.Log ("help");	
			}

			// The button shown matches the current state and a click flips it: with sound at 1,
			// the sound-on texture appears, and a click sets sound to 0 and unpauses audio.
			if (sound == 1) {
				//sound on button
				if (GUI.Button (new Rect (0.65f * w, 0.82f * h, 0.25f * w, 0.18f * h), btnSoundOn)) {
				AudioListener.pause = false;
				sound = 0;
				PlayerPrefs.SetInt ("sound", sound);
				}
			}
			else {	//sound off button	
				if (GUI.Button (new Rect (0.65f * w, 0.82f * h, 0.25f * w, 0.18f * h), btnSoundOff)) {
				AudioListener.pause = true;
				sound = 1;
				PlayerPrefs.SetInt ("sound", sound);
				}
			}

		//more button
		if (GUI.Button (new Rect (0.5f * w, 0.81f * h, 0.28f * w, 0.2f * h), btnMore)) {
				Debug.Log ("more");	
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		//start game button
			if (GUI.Button (new Rect (0.4f * w, 0.125f * h, 0.5f * w, 0.5f * h), btnPlay)) {
				Debug.Log ("play");
				GUILevels = true;
				mainMenu = false;	
			}//end play button
		}

		//if GUILevels bool is true, this display the levels GUI
		if (GUILevels) {
			GUI.backgroundColor = Color.white;	
			GUI.DrawTexture (new Rect(Screen.width*0.2f,0,Screen.width*0.6f,Screen.height), levels);

			//level 1 button
			if (GUI.Button (new Rect (0.28f * w, 0.15f * h, 0.17f * w, 0.2f * h),string.Empty, btnLevel1)) {
				Debug.Log ("level1");
				startLevel = 1;
				PlayerPrefs.SetInt("startLevel", startLevel);
				Application.LoadLevel ("loadingScreen");
			}//end level 1


			//get value of playerprefs level2, if 1 then level 2 open
			int CheckLvl2 = PlayerPrefs.GetInt ("level20");
			
			// A missing level20 key reads as 0, so level 2 shows the lock button, whose click only
			// logs.
			if(CheckLvl2 == 1){
				if (GUI.Button (new Rect (0.4f * w, 0.35f * h, 0.17f * w, 0.2f * h),string.Empty, btnLevel2)) {
					Debug.Log ("level2");
					startLevel = 2;
					PlayerPrefs.SetInt("startLevel", startLevel);
					Application.LoadLevel ("loadingScreen");
				}
			}else{	//level 2 lock
				if (GUI.Button (new Rect (0.4f * w, 0.35f * h, 0.17f * w, 0.2f * h),string.Empty, btnLock)) {
					Debug.Log ("level2Lock");				
				}
			}

			//get value of playerprefs level3, if 1 then level 3 open
			int CheckLvl3 = PlayerPrefs.GetInt ("level30");
			
			if(CheckLvl3 == 1){
				if (GUI.Button (new Rect (0.5f * w, 0.55f * h, 0.17f * w, 0.2f * h),string.Empty, btnLevel3)) {
					Debug.Log ("level3");
					startLevel = 3;
					PlayerPrefs.SetInt("startLevel", startLevel);
					Application.LoadLevel ("loadingScreen");
				}
			}else{	//level 3 lock
				if (GUI.Button (new Rect (0.5f * w, 0.55f * h, 0.17f * w, 0.2f * h),string.Empty, btnLock)) {
					Debug.Log ("level3Lock");
				}
			}	//end level 3

			//back button
			if (GUI.Button (new Rect (0.43f * w, 0.8f * h, 0.1f * w, 0.07f * w),string.Empty, btnBack)) {
				Debug.Log ("back");
					Application.LoadLevel ("GUI1");
			}	//end back button
		}	

		// The quit prompt draws over the other views in this frame; clearing mainMenu and
		// GUILevels hides them from the next frame on.
		if (quit) {
						GUI.backgroundColor = Color.white;	
			mainMenu = false;
			GUILevels = false;
			GUI.DrawTexture (new Rect (Screen.width * 0.2f, 0, Screen.width * 0.6f, Screen.height), quitScreen);
				
			//yes button
			if (GUI.Button (new Rect (0.26f * w, 0.4f * h, 0.25f * w, 0.3f * h), string.Empty,  btnYes)) {
					Application.Quit ();
			}	//end yes button

			//no button
			if (GUI.Button (new Rect (0.5f * w, 0.4f * h, 0.25f * w, 0.3f * h), string.Empty, btnNo)) {
					quit = false;
					mainMenu = true;
			}	//end no button		
		}

		// Help stays on screen until Escape in Update clears it, because the help view has no
		// button of its own.
		if (help) {
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), helpScreen);
						mainMenu = false;
				}
	}//end onGUI
	
}
