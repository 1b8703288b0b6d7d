/*
 * Walks a spawned duck through three waypoints found by name, advancing a private position index
 * each time it enters a waypoint's trigger. Update steers toward whichever waypoint that index
 * selects, and reaching DuckTarget3 destroys the duck. A Bullet collision plays the death
 * animation, retags it and stops movement without enabling gravity.
 */
using UnityEngine;

public class DuckMovement1 : MonoBehaviour {

	public GameObject DuckOrigin1;
	public GameObject DuckTarget1;
	public GameObject DuckTarget2;
	public GameObject DuckTarget3;
	float speed = 5;
	public bool shouldMove = true;
	public AudioClip hitSound;
	/// <summary>
	/// Waypoint index: 0 heads to DuckTarget1, 1 to DuckTarget2 and 2 to DuckTarget3; any other
	/// value leaves the duck standing still.
	/// </summary>
	private int position;
	public bool check;

	// Use this for initialization
	void Start () {
		tag = "enemy";
		animation ["walk"].speed = 0.7f;
				DuckOrigin1 = GameObject.Find ("DuckOrigin1");
				DuckTarget1 = GameObject.Find ("DuckTarget1");
				DuckTarget2 = GameObject.Find ("DuckTarget2");
				DuckTarget3 = GameObject.Find ("DuckTarget3");
		shouldMove = true;
				transform.RotateAround (transform.position, transform.up, 180);
				}
	
	// Update is called once per frame
	void Update () {
	if (shouldMove) {
			float step = speed * Time.deltaTime;

			if (position == 0) {
				transform.position = Vector3.MoveTowards (transform.position, DuckTarget1.transform.position, step);
				} else if (position == 1) {
				transform.position = Vector3.MoveTowards (transform.position, DuckTarget2.transform.position, step);
				} else if (position == 2) {
				transform.position = Vector3.MoveTowards (transform.position, DuckTarget3.transform.position, step);
				}
				}
	}
		
	void OnTriggerEnter(Collider other){


		if (other.gameObject.name == "DuckTarget1") {
			position += 1;
				}else if (other.gameObject.name == "DuckTarget2") {
			position += 1;
					// Turns the duck 90 degrees about its up axis at the second waypoint; the
					// change of path comes from the position index, not from this rotation.
					transform.RotateAround (transform.position, transform.up, 90);
				}else if (other.gameObject.name == "DuckTarget3") {
					Destroy( gameObject );
				}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Bullet") {
				audio.PlayOneShot(hitSound);
				animation.Play ("groundedDeath", PlayMode.StopAll);
				print ("hit");
				tag = "DeadBird3";
				shouldMove = false;
				Destroy (gameObject.collider);
		}
	}
}
