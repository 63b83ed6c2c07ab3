/*
 * Runs one maze level: a countdown, then a play timer, ball spawning, pause panels, the win
 * sequence and an ad after winning. Start reads the chosen ball and ball count from GameDatas and
 * spawns the balls. Update counts timeLook down one step per second and then starts the timer,
 * which only runs while isPause is false. FindStar sets isWin once ballFinish equals ballPlay;
 * ballFinish is not changed in this class. After that, Update calls Win, which pauses the game and
 * opens the win panel, and half a second later ShowAd runs once.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MapController : MonoBehaviour {

	//Variable
	public int mapId;
	public int ballId;
	public int ballPlay;
	public int ballFinish;
	public int ballTrap;
	//Load
	public bool isLoaded;
	//Start
	public bool isStart;
	//Pause
	public bool isPause;
	//Win
	public bool isWin;
	private bool isCounting;
	private float timePause = 3;
	//Play Time
	public float playTime;
	private int timeLook = 5;
	/// <summary>
	/// Seconds left in the current countdown step; it is reset to 1 after each step.
	/// </summary>
	private float timeLookCount = 1f;
	//Text
	public GUIText text_playTime;
	public GUIText text_lookTime;
	//Ball
	public GameObject[] PFB_Ball;
	//StartPos
	public GameObject[] startPos;
	//Sound
	public AudioSource[] sounds;
	private AudioSource soundButton;
	private AudioSource soundCount;
	private AudioSource soundWin;
	//Sprite
	public Sprite ballOn;
	public Sprite ballOff;
	//Exit Map
	public GameObject PFB_Exit_Map;
	//Replay
	public GameObject PFB_Replay;
	//Win
	public GameObject PFB_Win;
	//Ads
	bool isAd = false;
	/// <summary>
	/// Delay in seconds between isWin becoming true and the single ShowAd call.
	/// </summary>
	float timeAd = 0.5f;

	// Use this for initialization
	void Start () {
		text_playTime.text = "Time: 0.0";
		text_lookTime.text = "" + timeLook;
		//Sound
		soundButton = sounds[3];
		soundCount = sounds[4];
		soundWin = sounds[5];
		PlayMusic ();
		//Ball
		ballId = GameDatas.getBall ();
		// The stored count is zero-based, so a stored 0 gives one ball and a stored 2 gives three.
		ballPlay = GameDatas.getBallPlay () + 1;
		SpawnBall ();
		PFB_Exit_Map.SetActive (false);
		PFB_Replay.SetActive (false);
		PFB_Win.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if (!isStart) {
			timeLookCount -= Time.deltaTime;
			// With timeLook at 5, this branch fires about once per second and reaches 0 after
			// about five seconds, playing a tick each time when the sound setting is 0.
			if (timeLookCount <= 0) {
				if(GameSettings.getSound() == 0){
					soundCount.Play();
				}
				timeLook--;
				text_lookTime.text = "" + timeLook;
				timeLookCount = 1;
			}
			if(timeLook <= 0){
				isStart = true;
				isCounting = true;
				text_lookTime.text = "";
			}
		}
		if (isStart && !isPause) {
			if (isCounting) {
				playTime += Time.deltaTime;
				text_playTime.text = "Time: " + playTime.ToString("F1");
			}
			// This runs every unpaused frame once isWin is set, but Win does nothing after its
			// first call because it sets isPause.
			if (isWin) {
				isCounting = false;
				Win();
			}
		}
		// This check is outside the pause test, so the ad delay keeps counting while the win panel
		// pauses the game.
		if (isWin && !isAd) {
			timeAd -= Time.deltaTime;
			if (timeAd <= 0) {
					ShowAd ();
					isAd = true;
			}
		}
	}

	public void FindStar () {
		if (ballFinish == ballPlay) {
			isWin = true;
		}
	}

	private void SpawnBall () {
		for (int i=0; i<ballPlay; i++) {
			if (ballId == 0) {
				// A ballId of 0 means a random ball for each spawn. Integer Random.Range excludes
				// its upper bound, so indices run from 1 to maxBallId − 1. startPos needs at least
				// ballPlay entries.
				int randomBall = Random.Range(1, GameDatas.maxBallId);
				Instantiate (PFB_Ball [randomBall], startPos [i].transform.position, Quaternion.Euler (Vector3.zero));
			} else {
				// A ballId of n uses prefab n − 1, so slot 0 of PFB_Ball is reached only through
				// this branch.
				Instantiate (PFB_Ball [ballId - 1], startPos [i].transform.position, Quaternion.Euler (Vector3.zero));
			}
		}
	}

	public void ButtonMenu () {
		if (!isPause && isStart) {
			PlaySoundButton();
			isPause = true;
			PFB_Exit_Map.SetActive (true);
		}
	}

	public void ButtonReplay () {
		if (!isPause && isStart) {
			PlaySoundButton();
			isPause = true;
			PFB_Replay.SetActive (true);
		}
	}

	private void Win () {
		if (!isPause && isStart) {
			if(GameSettings.getSound() == 0){
				soundWin.Play();
			}
			isPause = true;
			PFB_Win.SetActive (true);
			SceneWinController winController = PFB_Win.GetComponent<SceneWinController> ();
			winController.ShowWin ();
		}
	}

	public void PlaySoundButton () {
		if (GameSettings.getSound() == 0) {
			soundButton.Play ();
		}
	}

	public void PlayMusic () {
		if (GameSettings.getSound() == 0) {
			// Integer Random.Range(0, 3) picks one of the three music tracks, in slots 0, 1 or 2.
			int soundRandom = Random.Range(0, 3);
			sounds[soundRandom].Play();
		} else {
			sounds[0].Stop();
			sounds[1].Stop();
			sounds[2].Stop();
		}
	}

	public void ShowAd ()
	{
		int randomAd = Random.Range (0, 2);
		// After a win an ad is always attempted; otherwise there is a 50% chance. The order tried
		// is the default placement, then "zone1", then the StartApp wrapper.
		if(isWin){
			randomAd = 1;
		}
		if (randomAd == 1) {
			if (Advertisement.isReady())
			{
				Advertisement.Show();
			}
			else if(Advertisement.isReady("zone1")){
				Advertisement.Show("zone1");
			}
			else
			{
					StartApp.StartAppWrapper.showAd ();
					StartApp.StartAppWrapper.loadAd ();
			}
		}
	}
}
