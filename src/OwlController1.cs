/*
 * Spawns up to forty owls, one every 10 seconds after a 5-second delay, choosing the origin by
 * counter3: 1, 5, 9 and so on use owlOrigin1; 2, 6, 10 use owlOrigin2; 3, 7, 11 use owlOrigin3;
 * and 4, 8, 12 use owlOrigin4. Each spawn picks a prefab at random.
 */
using UnityEngine;

public class OwlController1 : MonoBehaviour {

	public GameObject owlOrigin1;
	public GameObject owlOrigin2;
	public GameObject owlOrigin3;
	public GameObject owlOrigin4;
	private int counter3 = 1;
	public Transform[] prefabs;

	// Use this for initialization
	void Start () {
		InvokeRepeating("LaunchBird", 5, 10);
				}
	
	// Update is called once per frame
	void Update () {
	}

	void LaunchBird(){
				if (counter3 <41){
			switch(counter3){
			case 1:	case 5: case 9: case 13: case 17: case 21: case 25: case 29: case 33: case 37:
							// Integer Random.Range(0,4) returns 0 to 3, so prefabs needs at least
							// four entries, and only the first four are ever chosen.
							Instantiate(prefabs[Random.Range(0,4)],owlOrigin1.transform.position,Quaternion.identity);
							counter3++;
							break;
			case 2:	case 6: case 10: case 14: case 18: case 22: case 26: case 30: case 34: case 38:
							Instantiate(prefabs[Random.Range(0,4)],owlOrigin2.transform.position,Quaternion.identity);
							counter3++;
							break;
			case 3:	case 7: case 11: case 15: case 19: case 23: case 27: case 31: case 35: case 39:
							Instantiate(prefabs[Random.Range(0,4)],owlOrigin3.transform.position,Quaternion.identity);
							counter3++;
							break;
			case 4:	case 8: case 12: case 16: case 20: case 24: case 28: case 32: case 36: case 40:
							Instantiate(prefabs[Random.Range(0,4)],owlOrigin4.transform.position,Quaternion.identity);
							counter3++;
							break;
					}
				}	
	}
}
