/*
 * Replay confirmation panel that MapController.ButtonReplay opens while the level is paused. The
 * MapController is found by tag on Start. Yes reloads the current scene. No clears isPause, which
 * resumes play, and hides the panel.
 */
using UnityEngine;

public class SceneReplayController : MonoBehaviour {

	//MenuController
	private MapController mapController;
	//Button
	private bool enterYes = false;
	private bool enterNo = false;
	
	void Start () {
		mapController = GameObject.FindGameObjectWithTag ("MapController").GetComponent<MapController> ();
	}
	
	public void EnterYes () {
		enterYes = true;
		mapController.PlaySoundButton ();
	}
	
	public void ExitYes () {
		enterYes = false;
	}
	
	public void ButtonYes () {
		if (enterYes) {
			// Reloading the scene rebuilds every object, so MapController.Start runs again and the
			// countdown, timer and balls all start fresh.
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	public void EnterNo () {
		enterNo = true;
		mapController.PlaySoundButton ();
	}
	
	public void ExitNo () {
		enterNo = false;
	}
	
	public void ButtonNo () {
		if (enterNo) {
			mapController.isPause = false;
			gameObject.SetActive (false);
		}
	}
}
