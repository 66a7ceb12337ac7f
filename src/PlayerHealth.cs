using UnityEngine;

/// <summary>
/// The player's health. GameControllerGUI and GCLevelFailed start from the full health; each hit
/// from EnemyAnimations.PlayerIsHit is taken off.
/// </summary>
public class PlayerHealth : MonoBehaviour {
public int TotalPlayerHealth = 100;
private int PlayerHealthInt;
	
	void Awake () {
		PlayerHealthInt = TotalPlayerHealth;
	}
	
	public void PlayerIsHurt (int damage) {
		PlayerHealthInt -= damage;
	}
}
