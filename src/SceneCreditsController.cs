/*
 * Credits panel with a single Back button. EnterBack arms the button and plays the click sound,
 * and ExitBack disarms it. ButtonBack acts only when the button is armed: it resets the menu's
 * currentScene to 0, reactivates the menu and hides this panel.
 */
using UnityEngine;

public class SceneCreditsController : MonoBehaviour {

	//MenuController
	public GameObject obj_menu;
	private SceneMenuController menuController;
	//Sound
	public GameObject music;
	private BackgroundController musicController;
	//Button
	private bool enterBack = false;

	// Use this for initialization
	void Start () {
		menuController = obj_menu.GetComponent<SceneMenuController> ();
		musicController = music.GetComponent<BackgroundController> ();
	}

	public void EnterBack () {
		enterBack = true;
		musicController.PlaySoundButton ();
	}

	public void ExitBack () {
		enterBack = false;
	}

	public void ButtonBack () {
		if (enterBack) {
			// The value 0 reopens the menu's guarded panel buttons.
			menuController.currentScene = 0;
			obj_menu.SetActive (true);
			gameObject.SetActive (false);
		}
	}

}
