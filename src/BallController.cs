/*
 * Rolls a ball by device tilt while the MapController's level runs, and reports when the ball
 * reaches a Finish trigger. FixedUpdate applies force scaled by speed and frame time, and zeroes
 * velocity while paused. Entering Finish bumps the map's finish count, calls FindStar, moves the
 * ball over the goal in x and z, and deactivates it.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

	MapController mapController;
	float axisH, axisV;
	bool isFinish;
	public AudioSource[] sounds;
	AudioSource soundFinish, soundMove;
	bool isSound;
	float speed = 2100f;

	// Use this for initialization
	void Start () {
		mapController = GameObject.FindGameObjectWithTag ("MapController").GetComponent <MapController> ();
		soundMove = sounds[0];
		soundFinish = sounds[1];
	}
	void Update(){
		if (!isSound && mapController.isStart) {
			if (GameSettings.getSound () == 0) {
				soundMove.Play ();
			}
			isSound = true;
		}
	}
	void FixedUpdate () {
		if (mapController.isStart && !mapController.isPause && !isFinish) {
			// Volume follows speed: at 1050 units/s it is 0.5, and at 2100 or more it is 1.
			soundMove.volume = Mathf.Clamp01(rigidbody.velocity.magnitude / speed);
			// control by tilt
			axisV = Input.acceleration.y * 2f;
			axisH = Input.acceleration.x;
			if (axisV >= 1f) {axisV = 1f;}
			if (axisV <= -1f) {axisV = -1f;}
			Vector3 force = new Vector3 (axisH, 0, axisV);
			rigidbody.AddForce (force * speed * Time.deltaTime);
		}
		if (mapController.isPause) {
			rigidbody.velocity = Vector3.zero;
		}
	}

	void OnCollisionEnter(Collision other){
	}
	void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Finish") {
			if (GameSettings.getSound () == 0) {
				soundFinish.Play ();
			}
			isFinish = true;
			mapController.ballFinish++;
			mapController.FindStar ();
			transform.position = new Vector3(other.transform.position.x,transform.position.y,
			                                 other.transform.position.z);
			rigidbody.collider.isTrigger = true;
			gameObject.SetActive(false);
		}
	}
	void OnTriggerStay(Collider other){
		if (other.transform.tag == "Finish") {
			isFinish = true;
		}
	}
}
