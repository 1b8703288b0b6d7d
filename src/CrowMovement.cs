/*
 * Flies a spawned crow straight toward the object named CrowTarget1 each frame and destroys it on
 * entering that target's trigger; a hit by a Bullet-tagged object instead stops its movement and
 * lets physics drop it.
 */
using UnityEngine;

public class CrowMovement : MonoBehaviour {

	GameObject crowTarget1;
	float speed;
	public bool shouldMove = true;
	public AudioClip hitSound;

	// Use this for initialization
	void Start () {
				tag = "enemy";
				crowTarget1 = GameObject.Find ("CrowTarget1");
				transform.RotateAround (transform.position, transform.up, 200);
				speed = 6;
				}
	
	// Update is called once per frame
	void Update () {
	if (shouldMove) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, crowTarget1.transform.position, step);
				}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "CrowTarget1") {
			Destroy( gameObject );
				}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
				audio.PlayOneShot(hitSound);
				animation.Play ("inAirDeathGoToFall", PlayMode.StopAll);
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				// Clearing shouldMove halts the MoveTowards step in Update, so gravity alone moves
				// the falling body.
				shouldMove = false;
				tag = "DeadBird2";
				Destroy(rigidbody, 5);
				Destroy (gameObject.collider);
				}
	}
}
