/*
 * Shows the level-failed panel when player health reaches zero. Update rebuilds the score, shots
 * and accuracy labels every frame from the kill count LevelController sends and from the on-screen
 * shot counter, so the panel is current when it appears. PlayerHeath subtracts damage. At zero or
 * below, it shows one ad, hides the player and controls, silences every AudioSource found in the
 * last Update and freezes time.
 */
using UnityEngine;
using System;

public class GCLevelFailed : MonoBehaviour {
public GameObject LevelFailedUI;
public GameObject Player;
public GameObject EasyTouchControls;
	
public GameObject GOScoreLabel;
public GameObject GOShotsLabel;
public GameObject GOAccuracyLabel;
public GameObject GOShotsGuiText;
	
private int IntEnemiesKilled;
private int Score;
private int BulletsFired;
private int Accuracy;
private int IntPlayerHealth = 100;
	
private AudioSource[] AllAudioSources;
	
private bool ShowAdOnce;
	
	void Awake () {
		LevelFailedUI.SetActive (false);
		Player.SetActive (true);
		EasyTouchControls.SetActive (true);
		Time.timeScale = 1.00f;
		// Starting health comes from the player's PlayerHealth component and replaces the default
		// of 100.
		IntPlayerHealth = Player.GetComponent < PlayerHealth >().TotalPlayerHealth;
	}
	
void Update () {
		// Refreshed each frame so that PlayerHeath silences the audio sources that exist at that
		// moment.
		AllAudioSources = GameObject.FindObjectsOfType<AudioSource> ();
		
		// TryParse leaves BulletsFired at 0 when the text is not a number, which then displays as
		// "000".
		int.TryParse (GOShotsGuiText.guiText.text, out BulletsFired);
		if (BulletsFired < 1) {
			Accuracy = Score / 1;
		}
		else {
			Accuracy =  Score / BulletsFired;
		}
		
		//Displays score to Main level complete menu display
		if (Score < 10) {
			GOScoreLabel.GetComponent<UILabel>().text = ("000");
		}
		else {
			GOScoreLabel.GetComponent<UILabel>().text = (Convert.ToString(Score));
		}
		
		//Displays bullets fired to Main level complete menu
		if (BulletsFired > 9 && BulletsFired < 100) {
			GOShotsLabel.GetComponent<UILabel>().text = ("0" + GOShotsGuiText.guiText.text);
		}
		if (BulletsFired > 0 && BulletsFired < 10) {
			GOShotsLabel.GetComponent<UILabel>().text = ("00" + GOShotsGuiText.guiText.text);
		}
		if (BulletsFired < 1) {
			GOShotsLabel.GetComponent<UILabel>().text = ("000");
		}
		
		if (BulletsFired > 99) {
			GOShotsLabel.GetComponent<UILabel>().text = (GOShotsGuiText.guiText.text);
		}
		
		//Displays accuracy label in main level complete menu
		if (Accuracy <= 0) {
			// Same clamping as the level-complete screen, except that zero shows as "000 %".
			GOAccuracyLabel.GetComponent<UILabel>().text = ("000 %");
		}
		else if (Accuracy < 10) {
			GOAccuracyLabel.GetComponent<UILabel>().text = ("0" + Convert.ToString(Accuracy) + " %");
		}
		else if (Accuracy > 100) {
			GOAccuracyLabel.GetComponent<UILabel>().text = ("100 %");
		}
		else {
			GOAccuracyLabel.GetComponent<UILabel>().text = (Convert.ToString(Accuracy) + " %");
		}
	}
	
public void PlayerHeath (int damage) {
		IntPlayerHealth -= damage;
		// ShowAdOnce is true only if an earlier call left health above zero, so the ad shows on
		// the first fatal hit alone. Later calls still repeat the panel, audio and time steps.
		if (IntPlayerHealth > 0) {
			ShowAdOnce = true;
		}
		if (IntPlayerHealth <= 0) {
			if (ShowAdOnce) {
				ShowAdOnce = false;
				ShowInterstitialAds ();
			}
			LevelFailedUI.SetActive (true);
			Player.SetActive (false);
			EasyTouchControls.SetActive (false);
			for (int i=0; i<AllAudioSources.Length; i++) {
				AllAudioSources [i].volume = 0;
				AllAudioSources [i].audio.Stop ();
				AllAudioSources [i].enabled = false;
			}
			Time.timeScale = 0.00f;
		}
	}
	
	public void EnemiesKilled (int intEnemyKilled) {
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
	}
	
public void RestartLevel () {
		Application.LoadLevel (Application.loadedLevel);
	}
	
public void MainMenu () {
		ShowInterstitialAds ();
		Application.LoadLevel ("MainMenu");
	}
	
	private void ShowInterstitialAds () {
		AdMob.showInterstitial ();
	}
}
