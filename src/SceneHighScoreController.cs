/*
 * Shows the stored best times for five maps at one difficulty. Three buttons switch the
 * difficulty, and Back returns to the menu. Start shows Easy (level 1) first. The Back button uses
 * the same arm, disarm and act pattern as the other panels.
 */
using UnityEngine;

public class SceneHighScoreController : MonoBehaviour {

	//MenuController
	public GameObject obj_menu;
	private SceneMenuController menuController;
	//Sound
	public GameObject music;
	private BackgroundController musicController;
	//Text
	public GUIText text_Difficult;
	public GUIText text_Time1;
	public GUIText text_Time2;
	public GUIText text_Time3;
	public GUIText text_Time4;
	public GUIText text_Time5;
	//Button
	private bool enterBack = false;

	// Use this for initialization
	void Start () {
		menuController = obj_menu.GetComponent<SceneMenuController> ();
		musicController = music.GetComponent<BackgroundController> ();

		ShowHighscores (1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Levels 1 to 3 set the label. Any other value leaves the label unchanged but still reads
	/// times for that level. GameDatas.getBestTime takes the map number (1 to 5) and then the
	/// level. "F1" rounds to one decimal, so 12.345 becomes "12.3 s".
	/// </summary>
	public void ShowHighscores (int level) {
		switch (level) {
		case 1:
			text_Difficult.text = "Difficult: Easy";
			break;
		case 2:
			text_Difficult.text = "Difficult: Normal";
			break;
		case 3:
			text_Difficult.text = "Difficult: Hard";
			break;
		}
		text_Time1.text = GameDatas.getBestTime (1, level).ToString ("F1") + " s";
		text_Time2.text = GameDatas.getBestTime (2, level).ToString ("F1") + " s";
		text_Time3.text = GameDatas.getBestTime (3, level).ToString ("F1") + " s";
		text_Time4.text = GameDatas.getBestTime (4, level).ToString ("F1") + " s";
		text_Time5.text = GameDatas.getBestTime (5, level).ToString ("F1") + " s";
	}

	public void ButtonEasy () {
		musicController.PlaySoundButton ();
		ShowHighscores (1);
	}

	public void ButtonNormal () {
		musicController.PlaySoundButton ();
		ShowHighscores (2);
	}

	public void ButtonHard () {
		musicController.PlaySoundButton ();
		ShowHighscores (3);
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
			menuController.currentScene = 0;
			obj_menu.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
