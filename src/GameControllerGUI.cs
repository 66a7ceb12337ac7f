/*
 * Runs the in-level HUD. Awake starts a centered banner ad and reads the starting health from the
 * player. Update copies the score, the health and the ammo text into their labels every frame.
 */
using UnityEngine;
using System;

public class GameControllerGUI : MonoBehaviour {

public GameObject GOScoreLabel;
public GameObject GOHealthLabel;
public GameObject GOAmmoLabel;
public GameObject GOAmmoGuiText;

private int IntEnemiesKilled;
private int Score;
private int Accuracy;
private int PlayerHealthInt = 100;

	void Awake () {
		ShowBannerAds ();
		PlayerHealthInt = GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHealth>().TotalPlayerHealth;
	}
	
	void ShowBannerAds () {
		AdMob.SetLayoutPosition (Gravity.CENTER_HORIZONTAL);
		AdMob.SetBannerPosition (Gravity.CENTER_HORIZONTAL);
		AdMob.startAdMob ();
	}

	void Update () {
		GOScoreLabel.GetComponent<UILabel>().text = (Convert.ToString(Score));
		GOHealthLabel.GetComponent<UILabel>().text = (Convert.ToString(PlayerHealthInt));
		GOAmmoLabel.GetComponent<UILabel>().text = (GOAmmoGuiText.guiText.text);
	}
	
	public void PlayerHealth (int damage) {
		PlayerHealthInt -= damage;
	}
	
public void EnemiesKilled (int intEnemyKilled) {
		IntEnemiesKilled = intEnemyKilled;
		Score = IntEnemiesKilled * 100;
		// SendMessage calls EnemiesInScene on every component of this GameObject that has it. That
		// includes LevelController, which fetches this component from the same object.
		gameObject.SendMessage ("EnemiesInScene", IntEnemiesKilled);
	}
}
