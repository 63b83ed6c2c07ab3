/*
 * Confirmation panel that MapController.ButtonMenu opens while a level is paused. Start finds the
 * MapController by the "MapController" tag, so the scene needs exactly that tag. Yes loads scene
 * index 1. No clears isPause, which resumes the play timer, and hides the panel.
 */
using UnityEngine;

public class SceneExitMapController : MonoBehaviour {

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
			Application.LoadLevel(1);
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
