/*
 * Checks the menu, pause and quit screens, the fire button's preference flag, debug log lines and
 * the ad messages the enemy answers. Each test opens a scene with Open or Play and acts through
 * public methods, held keys or clicks. It then reads the scene state, Time.timeScale, PlayerPrefs
 * and the engine log.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void Level2SavesTheLevelShowsTheLoadingIconAndLoadsIt () {
		Open ("LevelSelect");
		GCLevelSelect select = Find<GCLevelSelect> ();
		// Choosing level 2 saves level 2 by day at once and swaps the menu widgets for the loading
		// icon; the scene loads on the next frame.
		select.Level2 ();
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("Day", PlayerPrefs.GetString ("LevelType"));
		Assert.True (select.LoadingIcon.activeSelf);
		Assert.False (select.SpriteLabel.activeSelf || select.ScrollViewButtons.activeSelf || select.ScrollBar.activeSelf);
		Engine.Frame ();
		Assert.Equal ("Level2_CityLP_Day", Engine.Level);
	}

	[Theory]
	[InlineData (1, true)]
	[InlineData (0, false)]
	public void LevelSelectResetsToLevel1DayFollowsTheMusicSettingAndEscapesToTheMainMenu (int music, bool playing) {
		PlayerPrefs.SetInt ("Music", music);
		// Level 3 by night is saved first to show that opening the level select overwrites it with
		// level 1 by day.
		PlayerPrefs.SetInt ("LevelNumber", 3);
		PlayerPrefs.SetString ("LevelType", "Night");
		Open ("LevelSelect");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("Day", PlayerPrefs.GetString ("LevelType"));
		Assert.Equal (playing, Find<GCLevelSelect> ().audio.isPlaying);
		// Opening the level select hides the banner and logs a screen view.
		Assert.Contains ("AdMob: hide", Engine.Log);
		Assert.Contains ("GoogleAnalytics: screen Level Select", Engine.Log);
		Engine.Hold (KeyCode.Escape, true);
		Engine.Frame ();
		Assert.Equal ("MainMenu", Engine.Level);
	}

	[Fact]
	public void EscapeOpensTheQuitPromptAndGameQuitQuits () {
		Open ("MainMenu");
		Engine.Hold (KeyCode.Escape, true);
		Engine.Frame ();
		GCGameQuit quit = Find<GCGameQuit> ();
		Assert.True (quit.QuitUI.activeSelf);
		Assert.False (quit.MainMenuUI.activeSelf || quit.EasyTouchControls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// The prompt stops time and hides the menu and touch controls; GameQuit asks the engine to
		// quit.
		quit.GameQuit ();
		Assert.True (Engine.QuitCalled);
	}

	[Fact]
	public void DoNotQuitClosesThePromptAndRateUsOpensTheStorePage () {
		Open ("MainMenu");
		Engine.Hold (KeyCode.Escape, true);
		Engine.Frame ();
		// Escape is released before the frame that follows DoNotQuit, so that frame sees no held
		// key.
		Engine.Hold (KeyCode.Escape, false);
		GCGameQuit quit = Find<GCGameQuit> ();
		quit.DoNotQuit ();
		Engine.Frame ();
		Assert.False (quit.QuitUI.activeSelf);
		Assert.True (quit.MainMenuUI.activeSelf && quit.EasyTouchControls.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Engine.QuitCalled);
		quit.RateUs ();
		Assert.StartsWith ("https://play.google.com/store/apps/details", Engine.OpenedURL);
	}

	[Fact]
	public void FireButtonResetsFireOnStartAndSetsItOnClick () {
		// Fire is set beforehand to show that starting the level clears it.
		PlayerPrefs.SetInt ("Fire", 1);
		Play (1, "Day");
		Assert.Equal (0, PlayerPrefs.GetInt ("Fire"));
		Find<FireButtonScript> ().gameObject.SendMessage ("OnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("Fire"));
	}

	[Fact]
	public void PauseFreezesAndSilencesPlayResumeRestoresItMainMenuLeaves () {
		Play (1, "Day");
		GCGamePaused pause = Find<GCGamePaused> ();
		AudioSource music = pause.audio;
		// Pausing stops time, the music and the spider's sound, hides the player and controls, and
		// logs one interstitial. Resuming undoes each of these.
		pause.PauseGame ();
		Assert.True (pause.PauseUI.activeSelf);
		Assert.False (pause.Player.activeSelf || pause.EasyTouchControls.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.False (music.isPlaying || Spider ().GetComponent<AudioSource> ().enabled);
		Assert.Equal (1, Ads ());
		pause.ResumeGame ();
		Assert.False (pause.PauseUI.activeSelf);
		Assert.True (pause.Player.activeSelf && pause.EasyTouchControls.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.True (music.isPlaying && Spider ().GetComponent<AudioSource> ().enabled);
		pause.MainMenu ();
		Engine.Frame ();
		Assert.Equal ("MainMenu", Engine.Level);
	}

	[Fact]
	public void DebugReadoutsLogTheTextureTheFireButtonAndABulletAtAnAttackTrigger () {
		Play (1, "Day");
		// A click at (500, 500) logs nothing for the gun texture, while one at (20, 20) logs the
		// texture size and the fire button's rectangle.
		Engine.Click (500, 500);
		Engine.Frame ();
		Assert.DoesNotContain ("GunTexture is fired", Engine.Log);
		Engine.Click (20, 20);
		Engine.Frame ();
		Assert.Contains ("TextureX_Size = 128TextureY_Size = 64", Engine.Log);
		Assert.Contains ("ButtonFire.CS : buttonRectSize: (x:600.00, y:300.00, width:120.00, height:120.00)", Engine.Log);
		Find<GcUiControl> ().WeaponFire ();
		Collider bullet = GameObject.FindGameObjectWithTag ("BulletHandgun").GetComponent<Collider> ();
		// Here the bullet is the first collider, the reverse of Shoot, and only the attack trigger
		// makes it log.
		Engine.Touch (bullet, Spider ().GetComponentInChildren<EnemySight> ().collider, true);
		Assert.DoesNotContain ("Bullet should be destroyed", Engine.Log);
		Engine.Touch (bullet, Spider ().GetComponentInChildren<EnemyAttack> ().collider, true);
		Assert.Contains ("Bullet should be destroyed", Engine.Log);
	}

	[Fact]
	public void EnemyAIShowsAdsOnMessage () {
		Play (1, "Day");
		// The full-screen message logs one interstitial and the banner message logs a banner, and
		// neither goes unreceived.
		Spider ().SendMessage ("ShowFullScreenAd");
		Spider ().SendMessage ("ShowBannerAd");
		Assert.Equal (1, Ads ());
		Assert.Contains ("AdMob: banner", Engine.Log);
		Assert.DoesNotContain (Engine.Log, l => l.Contains ("no receiver"));
	}
}
