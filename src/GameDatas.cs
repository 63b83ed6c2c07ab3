/*
 * Static accessors keep the Ball and BallPlay ints and the best times for each map and ball count
 * in PlayerPrefs; saveDatas flushes the changes.
 */
using UnityEngine;

public class GameDatas : MonoBehaviour {

	public static int maxBallId = 10, maxMaps = 5, maxBallPlay = 3;

	// join ball
	public static int getBall(){
		// Returns 0 when the key was never set.
		return PlayerPrefs.GetInt ("Ball");
	}
	public static void setBall(int value){
		PlayerPrefs.SetInt ("Ball", value);
	}
	// join ball
	public static int getBallPlay(){
		return PlayerPrefs.GetInt ("BallPlay");
	}
	public static void setBallPlay(int value){
		PlayerPrefs.SetInt ("BallPlay", value);
	}
	// Best Time
	public static float getBestTime(int mapId, int ballPlay){
		// The key joins both ids, so map 2 with ballPlay 3 gives "BestTime2Ball3"; an unset key
		// reads as 0.
		string keyTime = "BestTime" + mapId + "Ball" + ballPlay;
		return PlayerPrefs.GetFloat (keyTime);
	}
	public static void setBestTime(int mapId, int ballPlay, float value){
		string keyTime = "BestTime" + mapId + "Ball" + ballPlay;
		PlayerPrefs.SetFloat (keyTime, value);
	}

	public static void saveDatas(){
		PlayerPrefs.Save ();
	}
}
