/*
 * Runs a four-minute level countdown, shows it as a HUD label, and draws the pause, game-over and
 * level-complete overlays. Update counts down in scaled time. Once time runs out, it sets the
 * game-over or level-complete flag from the number of objects tagged DeadBird3. OnGUI reads those
 * flags every frame to pick the overlay and its buttons. The adShow flag limits each overlay to
 * one interstitial request until it is set back.
 */
using UnityEngine;

public class Timer3 : MonoBehaviour {
	public GUIStyle text,btnPause,btnResume,btnRestart,btnMenu,btnMore,btnNext;
	public GUIStyle btnYes,btnNo;
	public Texture paused,gameOver,levelComplete,bar,quitScreen;
	/// <summary>
	/// Screen size is cached in Start, and button rects are fractions of it, so a 1280-wide screen
	/// puts the pause button at x 1152.
	/// </summary>
	int w,h,sound3;
	private float timeLeft = 240.0f;
	int startLevel;
	public bool adShow=true;
	GameObject[] deadBirds;
	bool GUIEnabled,timeEnd,levelComp,quit;
	public GameObject admobInt;

	void Start () {
		btnPause.normal.background = Resources.Load("pause") as Texture2D;
		btnResume.normal.background = Resources.Load("resume") as Texture2D;
		btnRestart.normal.background = Resources.Load("restart") as Texture2D;
		btnMenu.normal.background = Resources.Load("menu") as Texture2D;
		btnMore.normal.background = Resources.Load("moree") as Texture2D;
		btnNext.normal.background = Resources.Load("next") as Texture2D;
		btnNo.normal.background = Resources.Load("no") as Texture2D;
		btnYes.normal.background = Resources.Load("yes") as Texture2D;

		w = Screen.width;
		h = Screen.height;
		// A stored value of 1 mutes all audio by pausing the global listener; any other value,
		// including a missing key read as 0, leaves audio on.
		sound3=PlayerPrefs.GetInt("sound");
		print(sound3);
		if(sound3==1){
			AudioListener.pause=true;
		}
		else
		{
			AudioListener.pause=false;
		}
	}
	void Update (){

		deadBirds=GameObject.FindGameObjectsWithTag("DeadBird3");
		if (timeLeft > 0.0f) {
			// Time.deltaTime is scaled, so the countdown stands still while timeScale is 0.
			timeLeft -= Time.deltaTime;
		} else if (timeLeft < 0.0f) {
			// Below zero, fewer than 31 tagged objects means game over and 31 or more completes
			// the level; the check repeats every later frame.
			if(deadBirds.Length<31){
				Debug.Log ("gameOver");
				timeEnd=true;
			}
			else
			{
				Debug.Log("Next Level");
				levelComp=true;
			}
			
		}

		// The cast truncates, so 12.9 seconds shows as 12.
		GetComponent<GUIText>().text = ((int)timeLeft).ToString();

		
		if (GetComponent<GUIText>().text =="0"){
			
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (GUIEnabled) {
				GUIEnabled = false;
				Time.timeScale = 1;
			} else if (!GUIEnabled) {
				GUIEnabled = true;
				Time.timeScale = 0;
			}
		}
	}

