/*
 * Sets up the level's lighting and skybox from the stored level and day/night choice, then tracks
 * kills every frame. Kills are the peak number of enemies seen so far minus those still active.
 * The count goes to GameControllerGUI, GCLevelComplete and GCLevelFailed, which all sit on this
 * GameObject. Escape returns to the level select scene.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
private static int LevelId = 1;
private static int WaveId = 1;

private int MaxEnemiesNumber;
private int CurrentEnemiesNumber;
private int Score;
private int EnemiesKilled;
private static int PlayerHealthInt = 100;
	
private GameObject[] Enemies;
private GameObject[] SpawnPoints;
	
private GameControllerGUI GameControllerGuiScript;
private GCLevelComplete GCLevelCompleteScript;
private GCLevelFailed GCLevelFailedScript;
private CharacterController PlayerChrController;
private Spawner SpawnerScript;
private AudioSource PlayerAudio;
public GameObject PlayerSpotLight;
public GameObject Lights;
	
public Material SkyboxLevel1_Day;
public Material SkyboxLevel1_Night;
public Material SkyboxLevel2_Day;
public Material SkyboxLevel2_Night;

	void Awake() {
		GameControllerGuiScript = GetComponent<GameControllerGUI>();
		GCLevelCompleteScript = GetComponent<GCLevelComplete>();
		GCLevelFailedScript = GetComponent<GCLevelFailed>();
		PlayerChrController = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterController>();
		SpawnPoints = GameObject.FindGameObjectsWithTag ("SpawnPoint");
		SpawnerScript = GetComponent <Spawner>();
		PlayerAudio = GameObject.FindGameObjectWithTag ("Player").GetComponent <AudioSource>();
		// These tag lookups replace whatever the public PlayerSpotLight and Lights fields held
		// from the Inspector.
		PlayerSpotLight = GameObject.FindGameObjectWithTag ("PlayerSpotLight");
		Lights = GameObject.FindGameObjectWithTag ("CustomLights");
		
													// Day turns on the scene lights and turns off the
													// player spotlight, and Night does the opposite.
													// Level 3 reuses the Level 2 skyboxes. A level or
													// type that matches no branch leaves the scene's own
													// settings in place.
													if (PlayerPrefs.GetInt("LevelNumber") == 1) {
														if (PlayerPrefs.GetString ("LevelType") == "Day") {
															PlayerSpotLight.SetActive (false);
															Lights.SetActive (true);
															RenderSettings.skybox = SkyboxLevel1_Day;
														}
														else if (PlayerPrefs.GetString ("LevelType") == "Night") {
															PlayerSpotLight.SetActive (true);
															Lights.SetActive (false);
															RenderSettings.skybox = SkyboxLevel1_Night;
														}
													}
													else if (PlayerPrefs.GetInt("LevelNumber") == 2) {
														if (PlayerPrefs.GetString ("LevelType") == "Day") {
															PlayerSpotLight.SetActive (false);
															Lights.SetActive (true);
															RenderSettings.skybox = SkyboxLevel2_Day;
														}
														else if (PlayerPrefs.GetString ("LevelType") == "Night") {
															PlayerSpotLight.SetActive (true);
															Lights.SetActive (false);
															RenderSettings.skybox = SkyboxLevel2_Night;
														}
													}
													else if (PlayerPrefs.GetInt("LevelNumber") == 3) {
														if (PlayerPrefs.GetString ("LevelType") == "Day") {
															PlayerSpotLight.SetActive (false);
															Lights.SetActive (true);
															RenderSettings.skybox = SkyboxLevel2_Day;
														}
														else if (PlayerPrefs.GetString ("LevelType") == "Night") {
															PlayerSpotLight.SetActive (true);
															Lights.SetActive (false);
															RenderSettings.skybox = SkyboxLevel2_Night;
														}
													}
	}
void Start () {
		if (GoogleAnalytics.instance){
			GoogleAnalytics.instance.LogScreen ("Level " + PlayerPrefs.GetInt ("LevelNumber"));
		}
	}
void Update() {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("LevelSelect");
		}
		
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		CurrentEnemiesNumber = Enemies.Length;
		
		// Kills are derived rather than counted. With a peak of 10 and 4 enemies still active, 10
		// - 4 = 6 kills, worth 600 points in the other scripts. Any count higher than the current
		// peak becomes the new peak.
		if (MaxEnemiesNumber < CurrentEnemiesNumber) {
			MaxEnemiesNumber = CurrentEnemiesNumber;
		}
		
		if (PlayerHealthInt <= 0) {
			Score = (MaxEnemiesNumber - CurrentEnemiesNumber) * 100;
		}
		
		EnemiesKilled = MaxEnemiesNumber - CurrentEnemiesNumber;
		
		// Sent every frame, so the HUD and both end screens always show the latest count.
		GameControllerGuiScript.EnemiesKilled (EnemiesKilled);
		GCLevelCompleteScript.EnemiesKilled (EnemiesKilled);
		GCLevelFailedScript.EnemiesKilled (EnemiesKilled);
		
		
	}
	
	/// <summary>
	/// This can only raise the peak. A lower value just sets the current count, which the next
	/// Update overwrites from the tag search.
	/// </summary>
	public void EnemiesInScene (int enemiesRemaining) {
		CurrentEnemiesNumber = enemiesRemaining;
		if (MaxEnemiesNumber < CurrentEnemiesNumber) {
			MaxEnemiesNumber = CurrentEnemiesNumber;
		}	
	}
	
	/// <summary>
	/// Stored in a static field, so the value survives scene reloads.
	/// </summary>
	public void PlayerHealth (int healthInt) {
		PlayerHealthInt = healthInt;	
	}
}
