/*
 * Checks what a level scene does with the settings that Play writes: lighting, skybox, sound
 * sources, HUD labels, waves, the complete and failed summaries, and the buttons that move between
 * scenes. Play stores the level number, type, music and audio in PlayerPrefs before it opens the
 * scene. Several tests read those keys back to follow changes of level and of day or night. A kill
 * is a Shoot followed by about 2.1 s, the time the dead spider takes to be removed, before score
 * and summaries are checked.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Game {
	[Fact]
	public void Level1DayLightsTheSceneAndEscapeGoesToLevelSelect () {
		Play (1, "Day");
		LevelController level = Find<LevelController> ();
		Assert.True (level.Lights.activeSelf);
		Assert.False (level.PlayerSpotLight.activeSelf);
		Assert.Equal ("SkyboxLevel1_Day", RenderSettings.skybox.name);
		// Escape is held, and the next frame loads the level select.
		Engine.Hold (KeyCode.Escape, true);
		Engine.Frame ();
		Assert.Equal ("LevelSelect", Engine.Level);
	}

	[Theory]
	[InlineData (1, "Night", "SkyboxLevel1_Night")]
	[InlineData (2, "Day", "SkyboxLevel2_Day")]
	[InlineData (3, "Night", "SkyboxLevel2_Night")]
	public void LightingAndSkyboxFollowLevelAndType (int number, string type, string skybox) {
		Play (number, type);
		LevelController level = Find<LevelController> ();
		Assert.Equal (type == "Night", level.PlayerSpotLight.activeSelf);
		Assert.Equal (type == "Day", level.Lights.activeSelf);
		Assert.Equal (skybox, RenderSettings.skybox.name);
	}

	[Theory]
	[InlineData (1, 1)]
	[InlineData (0, 0)]
	public void SoundSettingsReachTheMusicAndThePlayerEnemyAndWeaponSources (int music, int audio) {
		Play (1, "Day", music, audio);
		// Music follows the music setting through the controller's own source. The audio setting
		// enables or disables the player, enemy, weapon manager and handgun sources.
		Assert.Equal (music == 1, Find<LevelController> ().audio.isPlaying);
		foreach (string tag in new[] { "Player", "Enemy", "WeaponManager", "Deagle" }) {
			Assert.Equal (audio == 1, GameObject.FindGameObjectWithTag (tag).GetComponent<AudioSource> ().enabled);
		}
	}

	[Fact]
	public void HudShowsScoreHealthAfterDamageAndAmmoAndStartsTheBanner () {
		Play (1, "Day");
		Engine.Frame ();
		GameControllerGUI hud = Find<GameControllerGUI> ();
		Assert.Equal (new[] { "0", "100", "7" }, new[] { Label (hud.GOScoreLabel), Label (hud.GOHealthLabel), Label (hud.GOAmmoLabel) });
		Assert.Contains ("AdMob: banner", Engine.Log);
		// A hit of 30 takes health from 100 to 70, shown after the next frame.
		Spider ().SendMessage ("PlayerIsHit", 30);
		Engine.Frame ();
		Assert.Equal ("70", Label (hud.GOHealthLabel));
	}

	[Fact]
	public void KillsReachTheHudCompleteAndFailedScreens () {
		Play (1, "Day");
		Shoot (Spider (), "BulletHandgun");
		// The kill scores nothing until the spider is removed about two seconds later; after that,
		// all three screens show 100.
		Assert.Equal ("0", Label (Find<GameControllerGUI> ().GOScoreLabel));
		Engine.Run (2.1f);
		Assert.Equal ("100", Label (Find<GameControllerGUI> ().GOScoreLabel));
		Assert.Equal ("100", Label (Find<GCLevelComplete> ().GOScoreLabel));
		Assert.Equal ("100", Label (Find<GCLevelFailed> ().GOScoreLabel));
	}

	[Fact]
	public void NoEnemyLeftShowsTheSummaryFreezesPlayAndShowsOneAd () {
		Play (1, "Day");
		GCLevelComplete complete = Find<GCLevelComplete> ();
		Assert.False (complete.LevelCompleteUI.activeSelf);
		Shoot (Spider (), "BulletHandgun");
		Engine.Run (2.1f);
		// The complete screen appears only after a further 0.1 s. One kill over one shot gives 100
		// / 1 = 100 %.
		Engine.Run (0.1f);
		Assert.True (complete.LevelCompleteUI.activeSelf);
		Assert.False (complete.Player.activeSelf || complete.EasyTouchControls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ());
		Assert.Equal (new[] { "100", "001", "100 %" }, new[] { Label (complete.GOScoreLabel), Label (complete.GOShotsLabel), Label (complete.GOAccuracyLabel) });
	}

	// One kill (score 100) over the shots fired: score per shot, shots padded to three digits.
	[Theory]
	[InlineData ("0", "000", "100 %", "100 %")]
	[InlineData ("5", "005", "20 %", "20 %")]
	[InlineData ("12", "012", "08 %", "08 %")]
	[InlineData ("150", "150", "00 %", "000 %")]
	public void SummaryLabelsPadShotsAndAccuracy (string shotsFired, string shots, string accuracy, string failedAccuracy) {
		Play (1, "Day");
		Shoot (Spider (), "BulletHandgun");
		Engine.Run (2.1f);
		GCLevelComplete complete = Find<GCLevelComplete> ();
		// The counter is overwritten directly and read on the next frame. With 12 shots, 100 / 12
		// truncates to 8 and shows as 08 %. The failed screen pads accuracy to three digits, so
		// 150 shots gives 00 % on the complete screen but 000 % on the failed screen. Zero shots
		// shows 100 %.
		complete.GOShotsGuiText.guiText.text = shotsFired;
		Engine.Frame ();
		Assert.Equal (shots, Label (complete.GOShotsLabel));
		Assert.Equal (accuracy, Label (complete.GOAccuracyLabel));
		Assert.Equal (shots, Label (Find<GCLevelFailed> ().GOShotsLabel));
		Assert.Equal (failedAccuracy, Label (Find<GCLevelFailed> ().GOAccuracyLabel));
	}

	/// <summary>
	/// Advances one wave. The frame runs the press, half a second lets spawning happen, and the
	/// screen is found again because the press may load a new scene.
	/// </summary>
	static GCLevelComplete NextMission () {
		Find<GCLevelComplete> ().NextMission ();
		Engine.Frame ();
		Engine.Run (0.5f);
		return Find<GCLevelComplete> ();
	}

	static int Spawned () {
		// Counts the Enemy-tagged objects, less the spider already placed in the scene.
		return GameObject.FindGameObjectsWithTag ("Enemy").Length - 1;
	}

	[Fact]
	public void WavesSpawnFiveToTwentySpidersThenDayTurnsToNight () {
		Play (1, "Day");
		Engine.Run (0.5f);
		Assert.Equal (0, Spawned ());
		GCLevelComplete complete = NextMission ();
		// The first wave turns on spawn points 1-5 and spawns five spiders, starting with a green
		// clone.
		Assert.True (complete.SpawnPoints1_5.activeSelf);
		Assert.False (complete.SpawnPoints6_10.activeSelf);
		Assert.Equal (5, Spawned ());
		Assert.Equal ("SpiderGreen(Clone)", GameObject.FindGameObjectsWithTag ("Enemy") [1].name);
		NextMission ();
		NextMission ();
		// Each wave adds five, so the fourth press reaches 20 spawned and the level number is
		// unchanged.
		complete = NextMission ();
		Assert.True (complete.SpawnPoints16_20.activeSelf);
		Assert.Equal (20, Spawned ());
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumber"));
		// The fifth press ends the day: LevelType becomes Night, and level 1's scene reloads with
		// no spawns.
		NextMission ();
		Assert.Equal ("Night", PlayerPrefs.GetString ("LevelType"));
		Assert.Equal ("Level1_ResidentialLP_Day", Engine.Level);
		Assert.Equal (0, Spawned ());
	}

	[Theory]
	[InlineData (1, 2, "Level2_CityLP_Day")]
	[InlineData (2, 3, "Level3_DestroyedCity")]
	[InlineData (3, 1, "Level1_ResidentialLP_Day")]
	public void AfterWaveFiveANightGoesToTheNextLevelsDay (int level, int next, string scene) {
		// From night, five waves move to the next level by day. Level 3 wraps to level 1, whose
		// skybox is the only Level1 one.
		Play (level, "Night");
		for (int wave = 1; wave <= 5; wave++) {
			NextMission ();
		}
		Assert.Equal (next, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("Day", PlayerPrefs.GetString ("LevelType"));
		Assert.Equal (scene, Engine.Level);
		Assert.Equal ("Skybox" + (next == 1 ? "Level1" : "Level2") + "_Day", RenderSettings.skybox.name);
	}

	[Fact]
	public void SummaryRestartsTheLevelOrGoesToTheMainMenu () {
		Play (2, "Day");
		// Each press loads at the next frame, and one more frame passes before the new scene's
		// screens are found.
		Find<GCLevelComplete> ().RestartLevel ();
		Engine.Frame ();
		Assert.Equal ("Level2_CityLP_Day", Engine.Level);
		Engine.Frame ();
		Find<GCLevelFailed> ().RestartLevel ();
		Engine.Frame ();
		Assert.Equal ("Level2_CityLP_Day", Engine.Level);
		Engine.Frame ();
		Find<GCLevelComplete> ().MainMenu ();
		Engine.Frame ();
		Assert.Equal ("MainMenu", Engine.Level);
		Play (2, "Day");
		Find<GCLevelFailed> ().MainMenu ();
		Engine.Frame ();
		Assert.Equal ("MainMenu", Engine.Level);
		// Four summary buttons were pressed across two Play calls, yet only three interstitials
		// are logged.
		Assert.Equal (3, Ads ());
	}

	[Fact]
	public void HealthAtZeroFailsTheLevelSilencesEverySoundAndShowsOneAd () {
		Play (1, "Day");
		GCLevelFailed failed = Find<GCLevelFailed> ();
		// A hit of 60 leaves 40 health, with no failure and no ad.
		Spider ().SendMessage ("PlayerIsHit", 60);
		Engine.Frame ();
		Assert.False (failed.LevelFailedUI.activeSelf);
		Assert.Equal (0, Ads ());
		// Forty more brings health to 0 and fails the level at once, with no frame. The extra 10
		// adds no second ad.
		Spider ().SendMessage ("PlayerIsHit", 40);
		Spider ().SendMessage ("PlayerIsHit", 10);
		Assert.True (failed.LevelFailedUI.activeSelf);
		Assert.False (failed.Player.activeSelf || failed.EasyTouchControls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Ads ());
		// Score 0 and shots 0 are padded to three digits, and so is the accuracy.
		Assert.All (Object.FindObjectsOfType<AudioSource> (), a => Assert.False (a.isPlaying || a.enabled || a.volume > 0));
		Assert.Equal (new[] { "000", "000", "000 %" }, new[] { Label (failed.GOScoreLabel), Label (failed.GOShotsLabel), Label (failed.GOAccuracyLabel) });
	}

	[Fact]
	public void SpiderSkinsAlternateBrownAndBlack () {
		Play (1, "Day");
		// Two copies plus the scene's spider make three. They get brown, black, brown in the order
		// the tag lookup returns them.
		Object.Instantiate (Find<Spawner> ().unit);
		Object.Instantiate (Find<Spawner> ().unit);
		Find<EnemyMaterialChange> ().ChangeEnemyMaterial ();
		GameObject[] meshes = GameObject.FindGameObjectsWithTag ("SpiderMaterial");
		Assert.Equal (new[] { "SpiderBrown", "SpiderBlack", "SpiderBrown" }, System.Array.ConvertAll (meshes, m => m.renderer.material.name));
	}
}
