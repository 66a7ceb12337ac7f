/*
 * Runs the wave cycle and the level-complete screen. Each frame Update activates the spawn-point
 * groups and sets the Spawner size for the current wave. Once no object tagged Enemy is active, it
 * freezes time, shows the result panel with score, shots and accuracy, and shows one ad.
 * LevelController supplies the kill count through EnemiesKilled. NextMission advances the static
 * wave counter, reloads the scene for waves 2 to 5, and after wave 5 steps the stored level and
 * day/night settings.
 */
using UnityEngine;
using System;

public class GCLevelComplete : MonoBehaviour {
public GameObject LevelCompleteUI;
public GameObject Player;
public GameObject EasyTouchControls;

private static int LevelId = 1;
/// <summary>
/// Static, so the value survives a scene reload; NextMission relies on this to carry the wave
/// number into the reloaded scene.
/// </summary>
private static int WaveId = 1;

private GameObject[] EnemiesRemaining;
private GameObject[] CrocodilesRemaining;
private GameObject[] AllosaurusRemaining;
private GameObject[] RaptorsRemaining;

public GameObject GOScoreLabel;
public GameObject GOShotsLabel;
public GameObject GOAccuracyLabel;
public GameObject GOShotsGuiText;

public GameObject SpawnPoints1_5;
public GameObject SpawnPoints6_10;
public GameObject SpawnPoints11_15;
public GameObject SpawnPoints16_20;

	private Spawner SpawnerScript;
	
private int IntEnemiesKilled;
private int Score;
private int BulletsFired;
private int Accuracy;

/// <summary>
/// Set while enemies are alive and cleared when the ad is shown, so the ad runs once each time the
/// enemy count reaches zero, not on every frame after that.
/// </summary>
private bool ShowAdOnce;
	
	private void ShowInterstitialAds () {
		AdMob.showInterstitial ();
	}
	
