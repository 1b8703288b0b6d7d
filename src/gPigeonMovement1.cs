/*
 * Moves a pigeon through a chain of named scene markers as a small state machine. The flags check,
 * forward, target3 and origin pick which marker Update steps toward, and earlier flags win.
 * Trigger hits on markers switch those flags or start timed release calls, and a bullet collision
 * stops movement and drops the bird under physics.
 */
using UnityEngine;

public class gPigeonMovement1 : MonoBehaviour {

	/// <summary>
	/// Found by name in Start; Update reads their transforms without a null check.
	/// </summary>
	GameObject gPigeonTarget1, gPigeonTarget2, gPigeonTarget3, pigeonEnd;
	float speed;
	public bool check = true;
	public bool shouldMove = true;
	int counter;
	int counter1;
	public bool forward;
	public bool target3;
	public bool origin;
	public AudioClip hitSound;

	// Use this for initialization
	void Start () {
		transform.tag = "enemy";
		gPigeonTarget1 = GameObject.Find("GPigeonTarget1");
		gPigeonTarget2 = GameObject.Find("GPigeonTarget2");
		gPigeonTarget3 = GameObject.Find("GPigeonTarget3");
		pigeonEnd = GameObject.Find("PigeonEnd");
		speed = 10.0f;
		transform.RotateAround (transform.position, transform.up, 90.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (shouldMove)
		{
			// Scaling by frame time gives 10 units per second, and MoveTowards stops at the marker
			// instead of overshooting it.
			float step = speed * Time.deltaTime;
			if (check) {
				transform.position = Vector3.MoveTowards(transform.position, gPigeonTarget1.transform.position, step);}
			else if(forward){
				transform.position = Vector3.MoveTowards(transform.position, gPigeonTarget2.transform.position, step);	}
			else if(target3){
				transform.position = Vector3.MoveTowards(transform.position, gPigeonTarget3.transform.position, step);	}
			else if(origin){
				transform.position = Vector3.MoveTowards(transform.position, pigeonEnd.transform.position, step);	}
			}
	}

	void OnTriggerEnter(Collider other) {

		if (other.gameObject.name == "GPigeonTarget1") {
			animation.Play ("idle1", PlayMode.StopAll);
			// First call after 10 seconds, then every 30; counter lets only the first call made
			// while shouldMove is true take effect.
			InvokeRepeating ("ReleaseBird", 10.0f, 30.0f);
		} else if (other.gameObject.name == "GPigeonTarget2") {
			// Turns the bird around and hands movement to the third marker.
			transform.RotateAround (transform.position, transform.up, 180.0f);
			forward = false;
			target3 = true;
		}else if (other.gameObject.name == "GPigeonTarget3") {
			animation.Play ("idle1", PlayMode.StopAll);
			InvokeRepeating ("ReleasePigeon", 10.0f, 30.0f);
		} else if (other.gameObject.name == "PigeonEnd") {
			Destroy(this.gameObject);
		}
	}

	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Bullet") {
			audio.PlayOneShot(hitSound);
			animation.Play ("inAirDeathGoToFall", PlayMode.StopAll);
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			transform.tag = "DeadBird3";
			shouldMove = false;
			// Physics runs for five seconds before the rigidbody is removed; removing the collider
			// ends further bullet and trigger callbacks.
			Destroy(rigidbody,5.0f);
			Destroy(gameObject.collider);
				}
	}

	void ReleaseBird()
	{
		if (shouldMove && counter<1) {
			animation.Play ("fly", PlayMode.StopAll);
			check = false;
			forward = true;counter++;
		}
	}
	void ReleasePigeon(){
				if (shouldMove && counter1 < 1) {
						animation.Play ("fly", PlayMode.StopAll);
						target3 = false;
						origin = true;counter1++;
				}
	}
}
