/*
 * Stores the Sound flag in PlayerPrefs; an unset key reads 0, and callers play sound only at 0.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	public static int getSound(){
		return PlayerPrefs.GetInt ("Sound");
	}
	public static void setSound(int value){
		PlayerPrefs.SetInt ("Sound", value);
	}

	public static void saveSetting(){
		PlayerPrefs.Save ();
	}
}
