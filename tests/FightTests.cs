/*
 * Drives the spider's sight, attack and injury triggers, player hits and the weapon buttons
 * through the shared test base, then checks animations, sound clips, positions and HUD text. Each
 * test opens level 1 by day with Play. Time moves only through the Frame and Run calls, so the
 * order of Touch, Frame and Run decides what each assertion sees. Shots and ammo are read from the
 * GUIText counters the weapon writes, and the ammo label changes only after a frame.
 */
using UnityEngine;
using Xunit;

public class FightTests : Game {
	/// <summary>
	/// Gives the name of the clip on the spider's own AudioSource while it plays, or "none" when it
	/// is silent, so each sound state compares as one string.
	/// </summary>
	static string Clip (GameObject spider) {
		AudioSource sound = spider.GetComponent<AudioSource> ();
		return sound.isPlaying ? sound.clip.name : "none";
	}

	[Fact]
	public void InSightTheSpiderRunsAtThePlayerOutOfSightItIdles () {
		Play (1, "Day");
		GameObject spider = Spider ();
		Collider sight = spider.GetComponentInChildren<EnemySight> ().collider;
		// Entering the sight trigger with the player's CharacterController starts the chase; one
		// second of running brings the spider to z between 15.5 and 16.5.
		Engine.Touch (sight, Body (), true);
		Engine.Run (1);
		Assert.True (spider.animation.IsPlaying ("run"));
		Assert.Equal ("SpiderWalk", Clip (spider));
		Assert.InRange (spider.transform.position.z, 15.5f, 16.5f);
		// Leaving sight takes effect within one frame, and the position after that frame must then
		// hold for half a second of idling.
		Engine.Touch (sight, Body (), false);
		Engine.Frame ();
		Vector3 stopped = spider.transform.position;
		Engine.Run (0.5f);
		Assert.True (spider.animation.IsPlaying ("idle"));
		Assert.Equal (stopped.z, spider.transform.position.z);
	}

	[Fact]
	public void WithAudioOffTheChaseMakesNoWalkSound () {
		// The fourth argument is the audio setting, so sound effects are off here while music
		// stays on.
		Play (1, "Day", 1, 0);
		Engine.Touch (Spider ().GetComponentInChildren<EnemySight> ().collider, Body (), true);
		Engine.Run (0.5f);
		Assert.Equal ("none", Clip (Spider ()));
	}

	[Fact]
	public void InRangeTheSpiderAttacksAndStopsOutOfRangeItChasesAgain () {
		Play (1, "Day");
		GameObject spider = Spider ();
		Engine.Touch (spider.GetComponentInChildren<EnemySight> ().collider, Body (), true);
		Engine.Frame ();
		Collider attack = spider.GetComponentInChildren<EnemyAttack> ().collider;
		Engine.Touch (attack, Body (), true);
		Engine.Frame ();
		Vector3 stopped = spider.transform.position;
		Engine.Run (0.5f);
		Assert.True (spider.animation.IsPlaying ("attack1"));
		Assert.Equal ("SpiderAttack", Clip (spider));
		Assert.Equal (stopped.z, spider.transform.position.z);
		// In attack range z holds exactly; leaving that range resumes the chase, which moves the
		// spider toward smaller z.
		Engine.Touch (attack, Body (), false);
		Engine.Run (0.5f);
		Assert.True (spider.animation.IsPlaying ("run"));
		Assert.True (spider.transform.position.z < stopped.z);
	}

	// The hit shows as blood fading from red to clear over 3 s, gone a second after.
	[Fact]
	public void AHitPutsBloodOnScreenThatFadesAndGoes () {
		Play (1, "Day");
		// After a hit of 25 and one frame, the sprite shows at alpha 1; at 1.5 s alpha is near 1 -
		// 1.5 / 3 = 0.5, and at 3.1 s it is 0.
		Spider ().SendMessage ("PlayerIsHit", 25);
		Engine.Frame ();
		BloodEffect blood = Find<BloodEffect> ();
		Assert.True (blood.GOBloodSprite.activeSelf);
		Assert.Equal (1f, GUI.color.a);
		Engine.Run (1.5f);
		Assert.InRange (GUI.color.a, 0.48f, 0.52f);
		Engine.Run (1.6f);
		Assert.Equal (0f, GUI.color.a);
		// The effect object outlives the fade: it is still alive at 3.1 s and destroyed by 4.1 s.
		Assert.True (blood);
		Engine.Run (1);
		Assert.False (blood);
		Assert.Empty (Object.FindObjectsOfType<BloodEffect> ());
	}

