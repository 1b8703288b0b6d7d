using UnityEngine;

public class CrowGroundedController2 : MonoBehaviour {

	public GameObject crow;
	public GameObject crowGroundedOrigin2;
	
	// Use this for initialization
	int counter = 1;
	void Start () {
		InvokeRepeating("LaunchBird", 5, 30);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LaunchBird(){
		if (counter <11){
				Instantiate(crow,crowGroundedOrigin2.transform.position,Quaternion.identity);
				counter++;
		}
	}
}
