/*
 * Panel shown before a map starts, where the player picks a ball and a difficulty. Choices live in
 * fields until Play saves them to GameDatas and loads the map's scene. The menu sets currenMap and
 * then calls showText. showText is also where menuController is fetched, so ButtonPlay and
 * ButtonBack depend on it having run first.
 */
using UnityEngine;

public class SceneIntroduceController : MonoBehaviour {

	//MenuController
	public GameObject obj_menu;
	private SceneMenuController menuController;
	//Sound
	public GameObject music;
	private BackgroundController musicController;
	//Text
	public GUIText text_Introduce;
	//Ball
	public GameObject ballIcon;
	private SpriteRenderer ballIconSprite;
	public Sprite[] Balls;
	private int ballId;
	private int ballPlay;
	public GUIText text_difficult;
	//Button
	private bool enterPlay = false;
	private bool enterBack = false;

	// Use this for initialization
	void Start () {
		musicController = music.GetComponent<BackgroundController> ();

		ballId = GameDatas.getBall ();
		ballIconSprite = ballIcon.GetComponent <SpriteRenderer> ();
		// ballId runs from 0 to maxBallId, so Balls needs maxBallId + 1 sprites; slot 0 matches
		// MapController's random-ball choice.
		ballIconSprite.sprite = Balls [ballId];

		// The stored value is zero-based, so 1 is added here and removed again in ButtonPlay.
		ballPlay = GameDatas.getBallPlay () + 1;
		switch (ballPlay) {
		case 1:
			text_difficult.text = "Easy";
			break;
		case 2:
			text_difficult.text = "Normal";
			break;
		case 3:
			text_difficult.text = "Hard";
			break;
		}
	}

	public void showText () {
		// menuController is fetched here and not in Start, so it is ready as soon as the menu
		// calls this method.
		menuController = obj_menu.GetComponent<SceneMenuController> ();
		switch (menuController.currenMap) {
		case 1:
			text_Introduce.text = "Pyramid of Giza";
			break;
		case 2:
			text_Introduce.text = "North Pole";
			break;
		case 3:
			text_Introduce.text = "Son Doong Cave";
			break;
		case 4:
			text_Introduce.text = "Valley";
			break;
		case 5:
			text_Introduce.text = "Volcano";
			break;
		}
	}

	public void EnterPlay () {
		enterPlay = true;
		musicController.PlaySoundButton ();
	}

	public void ExitPlay () {
		enterPlay = false;
	}

	public void ButtonPlay () {
		if (enterPlay) {
			GameDatas.setBall(ballId);
			GameDatas.setBallPlay(ballPlay - 1);
			GameDatas.saveDatas();
			// The scene index is the map number plus one, so map 1 loads scene 2 and map 5 loads
			// scene 6.
			Application.LoadLevel (menuController.currenMap+1);
		}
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

	public void ButtonNextBall () {
		musicController.PlaySoundButton ();
		// The index wraps around. For example, if maxBallId is 4, the sequence goes 4 → 0 and the
		// previous button goes 0 → 4.
		ballId ++;
		if (ballId > GameDatas.maxBallId) {
			ballId = 0;
		}
		ballIconSprite.sprite = Balls [ballId];
	}

	public void ButtonPreviousBall () {
		musicController.PlaySoundButton ();
		ballId --;
		if (ballId < 0) {
			ballId = GameDatas.maxBallId;
		}
		ballIconSprite.sprite = Balls [ballId];
	}

	public void ButtonNextBallPlay () {
		musicController.PlaySoundButton ();
		ballPlay ++;
		// ballPlay cycles from 1 to maxBallPlay. Only the values 1 to 3 have labels, so any higher
		// value leaves the old text in place.
		if (ballPlay > GameDatas.maxBallPlay) {
			ballPlay = 1;
		}
		switch (ballPlay) {
		case 1:
			text_difficult.text = "Easy";
			break;
		case 2:
			text_difficult.text = "Normal";
			break;
		case 3:
			text_difficult.text = "Hard";
			break;
		}
	}
	
	public void ButtonPreviousBallPlay () {
		musicController.PlaySoundButton ();
		ballPlay --;
		if (ballPlay < 1) {
			ballPlay = GameDatas.maxBallPlay;
		}
		switch (ballPlay) {
		case 1:
			text_difficult.text = "Easy";
			break;
		case 2:
			text_difficult.text = "Normal";
			break;
		case 3:
			text_difficult.text = "Hard";
			break;
		}
	}
}
