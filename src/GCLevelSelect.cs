/*
 * Drives the level-select screen. Awake hides ads, unfreezes time, applies the music preference
 * and resets the stored level to Level 1 Day. Each level button shows an ad, swaps the menu for a
 * loading icon, stores that level as Day and starts loading its scene asynchronously.
 */
using UnityEngine;

public class GCLevelSelect : MonoBehaviour {
public GameObject LoadingIcon;
public GameObject SpriteLabel;
public GameObject ScrollViewButtons;
public GameObject ScrollBar;
	
	void ShowInterstitialAds () {
		AdMob.showInterstitial ();
	}
	
	void HideAds () {
		AdMob.Hide ();
	}
	
	void Awake () {
		LoadingIcon.SetActive (false);
		HideAds ();
		Time.timeScale = 1.00f;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so music stays stopped until Music is
		// set to 1.
		if (PlayerPrefs.GetInt ("Music") == 1) {
			audio.Play ();
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			audio.Stop ();
		}
		
		PlayerPrefs.SetInt ("LevelNumber", 1);
		PlayerPrefs.SetString ("LevelType", "Day");
	}

	void Start () {
		if (GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen ("Level Select");
		}
	}

	void Update () {
		// GetKey is true on every frame the key is held, so the ad call and the load can repeat
		// until the scene changes.
		if (Input.GetKey (KeyCode.Escape)) {
			ShowInterstitialAds ();
			Application.LoadLevel("MainMenu");
		}
	}
	
public void Level1 () {
		ShowInterstitialAds ();
		LoadingIcon.SetActive (true);
		SpriteLabel.SetActive (false);
		ScrollViewButtons.SetActive (false);
		ScrollBar.SetActive (false);
		
		// These are stored before loading so that LevelController in the new scene reads this
		// level and day setting in its Awake.
		PlayerPrefs.SetInt ("LevelNumber", 1);
		PlayerPrefs.SetString ("LevelType", "Day");
		Application.LoadLevelAsync ("Level1_ResidentialLP_Day");
	}
	
public void Level2 () {
		ShowInterstitialAds ();
		LoadingIcon.SetActive (true);
		SpriteLabel.SetActive (false);
		ScrollViewButtons.SetActive (false);
		ScrollBar.SetActive (false);
		
		PlayerPrefs.SetInt ("LevelNumber", 2);
		PlayerPrefs.SetString ("LevelType", "Day");
		Application.LoadLevelAsync ("Level2_CityLP_Day");
	}
	
public void Level3 () {
		ShowInterstitialAds ();
		LoadingIcon.SetActive (true);
		SpriteLabel.SetActive (false);
		ScrollViewButtons.SetActive (false);
		ScrollBar.SetActive (false);
		
		PlayerPrefs.SetInt ("LevelNumber", 3);
		PlayerPrefs.SetString ("LevelType", "Day");
		Application.LoadLevelAsync ("Level3_DestroyedCity");
	}
}
