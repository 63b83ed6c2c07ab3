/*
 * Panel for the platform's social features: sign-in, leaderboard, achievements and sign-out, plus
 * Back. Each button is armed by its Enter method, which plays the click sound, and disarmed by its
 * Exit method. The button runs its action only while armed. Back resets the menu's currentScene to
 * 0 and swaps the menu back in.
 */
using UnityEngine;

public class SceneLeaderboardController : MonoBehaviour {

	//MenuController
	public GameObject obj_menu;
	private SceneMenuController menuController;
	//Sound
	public GameObject music;
	private BackgroundController musicController;
	//Button
	private bool enterLogin = false;
	private bool enterLeaderboard = false;
	private bool enterAchievements = false;
	private bool enterLogout = false;
	private bool enterBack = false;

	// Use this for initialization
	void Start () {
		menuController = obj_menu.GetComponent<SceneMenuController> ();
		musicController = music.GetComponent<BackgroundController> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void EnterLogin () {
		enterLogin = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitLogin () {
		enterLogin = false;
	}
	
	public void ButtonLogin () {
		if (enterLogin) {
			Login();
		}
	}

	public void EnterLeaderboard () {
		enterLeaderboard = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitLeaderboard () {
		enterLeaderboard = false;
	}
	
	public void ButtonLeaderboard () {
		if (enterLeaderboard) {
			ShowLeaderboard();
		}
	}

	public void EnterAchievements () {
		enterAchievements = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitAchievements () {
		enterAchievements = false;
	}
	
	public void ButtonAchievements () {
		if (enterAchievements) {
			ShowAchievements();
		}
	}

	public void EnterLogout () {
		enterLogout = true;
		musicController.PlaySoundButton ();
	}
	
	public void ExitLogout () {
		enterLogout = false;
	}
	
	public void ButtonLogout () {
		if (enterLogout) {
			Logout();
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
	
	void Login () {
		// The callback is empty, so the result of sign-in is ignored and nothing in this panel
		// changes on success or failure.
		Social.localUser.Authenticate ((bool success) => {});
	}
	
	void ShowLeaderboard () {
		// Social.ShowLeaderboardUI opens the platform's built-in leaderboard screen; this panel
		// does not choose a specific board.
		Social.ShowLeaderboardUI ();
	}
	
	void ShowAchievements () {
		Social.ShowAchievementsUI ();
	}
	
	void Logout () {
		// Sign-out goes straight to the Google Play Games platform instance instead of through
		// Social, so it relies on that plugin being the active platform.
		GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
	}
}
