/*
 * Quit confirmation panel for the main menu. Each button is armed by its Enter method, which also
 * plays the click sound, and disarmed by its Exit method, and it acts only while armed. Yes closes
 * the application. No sets the menu's currentScene back to 0, reactivates the menu and hides this
 * panel.
 */
using UnityEngine;

public class SceneExitController : MonoBehaviour {

	//MenuController
	public GameObject obj_menu;
	private SceneMenuController menuController;
	//Sound
	public GameObject music;
	private BackgroundController musicController;
	//Button
	private bool enterYes = false;
	private bool enterNo = false;

	void Start () {
		menuController = obj_menu.GetComponent<SceneMenuController> ();
		musicController = music.GetComponent<BackgroundController> ();
	}

	public void EnterYes () {
		enterYes = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitYes () {
		enterYes = false;
	}
	
	public void ButtonYes () {
		if (enterYes) {
			// Application.Quit has no effect in the editor.
			Application.Quit();
		}
	}

	public void EnterNo () {
		enterNo = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitNo () {
		enterNo = false;
	}
	
	public void ButtonNo () {
		if (enterNo) {
			menuController.currentScene = 0;
			obj_menu.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
