/*
 * Loads an ad at startup; on Escape release, lets the ad wrapper handle the back press before
 * quitting.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	private void Start ()
	{
		StartApp.StartAppWrapper.loadAd();
	}

	private void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!StartApp.StartAppWrapper.onBackPressed (this.gameObject.name))
				exit ();
		}
	}

	private void exit ()
	{
		Application.Quit();
	}
}
