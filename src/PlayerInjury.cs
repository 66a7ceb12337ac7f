using UnityEngine;

/// <summary>
/// Sits on a child of the Player and puts each hurt on screen as a copy of the blood effect object;
/// its BloodEffect fades the blood out and destroys the copy.
/// </summary>
public class PlayerInjury : MonoBehaviour {
public GameObject BloodEffectObject;
	
	public void PlayerHealth (int damage) {
		Instantiate (BloodEffectObject);
	}
}
