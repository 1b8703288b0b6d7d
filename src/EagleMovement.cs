/*
 * Moves a spawned eagle toward the object named EagleTarget1 each frame and destroys it on
 * reaching that trigger; a Bullet collision plays a fall animation, enables gravity, stops
 * movement, retags it and removes its collider.
 */
using UnityEngine;

public class EagleMovement : MonoBehaviour {

	GameObject EagleTarget1;
	GameObject EagleTarget2;
	float speed = 10;
	public bool shouldMove = true;
	public bool check2;
	public AudioClip hitSound;

	// Use this for initialization
	void Start () {
		tag = "enemy";
				EagleTarget1 = GameObject.Find ("EagleTarget1");
				}

	// Update is called once per frame
	void Update () {
	if (shouldMove) {
			float step = speed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, EagleTarget1.transform.position, step);
				}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "EagleTarget1") {
			Destroy( gameObject );
				}
				}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
				audio.PlayOneShot(hitSound);
				animation.Play ("deathGoToFallPrey", PlayMode.StopAll);
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				shouldMove = false;
			tag = "DeadBird2";
				// The rigidbody is kept, so the body goes on falling under gravity after its
				// collider is gone.
				Destroy (gameObject.collider);
				}
	}

}
