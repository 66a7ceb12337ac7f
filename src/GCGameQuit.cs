using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Listens for the Escape key to open the quit prompt and pauses play while it is shown.
/// </summary>
public class GCGameQuit : MonoBehaviour {
public GameObject QuitUI;
public GameObject MainMenuUI;
public GameObject EasyTouchControls;
	
	private void ShowInterstitialAds () {
		AdMob.showInterstitial ();
	}
	
void Update () {
		// GetKeyDown is true only in the frame the key goes down, so the ad call and UI toggles
		// run once a press.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			ShowInterstitialAds ();
			QuitUI.gameObject.SetActive (true);
			MainMenuUI.gameObject.SetActive (false);
			EasyTouchControls.SetActive (false);
			Time.timeScale = 0.00f;
		}
	}
	
public void GameQuit () {
		ShowInterstitialAds ();
		Application.Quit ();
	}
public void DoNotQuit () {
		ShowInterstitialAds ();
		MainMenuUI.gameObject.SetActive (true);
		EasyTouchControls.SetActive (true);
		QuitUI.gameObject.SetActive (false);
		// Undoes the zero time scale set when the prompt opened.
		Time.timeScale = 1.00f;
	}
public void RateUs () {
		ShowInterstitialAds ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.arcadeshooter");
	}
	
	IEnumerator WaitForAd () {
		yield return new WaitForSeconds (2.0f);
		Application.Quit ();
	}
}
