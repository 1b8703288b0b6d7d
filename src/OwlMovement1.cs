/*
 * Turns a spawned owl 270 degrees about its up axis, flies it toward the object named OwlTarget1
 * each frame and destroys it on reaching that trigger. A Bullet collision plays the fall
 * animation, lets gravity take over, retags it DeadBird3 and stops movement.
 */
using UnityEngine;

public class OwlMovement1 : MonoBehaviour {

	GameObject OwlTarget1;
	float speed;
	public bool shouldMove = true;
	public AudioClip hitSound;

	// Use this for initialization
	void Start () {
		tag = "enemy";
				OwlTarget1 = GameObject.Find ("OwlTarget1");
				speed = 6;
				transform.RotateAround (transform.position, transform.up, 270);
				}
	
	// Update is called once per frame
	void Update () {
	if (shouldMove) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, OwlTarget1.transform.position, step);
				}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "OwlTarget1") {
			Destroy( gameObject );
				}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
				audio.PlayOneShot(hitSound);
				animation.Play ("inAirDeathGoToFall", PlayMode.StopAll);
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				tag = "DeadBird3";
				shouldMove = false;
				// Removing the rigidbody after five seconds ends the physics fall.
				Destroy(rigidbody, 5);
				Destroy (gameObject.collider);
				Debug.Log (gameObject);
				}
	}
}
