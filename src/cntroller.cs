/*
 * Spawns six birds, one per repeating call after a 5-second delay, cycling through origins g1, g2
 * and g3 twice; the interval is a whole number from 8 to 12 seconds, drawn once in Start.
 */
using UnityEngine;

	public class cntroller : MonoBehaviour {

	public GameObject bird;
	public GameObject g1;
	public GameObject g2;
	public GameObject g3;

	// Use this for initialization
	int counter = 1;
	void Start () {
		InvokeRepeating("LaunchBird", 5, Random.Range (8,13));
	}
	
	// Update is called once per frame
	void Update () {
	}

	void LaunchBird(){
		if (counter <7){
			switch(counter){
			case 1:
			case 4:
				Instantiate(bird,g1.transform.position,Quaternion.identity);
				counter++;
				break;
			case 2:
			case 5:
				Instantiate(bird,g2.transform.position,Quaternion.identity);
				counter++;
				break;
			case 3:
			case 6:
				Instantiate(bird,g3.transform.position,Quaternion.identity);
				counter++;
				break;
			}
		}
	}
}
