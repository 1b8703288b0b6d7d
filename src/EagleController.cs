/*
 * Spawns up to ten eagles, one per repeating call, choosing the origin by count2: 1, 4, 7 and 10
 * use EagleOrigin3, 2, 5 and 8 use EagleOrigin2, and 3, 6 and 9 use EagleOrigin. Once count2
 * reaches 11, later calls do nothing.
 */
using UnityEngine;

public class EagleController : MonoBehaviour {

	public GameObject Eagle;
	public GameObject EagleOrigin;
	public GameObject EagleOrigin2;
	public GameObject EagleOrigin3;
	public int count2 = 1;

	// Use this for initialization
	void Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// The integer Random.Range picks a whole number from 10 to 14 once, and that interval
		// stays fixed for every repeat.
		InvokeRepeating("LaunchBird", 5, Random.Range (10,15));
				}
	
	// Update is called once per frame
	void Update () {

	}

	void LaunchBird(){
				if (count2 < 11){		
					switch(count2){
					case 1:	case 4: case 7: case 10:
							Instantiate(Eagle,EagleOrigin3.transform.position,Quaternion.identity);
							count2++;
							Debug.Log("1");
							break;
					case 2:	case 5: case 8:
							Instantiate(Eagle,EagleOrigin2.transform.position,Quaternion.identity);
							count2++;	
							Debug.Log("2");			
							break;
				case 3:	case 6: case 9:
							Instantiate(Eagle,EagleOrigin.transform.position,Quaternion.identity);
							count2++;
							Debug.Log("3");
							break;
					}
				}	
	}
}
