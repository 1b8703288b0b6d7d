using UnityEngine;

public class loadingScreen : MonoBehaviour {

	public Texture loading;
	public int w;
	public int h;

	// Use this for initialization
	void Start () {
		w = Screen.width;
		h = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		int level = PlayerPrefs.GetInt ("startLevel");

		if (level == 1) {
			//if level loaded, start birdRunner scene
			if (Application.GetStreamProgressForLevel ("birdRunner") == 1) {
					Application.LoadLevel ("birdRunner");
			}
		} else if (level == 2) {
				if (Application.GetStreamProgressForLevel ("level2") == 1) {
					Application.LoadLevel ("level2");
			}
		} else if (level == 3) {
				if (Application.GetStreamProgressForLevel ("level3") == 1) {
						Application.LoadLevel ("level3");
				}
		}
	}

	void OnGUI(){
		GUI.DrawTexture (new Rect(0,0,Screen.width,Screen.height), loading);
	}
}
