/*
 * Picks one of three music tracks at random and plays a button sound, and plays each only while
 * the sound setting is 0.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour {

	public AudioSource[] sounds;
	AudioSource soundButton;

	// Use this for initialization
	void Start () {
		soundButton = sounds [3];
		PlayMusic ();
	}
	
	public void PlayMusic(){
		if (GameSettings.getSound () == 0) {
			// The integer Range excludes 3, so index is 0 to 2 and never picks the button clip.
			int index = Random.Range (0, 3);
			sounds [index].Play ();
		} else {
			sounds [0].Stop ();
			sounds [1].Stop ();
			sounds [2].Stop ();
		}
	}

	public void PlaySoundButton(){
		if (GameSettings.getSound () == 0) {
			soundButton.Play ();
		}
	}
}
