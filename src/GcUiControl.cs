/*
 * Routes on-screen button presses to the active weapon. Update looks the weapons up by tag every
 * frame, and tag lookup finds only active objects, so after a switch only the weapon now in use is
 * found. Each button method messages the first weapon found, in handgun, assault rifle, sniper
 * rifle order. The Fire preference mirrors the fire state as 1 or 0.
 */
using UnityEngine;
using System;

public class GcUiControl : MonoBehaviour {
private GameObject HandGun;
private GameObject AssaultRifle;
private GameObject SniperRifle;
private GameObject WeaponManager;
private GameObject Player;
private CharacterController PlayerChrController;
private GCGamePaused GCGamePausedScript;
	
	void Awake () {
		HandGun = GameObject.FindGameObjectWithTag ("Deagle");
		WeaponManager = GameObject.FindGameObjectWithTag ("WeaponManager");
		Player = GameObject.FindGameObjectWithTag ("Player");
		PlayerChrController = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterController>();
		GCGamePausedScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GCGamePaused>();
	}

	void Start () {
	
	}
	
/// <summary>
/// Refreshed every frame so the button methods follow the weapon switches made by WeaponManager.
/// </summary>
void Update () {
		HandGun = GameObject.FindGameObjectWithTag ("Deagle");
		AssaultRifle = GameObject.FindGameObjectWithTag ("AssaultRifle");
		SniperRifle = GameObject.FindGameObjectWithTag ("SniperRifle");
		WeaponManager = GameObject.FindGameObjectWithTag ("WeaponManager");
	}
	
public void WeaponFire () {
		// The handgun has priority; the assault rifle receives input only when no Deagle-tagged
		// object is found, and the sniper rifle when neither is.
		if (HandGun) {
			HandGun.SendMessage ("FireButtonPressed");
			PlayerPrefs.SetInt ("Fire", 1);
		} else if (AssaultRifle) {
			AssaultRifle.SendMessage ("FireButtonPressed");
			PlayerPrefs.SetInt ("Fire", 1);
		} else if (SniperRifle) {
			SniperRifle.SendMessage ("FireButtonPressed");
			PlayerPrefs.SetInt ("Fire", 1);
		}
		// Logs the name of the GameObject this component sits on, not the name of the weapon that
		// was fired.
		Debug.Log ("Game Object Name: " + name);
	}
	
/// <summary>
/// Only the assault rifle receives fire messages through this method; the other weapons get fire
/// input only from WeaponFire.
/// </summary>
public void WeaponKeepFiring () {
		if (AssaultRifle) {
			AssaultRifle.SendMessage ("FireButtonPressed");
			PlayerPrefs.SetInt ("Fire", 1);
		}	
	}
	
public void Zoom () {
		if (HandGun) {
			HandGun.SendMessage ("AimButtonClicked");
		} else if (AssaultRifle) {
			AssaultRifle.SendMessage ("AimButtonClicked");
		} else if (SniperRifle) {
			SniperRifle.SendMessage ("AimButtonClicked");
		}
	}
	
public void Reload () {
		if (HandGun) {
			HandGun.SendMessage ("ReloadButtonClicked");
		} else if (AssaultRifle) {
			AssaultRifle.SendMessage ("ReloadButtonClicked");
		} else if (SniperRifle) {
			SniperRifle.SendMessage ("ReloadButtonClicked");
		}
	}
	
public void ChangeWeapon () {
		// WeaponManager decides which weapon comes next; the next Update picks up the newly active
		// weapon by tag.
		WeaponManager.SendMessage ("SwitchToNextWeapon");
	}
	
public void NotFiring () {
		if (HandGun) {
			HandGun.SendMessage ("FireButtonNotPressed");
			PlayerPrefs.SetInt ("Fire", 0);
		} else if (AssaultRifle) {
			AssaultRifle.SendMessage ("FireButtonNotPressed");
			PlayerPrefs.SetInt ("Fire", 0);
		} else if (SniperRifle) {
			SniperRifle.SendMessage ("FireButtonNotPressed");
			PlayerPrefs.SetInt ("Fire", 0);
		}
	}
}
