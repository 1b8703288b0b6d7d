using UnityEngine;


public class DuckController1 : MonoBehaviour {

	public GameObject Duck;
	public GameObject DuckOrigin1;
	
	// Use this for initialization
	int counter = 1;
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		InvokeRepeating("LaunchDuck", 5, Random.Range (5,15));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LaunchDuck(){
		if (counter <11){
				Instantiate(Duck,DuckOrigin1.transform.position,Quaternion.identity);
				counter++;
		}
	}
}
