/*
 * Pauses and resumes play. PauseGame shows the pause panel, hides the player and touch controls,
 * freezes time with a time scale of 0, stops this object's own AudioSource, disables the audio
 * sources cached in Awake, and then shows an interstitial ad. ResumeGame undoes each of those
 * steps. Awake must run before either call, because both methods use the cached sources.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GCGamePaused : MonoBehaviour {
public GameObject PauseUI;
public GameObject Player;
public GameObject EasyTouchControls;
private AudioSource PlayerAudio;
private AudioSource EnemyAudio;
private AudioSource AllosaurusAudio;
private AudioSource RaptorAudio;
private AudioSource WeaponManagerAudio;
private AudioSource[] WeaponAudios;
	
	/// <summary>
	/// Caches the AudioSource on the object tagged Player and the one on a single object tagged
	/// Enemy. It also caches every AudioSource under the WeaponManager, including the
	/// WeaponManager's own.
	/// </summary>
	void Awake () {
		PlayerAudio = GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource>();
		EnemyAudio = GameObject.FindGameObjectWithTag ("Enemy").GetComponent<AudioSource>();
		WeaponManagerAudio = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponent<AudioSource>();
		WeaponAudios = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponentsInChildren<AudioSource>();
	}
	
public void ResumeGame () {
	
		Player.SetActive (true);
		PauseUI.SetActive (false);
		EasyTouchControls.SetActive (true);
		
		Time.timeScale = 1.00f;
		audio.Play ();
		PlayerAudio.enabled = true;
		EnemyAudio.enabled = true;
		WeaponManagerAudio.enabled = true;
		for(int a = 0; a < WeaponAudios.Length; a++){
			WeaponAudios [a].enabled = true;
		}
	}
	
public void PauseGame () {
		PauseUI.SetActive (true);
		Player.SetActive (false);
		EasyTouchControls.SetActive (false);
		
		Time.timeScale = 0.00f;
		audio.Stop ();
		PlayerAudio.enabled = false;
		EnemyAudio.enabled = false;
		WeaponManagerAudio.enabled = false;
		for(int a = 0; a < WeaponAudios.Length; a++){
			WeaponAudios [a].enabled = false;
		}
		ShowInterstitialAds ();
	}
	
	private void ShowInterstitialAds () {
		AdMob.showInterstitial ();
	}
	
public void MainMenu () {
		ShowInterstitialAds ();
		Application.LoadLevel ("MainMenu");
		// Time scale is global and persists across scene loads, so it is reset to 1 here;
		// otherwise the menu would open frozen after PauseGame.
		Time.timeScale = 1.00f;
	}
	
	IEnumerator WaitForPauseButtonActivation () {
		yield return new WaitForSeconds (0.08f);
		Time.timeScale = 0.00f;
	}
}
