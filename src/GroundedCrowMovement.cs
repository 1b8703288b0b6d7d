/*
 * Drives a crow that walks to CrowGroundTarget1, idles there, then flies to CrowTarget2, where it
 * is destroyed. Update follows two flags: while check is true it heads for the ground target. That
 * target's trigger clears check and schedules ReleaseBird, which turns the bird, plays the fly
 * animation and sets forward. Between those two moments the bird stands still. A Bullet collision
 * stops everything and drops the body with physics.
 */
using UnityEngine;

public class GroundedCrowMovement : MonoBehaviour {
	
	GameObject crowGroundedTarget1;
	GameObject crowTarget2;
	float speed;
	public bool check = true;
	public bool shouldMove = true;
	private int counter;
	public bool forward;
	public AudioClip hitSound;
	// Use this for initialization
	void Start () {
		tag = "enemy";	
				crowGroundedTarget1 = GameObject.Find ("CrowGroundTarget1");
				crowTarget2 = GameObject.Find ("CrowTarget2");
				transform.RotateAround (transform.position, transform.up, 180);
				speed = 10;
				}
	
	// Update is called once per frame
	void Update () {
	if (shouldMove) {
			float step = speed * Time.deltaTime;
			if (check){
				transform.position = Vector3.MoveTowards (transform.position, crowGroundedTarget1.transform.position, step);
				}else if (forward) {
				transform.position = Vector3.MoveTowards (transform.position, crowTarget2.transform.position, step);
				}
				}
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "CrowGroundTarget1") {
			if (shouldMove){
			print(other.gameObject.name);
			animation.Play("idle1",PlayMode.StopAll);
			check = false;
			// ReleaseBird first runs 10 seconds later and then every 30; counter allows only one
			// take-off, and a bird that has been shot never takes off.
			InvokeRepeating("ReleaseBird", 10, 30);
				}
			}else if(other.gameObject.name == "CrowTarget2") {
					Destroy (gameObject);
				}
				}

	void ReleaseBird(){
	if (shouldMove) {
		if(counter<1){
				transform.RotateAround (transform.position, transform.up, 90);
			animation.Play ("fly", PlayMode.StopAll);
				forward = true;
				counter++;
				}
				}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
				audio.PlayOneShot(hitSound);
				animation.Play ("groundedDeath", PlayMode.StopAll);
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				shouldMove = false;
				tag = "DeadBird2";
				Destroy(rigidbody, 3);
				Destroy (gameObject.collider);
				}
	}
}