	void Awake () {
		LevelCompleteUI.SetActive (false);
		Player.SetActive (true);
		EasyTouchControls.SetActive (true);
		Time.timeScale = 1.00f;
		SpawnerScript = GetComponent <Spawner>();
	}

void Update () {
		// Wave 1 uses only the enemies already placed in the scene. Each later wave activates one
		// more group of five spawn points and raises totalUnits by 5; for example, wave 3
		// activates two groups for 10 units.
		switch (WaveId) {
		case 1:
			SpawnerScript.enabled = false;
			break;
		case 2:
			SpawnPoints1_5.SetActive (true);
			SpawnerScript.totalUnits = 5;
			SpawnerScript.enabled = true;
			break;
		case 3:
			SpawnPoints1_5.SetActive (true);
			SpawnPoints6_10.SetActive (true);
			SpawnerScript.totalUnits = 10;
			SpawnerScript.enabled = true;
			break;
		case 4:
			SpawnPoints1_5.SetActive (true);
			SpawnPoints6_10.SetActive (true);
			SpawnPoints11_15.SetActive (true);
			SpawnerScript.totalUnits = 15;
			SpawnerScript.enabled = true;
			break;
		case 5:
			SpawnPoints1_5.SetActive (true);
			SpawnPoints6_10.SetActive (true);
			SpawnPoints11_15.SetActive (true);
			SpawnPoints16_20.SetActive (true);
			SpawnerScript.totalUnits = 20;
			SpawnerScript.enabled = true;
			break;
		}
		
		EnemiesRemaining = GameObject.FindGameObjectsWithTag ("Enemy");
		
		if (EnemiesRemaining.Length > 0) {
			ShowAdOnce = true;
		}
		// Update keeps running while the time scale is 0, so this branch repeats every frame and
		// keeps the labels current.
		if (EnemiesRemaining.Length <= 0) {
			LevelCompleteUI.SetActive (true);
			Player.SetActive (false);
			EasyTouchControls.SetActive (false);
			Time.timeScale = 0.00f;
			
			if (ShowAdOnce) {
				ShowAdOnce = false;
				ShowInterstitialAds ();
			}
			
			// Convert.ToInt32 throws FormatException if the shot counter text is not a whole
			// number.
			BulletsFired = Convert.ToInt32 (GOShotsGuiText.guiText.text);
			// Accuracy is the integer percent of score per shot. Score is kills times 100, so 3
			// kills over 12 shots gives 300 / 12 = 25. With no shots, the score itself is used.
			if (BulletsFired < 1) {
					Accuracy = Score / 1;
				}
				else {
					Accuracy =  Score / BulletsFired;
				}
			
							//Displays score to Main level complete menu display
							if (Score < 10) {
								// Score only moves in steps of 100, so this branch is reached only
								// for a score of 0.
								GOScoreLabel.GetComponent<UILabel>().text = ("000");
							}
							else {
								GOScoreLabel.GetComponent<UILabel>().text = (Convert.ToString(Score));
							}
			
							//Displays bullets fired to Main level complete menu
							if (BulletsFired > 9 && BulletsFired < 100) {
								// Pads the raw counter text to three digits: 42 shows as "042", 7
								// as "007" and 0 as "000", while 100 or more is shown unchanged.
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
								// Accuracy is clamped for display: 0 or less shows "00 %", 5 shows
								// "05 %", and anything above 100 shows "100 %".
								GOAccuracyLabel.GetComponent<UILabel>().text = ("00 %");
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
}
	
/// <summary>
/// LevelController calls this every frame with the kill count; each kill is worth 100 points.
/// </summary>
public void EnemiesKilled (int intEnemyKilled) {
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
	}
	
public void RestartLevel () {
		ShowInterstitialAds ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
public void MainMenu () {
		ShowInterstitialAds ();
		Application.LoadLevel ("MainMenu");
	}
	
public void NextMission () {
		ShowInterstitialAds ();
		// Each scene plays five waves. Past wave 5, WaveId resets to 1 and the prefs step from
		// Level 1 Day to Level 1 Night, Level 2 Day, Level 2 Night, Level 3 Day and Level 3 Night,
		// then back to Level 1 Day. LevelController reads these prefs on load to set the lights
		// and skybox.
		WaveId++;
		if (WaveId < 6) {
			Application.LoadLevel (Application.loadedLevel);
		}
		else if (WaveId >= 6) {
			WaveId = 1;
			// A LevelNumber outside 1 to 3, or a LevelType other than Day or Night, matches no
			// branch, so no scene is loaded.
			if (PlayerPrefs.GetInt("LevelNumber") == 1) {
				if (PlayerPrefs.GetString ("LevelType") == "Night") {
					PlayerPrefs.SetInt ("LevelNumber", 2);
					PlayerPrefs.SetString ("LevelType", "Day");
					Application.LoadLevel ("Level2_CityLP_Day");
				}
				else if (PlayerPrefs.GetString ("LevelType") == "Day") {
					PlayerPrefs.SetString ("LevelType", "Night");
					Application.LoadLevel (Application.loadedLevel);
				}
			}
			else if (PlayerPrefs.GetInt("LevelNumber") == 2) {
				if (PlayerPrefs.GetString ("LevelType") == "Night") {
					PlayerPrefs.SetString ("LevelType", "Day");
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Level3_DestroyedCity");
				}
				else if (PlayerPrefs.GetString ("LevelType") == "Day") {
					PlayerPrefs.SetString ("LevelType", "Night");
					Application.LoadLevel (Application.loadedLevel);
				}
			}
			else if (PlayerPrefs.GetInt("LevelNumber") == 3) {
				if (PlayerPrefs.GetString ("LevelType") == "Night") {
					PlayerPrefs.SetString ("LevelType", "Day");
					PlayerPrefs.SetInt ("LevelNumber", 1);
					Application.LoadLevel ("Level1_ResidentialLP_Day");
				}
				else if (PlayerPrefs.GetString ("LevelType") == "Day") {
					PlayerPrefs.SetString ("LevelType", "Night");
					Application.LoadLevel (Application.loadedLevel);
				}
			}
		}
	}
}
