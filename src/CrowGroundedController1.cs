using UnityEngine;

public class CrowGroundedController1 : MonoBehaviour {

	public GameObject crow;
	public GameObject crowGroundedOrigin1;
	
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
				Instantiate(crow,crowGroundedOrigin1.transform.position,Quaternion.identity);
				counter++;
		}
	}
}
