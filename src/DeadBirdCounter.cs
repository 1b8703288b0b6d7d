/*
 * Counts objects tagged DeadBird3 every frame, writes the number to this object's GUIText and
 * draws it on screen as a count out of 30.
 */
using UnityEngine;

public class DeadBirdCounter : MonoBehaviour {

	private GameObject[] deadBirds;
	public GUIStyle text;
	public  int w;
	public int h;

	void Start(){
		w = Screen.width;
		h = Screen.height;
	}

	void Update() {
		deadBirds = GameObject.FindGameObjectsWithTag("DeadBird3");
		GetComponent<GUIText>().text = deadBirds.Length.ToString();
	}

	void OnGUI(){
		GUI.Label (new Rect (0.06f * w, 0.14f * h, 0.23f * Screen.width, 0.23f * Screen.height), "Birds : " + deadBirds.Length.ToString () + "/30", text);
	}
}
