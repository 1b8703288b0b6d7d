using UnityEngine;

public class CrowController : MonoBehaviour {

	public GameObject Crow;
	public GameObject CrowOrigin;
	
	// Use this for initialization
	int counter = 1;
	void Start () {
		InvokeRepeating("LaunchBird", 2, Random.Range (10,15));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LaunchBird(){
		if (counter <11){
				Instantiate(Crow,CrowOrigin.transform.position,Quaternion.identity);
				counter++;
		}
	}
}
