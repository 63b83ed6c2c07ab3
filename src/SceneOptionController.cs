/*
 * Option panel where the player picks a ball and a ball count and toggles sound. Ball and count
 * changes stay in fields and are written to GameDatas only when Back is pressed; the sound toggle
 * is saved immediately. Start finds the menu by the "MenuController" tag. Unlike the other panels,
 * EnterBack plays no click.
 */
using UnityEngine;

public class SceneOptionController : MonoBehaviour {

	//MenuController
	private GameObject obj_menu;
	private SceneMenuController menuController;
	//Ball
	public GameObject ballIcon;
	private SpriteRenderer ballIconSprite;
	public Sprite[] Balls;
	private int ballId;
	private int ballPlay;
	public GUIText text_ballPlay;
	//Sound
	public GameObject buttonSound;
	public Sprite[] soundSprite;

	//Button
	private bool enterBack = false;

	// Use this for initialization
	void Start () {
		obj_menu = GameObject.FindGameObjectWithTag ("MenuController");
		menuController = obj_menu.GetComponent<SceneMenuController> ();

		ballId = GameDatas.getBall ();
		ballIconSprite = ballIcon.GetComponent <SpriteRenderer> ();
		// Balls is indexed from 0 to maxBallId, so it needs maxBallId + 1 sprites.
		ballIconSprite.sprite = Balls [ballId];

		// The stored count is zero-based, so a stored 0 shows "1 ball(s)".
		ballPlay = GameDatas.getBallPlay () + 1;
		text_ballPlay.text = ballPlay + " ball(s)";

		buttonSound.GetComponent<UnityEngine.UI.Image> ().sprite = soundSprite [GameSettings.getSound()];
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void EnterBack () {
		enterBack = true;
	}

	public void ExitBack () {
		enterBack = false;
	}

	/// <summary>
	/// This is the only place ball changes are saved; a panel left any other way keeps the old
	/// stored values. One is subtracted to restore zero-based storage.
	/// </summary>
	public void ButtonBack () {
		if (enterBack) {
			menuController.currentScene = 0;
			GameDatas.setBall(ballId);
			GameDatas.setBallPlay(ballPlay - 1);
			GameDatas.saveDatas();
			obj_menu.SetActive (true);
			gameObject.SetActive (false);
		}
	}

	public void ButtonNextBall () {
		ballId ++;
		// Wraps the index. For example, with maxBallId 4, the sequence goes 4 → 0, and the
		// previous button goes 0 → 4.
		if (ballId > GameDatas.maxBallId) {
			ballId = 0;
		}
		ballIconSprite.sprite = Balls [ballId];
	}

	public void ButtonPreviousBall () {
		ballId --;
		if (ballId < 0) {
			ballId = GameDatas.maxBallId;
		}
		ballIconSprite.sprite = Balls [ballId];
	}

	public void ButtonNextBallPlay () {
		ballPlay ++;
		// The count cycles from 1 to maxBallPlay; for example, with maxBallPlay 3, the sequence
		// goes 3 → 1.
		if (ballPlay > GameDatas.maxBallPlay) {
			ballPlay = 1;
		}
		text_ballPlay.text = ballPlay + " ball(s)";
	}
	
	public void ButtonPreviousBallPlay () {
		ballPlay --;
		if (ballPlay < 1) {
			ballPlay = GameDatas.maxBallPlay;
		}
		text_ballPlay.text = ballPlay + " ball(s)";
	}

	/// <summary>
	/// This only flips and saves the setting and updates the icon. It does not start or stop music,
	/// unlike the menu's ButtonOption.
	/// </summary>
	public void ButtonSound () {
		if (GameSettings.getSound() == 0) {
			GameSettings.setSound(1);
			GameSettings.saveSetting();
		} else {
			GameSettings.setSound(0);
			GameSettings.saveSetting();
		}
		buttonSound.GetComponent<UnityEngine.UI.Image> ().sprite = soundSprite [GameSettings.getSound()];
	}
}