	[Fact]
	public void AShotBrownSpiderDiesBleedsAndIsGoneTwoSecondsLater () {
		Play (1, "Day");
		GameObject spider = Spider ();
		GameObject stain = spider.GetComponent<EnemyAnimations> ().BloodStainSprite;
		// This first shot has no target and leaves one stray bullet, so the check after Shoot
		// shows that the bullet striking the spider is destroyed while the stray remains.
		Find<GcUiControl> ().WeaponFire ();
		Find<GcUiControl> ().NotFiring ();
		GameObject stray = GameObject.FindGameObjectWithTag ("BulletHandgun");
		Shoot (spider, "BulletHandgun");
		Assert.Equal (new[] { stray }, GameObject.FindGameObjectsWithTag ("BulletHandgun"));
		Assert.True (spider.animation.IsPlaying ("death1"));
		Assert.True (stain.activeSelf);
		Assert.Equal (0.01f, stain.transform.position.y);
		Assert.Equal ("none", Clip (spider));
		// The death cry plays on a separate one-shot audio object, while the spider's own source
		// stops.
		Assert.Single (Object.FindObjectsOfType<AudioSource> (), a => a.name == "One shot audio" && a.clip.name == "SpiderDeath");
		Assert.Contains ("Spawner: 1 units gone", Engine.Log);
		Shoot (spider, "BulletHandgun");
		Assert.DoesNotContain ("Spawner: 2 units gone", Engine.Log);
		Engine.Run (1.9f);
		Assert.True (spider);
		Engine.Run (0.2f);
		Assert.False (spider);
	}

	[Fact]
	public void AGreenSpiderTakesTwoHits () {
		Play (1, "Day");
		GameObject spider = (GameObject)Object.Instantiate (Find<Spawner> ().unit);
		Engine.Frame ();
		Shoot (spider, "BulletHandgun");
		// The first hit only wounds: the spider keeps running, and a blood-shot sprite flashes and
		// is gone within 0.1 s. The second hit kills it.
		Assert.True (spider.animation.IsPlaying ("Run"));
		Assert.True (spider.GetComponentInChildren<EnemyInjury> ().BloodShotSprite.activeSelf);
		Engine.Run (0.1f);
		Assert.False (spider.GetComponentInChildren<EnemyInjury> ().BloodShotSprite.activeSelf);
		Shoot (spider, "BulletHandgun");
		Assert.True (spider.animation.IsPlaying ("Death"));
	}

	static string Shots () {
		// This GUIText is the counter that Weapon.FireButtonPressed raises by one for every round
		// fired.
		return Find<GCLevelComplete> ().GOShotsGuiText.guiText.text;
	}

	[Fact]
	public void WeaponButtonsReachTheWeaponInHand () {
		Play (1, "Day");
		GcUiControl buttons = Find<GcUiControl> ();
		GameControllerGUI hud = Find<GameControllerGUI> ();
		// The handgun is not automatic, so two presses with no release fire once: shots 1, and the
		// clip drops from 7 to 6. The frame lets Weapon.Update write the clip.
		buttons.WeaponFire ();
		buttons.WeaponFire ();
		Engine.Frame ();
		Assert.Equal (new[] { "1", "6" }, new[] { Shots (), Label (hud.GOAmmoLabel) });
		Assert.Equal (1, PlayerPrefs.GetInt ("Fire"));
		Assert.NotNull (GameObject.FindGameObjectWithTag ("BulletHandgun"));
		buttons.NotFiring ();
		Assert.Equal (0, PlayerPrefs.GetInt ("Fire"));
		buttons.WeaponFire ();
		buttons.Reload ();
		buttons.Zoom ();
		Engine.Frame ();
		Assert.Equal (new[] { "2", "7" }, new[] { Shots (), Label (hud.GOAmmoLabel) });
		Assert.True (GameObject.FindGameObjectWithTag ("Deagle").GetComponent<Weapon> ().aiming);
		buttons.ChangeWeapon ();
		Engine.Frame ();
		// Switching deactivates the handgun, so the tag lookup finds nothing.
		Assert.Null (GameObject.FindGameObjectWithTag ("Deagle"));
		// The next weapon is automatic and fires at every call: two calls make shots 4 and leave
		// 28, so its clip holds 30.
		buttons.WeaponKeepFiring ();
		buttons.WeaponKeepFiring ();
		Engine.Frame ();
		Assert.Equal (new[] { "4", "28" }, new[] { Shots (), Label (hud.GOAmmoLabel) });
	}

	[Fact]
	public void WithTheSniperRifleOutTheButtonsReachIt () {
		Play (1, "Day");
		GcUiControl buttons = Find<GcUiControl> ();
		buttons.ChangeWeapon ();
		Engine.Frame ();
		buttons.ChangeWeapon ();
		Engine.Frame ();
		GameObject sniper = GameObject.FindGameObjectWithTag ("SniperRifle");
		// Two presses fire once, the release rearms the trigger, and a third press fires again:
		// shots 2, and the 5-round clip drops to 3.
		buttons.WeaponFire ();
		buttons.WeaponFire ();
		buttons.NotFiring ();
		buttons.WeaponFire ();
		buttons.Zoom ();
		Engine.Frame ();
		Assert.Equal (new[] { "2", "3" }, new[] { Shots (), Label (Find<GameControllerGUI> ().GOAmmoLabel) });
		Assert.NotNull (GameObject.FindGameObjectWithTag ("BulletSniper"));
		Assert.True (sniper.GetComponent<Weapon> ().aiming);
		buttons.Reload ();
		Engine.Frame ();
		Assert.Equal ("5", Label (Find<GameControllerGUI> ().GOAmmoLabel));
		// A third switch wraps the manager's index back round to the handgun.
		buttons.ChangeWeapon ();
		Engine.Frame ();
		Assert.NotNull (GameObject.FindGameObjectWithTag ("Deagle"));
	}
}
