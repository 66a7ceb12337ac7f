// Stand-in for the first-person weapon kit: a weapon script on each weapon object and a weapon
// manager over them. The game reaches them by SendMessage only.
using System;
using UnityEngine;

public class Weapon : MonoBehaviour {
	public GameObject bullet;
	public bool automatic;
	public int clipSize = 7;
	public GameObject ammoGuiText;
	public GameObject shotsGuiText;
	public bool aiming;
	int clip;
	bool triggerHeld;

	void Awake () { clip = clipSize; }

	// The weapon in hand shows its clip.
	void Update () { ammoGuiText.guiText.text = Convert.ToString (clip); }

	// A handgun fires once a press, an automatic at every call; each round is counted in the
	// level's shots fired and leaves as a bullet. The clip shows at the next Update.
	void FireButtonPressed () {
		if (clip < 1 || (triggerHeld && !automatic)) {
			return;
		}
		triggerHeld = true;
		clip--;
		shotsGuiText.guiText.text = Convert.ToString (Convert.ToInt32 (shotsGuiText.guiText.text) + 1);
		GameObject round = (GameObject)Instantiate (bullet);
		round.transform.position = transform.position;
		Destroy (round, 2);
	}

	void FireButtonNotPressed () { triggerHeld = false; }

	void AimButtonClicked () { aiming = !aiming; }

	void ReloadButtonClicked () { clip = clipSize; }
}

public class WeaponManager : MonoBehaviour {
	public GameObject[] weapons;
	int inHand;

	void SwitchToNextWeapon () {
		weapons [inHand].SetActive (false);
		inHand = (inHand + 1) % weapons.Length;
		weapons [inHand].SetActive (true);
	}
}
