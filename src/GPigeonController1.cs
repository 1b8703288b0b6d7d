using UnityEngine;

public class GPigeonController1 : MonoBehaviour {

	public GameObject pigeon;
	public GameObject gPigeonOrigin11;
	
	// Use this for initialization
	int counterP = 1;
	void Start () {	
		InvokeRepeating("LaunchBird", 5, 20);
	       }
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void LaunchBird(){
		if (counterP <11){
				Debug.Log("pigeon");
				Instantiate(pigeon,gPigeonOrigin11.transform.position,Quaternion.identity);
				Debug.Log("pigeon");
				counterP++;
		}
	}
}
