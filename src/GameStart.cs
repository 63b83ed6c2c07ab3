/*
 * Keeps the screen awake, initializes the ad services, activates Play Games and signs in, then
 * loads scene 1 after three seconds.
 */
using UnityEngine;
using GooglePlayGames;

public class GameStart : MonoBehaviour {
	
	private float timeCount = 3f;
	
	// Use this for initialization
	void Awake () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// quang cao
		if (UnityEngine.Advertisements.Advertisement.isSupported){
			UnityEngine.Advertisements.Advertisement.allowPrecache = true;
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
		
		StartApp.StartAppWrapper.loadAd ();
	}
	void Start(){
		// Activating makes Play Games the Social platform, so the Authenticate call below goes to
		// it.
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
		});	
	}
	// Update is called once per frame
	void Update () {
		timeCount -= Time.deltaTime;
		if (timeCount <= 0) {
			Application.LoadLevel(1);
		}
	}
}