	void  OnGUI  (){
		GUI.DrawTexture(new Rect(0f,0f,0.25f*w,0.25f*h),bar);
		
		// For 125.7 seconds, minutes is 2 and seconds is 5, shown as 2:05; the starting 240 shows
		// 4:00.
		int minutes = Mathf.FloorToInt (timeLeft / 60.0f);
		int seconds = Mathf.FloorToInt(timeLeft % 60);
		if(minutes>=0 || seconds >=0){
			string niceTime = string.Format ("{0:0}:{1:00}",minutes,seconds);
			GUI.Label(new Rect(0.06f*w,0.07f*h,0.23f*Screen.width,0.23f*Screen.height),"Time : "+niceTime,text);
		}
		else
		{
			GUI.Label(new Rect(0.06f*w,0.07f*h,0.23f*Screen.width,0.23f*Screen.height),"Time : 00:00",text);
		}
		
		if(GUI.Button(new Rect(0.9f*w,0.03f*h ,0.1f*w,0.12f*h),string.Empty,btnPause)){
			Debug.Log("pause");
			Time.timeScale=0;
			GUIEnabled=true;
		}
		
		if(GUIEnabled){
			// The interstitial is requested once per pause, and Resume sets adShow back so the
			// next pause can show another.
			if(adShow){
				HZInterstitialAd.show("default");
				adShow=false;
			}
			
			GUI.DrawTexture(new Rect(Screen.width*0.2f,0,Screen.width*0.6f,Screen.height),paused);

			if(GUI.Button(new Rect(0.5f*w,0.55f*h ,0.17f*w,0.2f*h),string.Empty,btnResume)){
				Debug.Log("resume");
				Time.timeScale=1;
				GUIEnabled=false;
				adShow=true;
			}
			if(GUI.Button(new Rect(0.4f*w,0.35f*h ,0.17f*w,0.2f*h),string.Empty,btnRestart)){
				Debug.Log("restart");
				// timeScale is global and carries across scene loads, so it is set back to 1
				// before leaving a paused scene.
				Time.timeScale=1;
				// Level 3 is stored under startLevel before the loading scene is opened.
				startLevel=3;
				PlayerPrefs.SetInt("startLevel",startLevel);
				Application.LoadLevel("loadingScreen");
			}
			if(GUI.Button(new Rect(0.28f*w,0.15f*h ,0.17f*w,0.2f*h),string.Empty,btnMenu)){
				Debug.Log("menu");
				Time.timeScale=1;
				Application.LoadLevel("GUI1");
			}
		}
		
		if(timeEnd){
			
			if(adShow){
				HZInterstitialAd.show("default");
				adShow=false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.2f,0,Screen.width*0.6f,Screen.height),gameOver);
			if(GUI.Button(new Rect(0.5f*w,0.55f*h ,0.17f*w,0.2f*h),string.Empty,btnRestart)){
				Debug.Log("restart");
				
				startLevel=3;
				PlayerPrefs.SetInt("startLevel",startLevel);
				Application.LoadLevel("loadingScreen");
			}
			if(GUI.Button(new Rect(0.28f*w,0.15f*h ,0.17f*w,0.2f*h),string.Empty,btnMenu)){
				Debug.Log("menu");
				Application.LoadLevel("GUI1");
			}
			if(GUI.Button(new Rect(0.4f*w,0.35f*h ,0.17f*w,0.2f*h),string.Empty,btnMore)){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				Debug.Log("more");
			}
		}
		if(levelComp){
			if(adShow){
				HZInterstitialAd.show("default");
				adShow=false;
			}
			GUI.DrawTexture(new Rect(Screen.width*0.2f,0,Screen.width*0.6f,Screen.height),levelComplete);
			if(GUI.Button(new Rect(0.28f*w,0.15f*h ,0.17f*w,0.2f*h),string.Empty,btnMenu)){
				Debug.Log("menu");
				Application.LoadLevel("GUI1");
			}
			if(GUI.Button(new Rect(0.4f*w,0.35f*h ,0.17f*w,0.2f*h),string.Empty,btnMore)){
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				Debug.Log("more");
			}
		}
		
		// Yes quits the application, and No hides the quit screen and sets adShow back.
		if(quit){
			if(adShow){
				
				
				adShow=false;
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),quitScreen);
			if(GUI.Button(new Rect(0.25f*w,0.4f*h,0.2f*w,0.3f*h),string.Empty,btnYes)){
				Application.Quit();
			}
			if(GUI.Button(new Rect(0.55f*w,0.4f*h,0.2f*w,0.3f*h),string.Empty,btnNo)){
				quit=false;
				adShow=true;
			}
		}
	}

}
