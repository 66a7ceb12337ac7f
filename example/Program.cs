// The start: does the engine's part through Scenes and plays a short session as a player would:
// the menus, level 1, then a fight with the spider. It prints what the screen shows at each step.
using System;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Returns the first T on any active object, in scene order. If there is none, indexing the
	/// empty array throws, so each lookup here relies on the objects that Scenes built.
	/// </summary>
	static T Find<T> () where T : UnityEngine.Object {
		return UnityEngine.Object.FindObjectsOfType<T> () [0];
	}

	static string Label (GameObject label) { return label.GetComponent<UILabel> ().text; }
	static string OnOff (GameObject o) { return o.activeSelf ? "on" : "off"; }

	static void Hud () {
		GameControllerGUI hud = Find<GameControllerGUI> ();
		Console.WriteLine ("  HUD: score " + Label (hud.GOScoreLabel) + " | health " + Label (hud.GOHealthLabel) + " | ammo " + Label (hud.GOAmmoLabel));
	}

	public static void Main () {
		// This must come first: it sets Engine.Builder, which Engine.Load calls to build every
		// scene.
		Scenes.Start ();
		// The options menu's settings: music and sound on.
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Audio", 1);
		Engine.Load ("MainMenu");
		// Load builds the objects at once, but their Awake and Start only run in this frame.
		Engine.Frame ();
		Console.WriteLine ("Main menu: the player taps Play.");
		// LoadLevel only records the name. The first frame below builds LevelSelect at its end,
		// and the second runs the new scripts' Awake and Start.
		Application.LoadLevel ("LevelSelect");
		Engine.Frame ();
		Engine.Frame ();

		GCLevelSelect select = Find<GCLevelSelect> ();
		Console.WriteLine ("Level select: music " + (select.audio.isPlaying ? "playing" : "off") + "; the player taps Level 1.");
		select.Level1 ();
		Console.WriteLine ("  loading icon " + OnOff (select.LoadingIcon) + ", level buttons " + OnOff (select.ScrollViewButtons));
		// Two frames again: a load asked for during a frame is built at that frame's end, and the
		// new scene's scripts wake in the frame after.
		Engine.Frame ();
		Engine.Frame ();

		LevelController level = Find<LevelController> ();
		Console.WriteLine (Engine.Level + " (" + PlayerPrefs.GetString ("LevelType") + "): scene lights " + OnOff (level.Lights) + ", spotlight " + OnOff (level.PlayerSpotLight) + ", skybox " + RenderSettings.skybox.name);
		Hud ();

		// The SpiderGreen made for the Spawner was taken out of Engine.Objects as a prefab.
		// SpiderBrown was made before any copy could be put out, so this search returns
		// SpiderBrown.
		GameObject spider = GameObject.FindGameObjectWithTag ("Enemy");
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		// CharacterController derives from Collider, so it serves as the player's body in the
		// trigger calls.
		Collider body = player.GetComponent<CharacterController> ();
		Engine.Touch (spider.GetComponentInChildren<EnemySight> ().collider, body, true);
		// One second at the default 0.02 s step gives 50 frames of chase before the distance is
		// printed.
		Engine.Run (1);
		Console.WriteLine ("The spider sees the player and runs at it (run: " + spider.animation.IsPlaying ("run") + "); " + (spider.transform.position - player.transform.position).magnitude.ToString ("F1") + " m away.");

		Engine.Touch (spider.GetComponentInChildren<EnemyAttack> ().collider, body, true);
		Engine.Frame ();
		Console.WriteLine ("In range it attacks (attack1: " + spider.animation.IsPlaying ("attack1") + ", attack sound: " + spider.GetComponent<AudioSource> ().isPlaying + ") and bites for 25.");
		// Reaches every script on the spider that has a PlayerIsHit method. If none has one,
		// Engine logs a no-receiver line.
		spider.SendMessage ("PlayerIsHit", 25);
		Engine.Frame ();
		Hud ();
		Console.WriteLine ("  blood on screen: " + GUI.color);

		GcUiControl controls = Find<GcUiControl> ();
		controls.WeaponFire ();
		controls.NotFiring ();
		// The bullets that Scenes made are prefabs outside the scene, so this search finds only a
		// fired copy. If none was put out, it returns null and GetComponent throws.
		Collider bullet = GameObject.FindGameObjectWithTag ("BulletHandgun").GetComponent<Collider> ();
		Collider wound = spider.GetComponentInChildren<EnemyInjury> ().collider;
		// Enter, then exit, as when a bullet passes through the wound trigger.
		Engine.Touch (wound, bullet, true);
		Engine.Touch (wound, bullet, false);
		Engine.Frame ();
		Console.WriteLine ("The player fires; the bullet hits and the spider dies (death1: " + spider.animation.IsPlaying ("death1") + ").");
		Hud ();
		// About 105 frames of 0.02 s, so a two-second delay has passed.
		Engine.Run (2.1f);
		// The bool conversion gives false once the spider is destroyed, even though the variable
		// still holds the reference.
		Console.WriteLine ("Two seconds later the spider is " + (spider ? "still there." : "gone."));

		Engine.Frame ();
		GCLevelComplete complete = Find<GCLevelComplete> ();
		Console.WriteLine ("Level complete (" + OnOff (complete.LevelCompleteUI) + "): score " + Label (complete.GOScoreLabel) + " | shots " + Label (complete.GOShotsLabel) + " | accuracy " + Label (complete.GOAccuracyLabel));
	}
}
