/*
 * Main menu hub. currentScene 0 means the menu is showing; each panel button sets it to 1,
 * activates its panel and hides the menu, and the panels set it back to 0. Start hides every
 * panel, shows the sound icon for the current setting and requests social sign-in. The map buttons
 * store currenMap and hand off to the introduce panel. Most panel buttons use the arm, disarm and
 * act pattern, with arming playing a click.
 */
using UnityEngine;

public class SceneMenuController : MonoBehaviour {

	//Current Scene
	public int currentScene;
	/// <summary>
	/// Map number from 1 to 5. The introduce panel reads it for the map title and the scene index.
	/// </summary>
	public int currenMap;
	//Pefabs
	public GameObject PFB_Introduce;
	public GameObject PFB_Credits;
	public GameObject PFB_Help;
	public GameObject PFB_Highscore;
	public GameObject PFB_Leaderboard;
	public GameObject PFB_Exit;
	//Sound
	public GameObject buttonOption;
	public GameObject music;
	private BackgroundController musicController;
	public Sprite[] soundSprite;
	//Button
	private bool enterOption = false;
	private bool enterCredits = false;
	private bool enterHelp = false;
	private bool enterHighScore = false;
	private bool enterExit = false;
	
	// Use this for initialization
	void Start () {
		// A sound setting of 0 means on and 1 means off, and that value indexes soundSprite
		// directly, so the array needs two sprites.
		buttonOption.GetComponent<UnityEngine.UI.Image> ().sprite = soundSprite [GameSettings.getSound()];
		musicController = music.GetComponent<BackgroundController> ();
		PFB_Introduce.SetActive (false);
		PFB_Credits.SetActive (false);
		PFB_Help.SetActive (false);
		PFB_Highscore.SetActive (false);
		PFB_Leaderboard.SetActive (false);
		PFB_Exit.SetActive (false);

		// The callback is empty, so a failed sign-in is silently ignored.
		Social.localUser.Authenticate ((bool success) => {
		});
	}

	public void ChangeBackground () {}
	
	/// <summary>
	/// Toggles the sound setting and saves it at once. The click plays only in the branch that
	/// turns sound on, after the setting is already 0. The icon and music are refreshed after the
	/// save.
	/// </summary>
	public void ButtonOption () {
		if (GameSettings.getSound() == 0) {
			GameSettings.setSound(1);
			GameSettings.saveSetting();
		} else {
			GameSettings.setSound(0);
			GameSettings.saveSetting();
			musicController.PlaySoundButton();
		}
		buttonOption.GetComponent<UnityEngine.UI.Image> ().sprite = soundSprite [GameSettings.getSound()];
		musicController.PlayMusic ();
	}

	public void EnterCredits () {
		enterCredits = true;
		musicController.PlaySoundButton ();
	}

	public void ExitCredits () {
		enterCredits = false;
	}
	
	public void ButtonCredits () {
		// The currentScene check stops a second panel from opening while one is already showing.
		if (enterCredits && currentScene == 0) {
			currentScene = 1;
			PFB_Credits.SetActive (true);
			gameObject.SetActive (false);
		}
	}

	public void EnterHelp () {
		enterHelp = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitHelp () {
		enterHelp = false;
	}
	
	public void ButtonHelp () {
		if (enterHelp && currentScene == 0) {
			currentScene = 1;
			PFB_Help.SetActive (true);
			gameObject.SetActive (false);
		}
	}

	public void EnterHighscore () {
		enterHighScore = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitHighscore () {
		enterHighScore = false;
	}
	
	public void ButtonHighscore () {
		if (enterHighScore && currentScene == 0) {
			currentScene = 1;
			PFB_Highscore.SetActive (true);
			gameObject.SetActive (false);
		}
	}

	public void EnterExit () {
		enterExit = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitExit () {
		enterExit = false;
	}
	
	public void ButtonExit () {
		if (enterExit && currentScene == 0) {
			currentScene = 1;
			PFB_Exit.SetActive (true);
			gameObject.SetActive (false);
		}
	}

	public void ButtonRate () {
		musicController.PlaySoundButton ();
		// Opens the application's store page through Application.OpenURL.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.JalveTro.Maze3Ball");
	}

	public void ButtonLeaderboard () {
		// Unlike the other panel buttons, this one checks neither an arm flag nor currentScene.
		currentScene = 1;
		musicController.PlaySoundButton ();
		PFB_Leaderboard.SetActive (true);
		gameObject.SetActive (false);
	}

	//Button Map
	public void ButtonMap1 () {
		if (currentScene == 0) {
			musicController.PlaySoundButton ();
			currenMap = 1;
			currentScene = 1;
			PFB_Introduce.SetActive (true);
			SceneIntroduceController sceneIntroduce = PFB_Introduce.GetComponent<SceneIntroduceController> ();
			sceneIntroduce.showText ();
			gameObject.SetActive (false);
		}
	}

	public void ButtonMap2 () {
		if (currentScene == 0) {
			musicController.PlaySoundButton ();
			currenMap = 2;
			currentScene = 1;
			PFB_Introduce.SetActive (true);
			SceneIntroduceController sceneIntroduce = PFB_Introduce.GetComponent<SceneIntroduceController> ();
			sceneIntroduce.showText ();
			gameObject.SetActive (false);
		}
	}

	public void ButtonMap3 () {
		if (currentScene == 0) {
			musicController.PlaySoundButton ();
			currenMap = 3;
			currentScene = 1;
			PFB_Introduce.SetActive (true);
			SceneIntroduceController sceneIntroduce = PFB_Introduce.GetComponent<SceneIntroduceController> ();
			sceneIntroduce.showText ();
			gameObject.SetActive (false);
		}
	}

	public void ButtonMap4 () {
		if (currentScene == 0) {
			musicController.PlaySoundButton ();
			currenMap = 4;
			currentScene = 1;
			PFB_Introduce.SetActive (true);
			SceneIntroduceController sceneIntroduce = PFB_Introduce.GetComponent<SceneIntroduceController> ();
			sceneIntroduce.showText ();
			gameObject.SetActive (false);
		}
	}

	public void ButtonMap5 () {
		if (currentScene == 0) {
			musicController.PlaySoundButton ();
			currenMap = 5;
			currentScene = 1;
			PFB_Introduce.SetActive (true);
			SceneIntroduceController sceneIntroduce = PFB_Introduce.GetComponent<SceneIntroduceController> ();
			sceneIntroduce.showText ();
			gameObject.SetActive (false);
		}
	}
}
