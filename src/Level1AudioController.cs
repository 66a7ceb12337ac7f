/*
 * Applies the stored sound settings when the level loads. Music starts or stops this object's own
 * AudioSource. Audio enables or disables the player, enemy, weapon manager and weapon sources,
 * which is the same set GCGamePaused toggles on pause.
 */
using UnityEngine;

public class Level1AudioController : MonoBehaviour {
private AudioSource PlayerAudio;
private AudioSource EnemyAudio;
private AudioSource AllosaurusAudio;
private AudioSource RaptorAudio;
private AudioSource WeaponManagerAudio;
private AudioSource[] WeaponAudios;
	
	void Awake () {
		PlayerAudio = GameObject.FindGameObjectWithTag ("Player").GetComponent<AudioSource>();
		EnemyAudio = GameObject.FindGameObjectWithTag ("Enemy").GetComponent<AudioSource>();
		WeaponManagerAudio = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponent<AudioSource>();
		WeaponAudios = GameObject.FindGameObjectWithTag ("WeaponManager").GetComponentsInChildren<AudioSource>();
		
		// A missing key reads as 0, so with no stored preference both music and effects start off.
		// Values other than 0 or 1 leave the sources as they are.
		if (PlayerPrefs.GetInt ("Music") == 1) {
			audio.Play ();
		} else if (PlayerPrefs.GetInt ("Music") == 0) {
			audio.Stop ();
		}
		if (PlayerPrefs.GetInt ("Audio") == 1) {
			PlayerAudio.enabled = true;
			EnemyAudio.enabled = true;
			WeaponManagerAudio.enabled = true;
			for(int a = 0; a < WeaponAudios.Length; a++){
				WeaponAudios [a].enabled = true;
			}
		} else if (PlayerPrefs.GetInt ("Audio") == 0) {
			PlayerAudio.enabled = false;
			EnemyAudio.enabled = false;
			WeaponManagerAudio.enabled = false;
			for(int a = 0; a < WeaponAudios.Length; a++){
				WeaponAudios [a].enabled = false;
			}
		}
	}
}
