using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one process-wide game, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game anew and drives the scenes as the example builds them.
public abstract class Game {
	protected Game () {
		Engine.Reset ();
		Scenes.Start ();
	}

	protected static T Find<T> () where T : Object {
		return Object.FindObjectsOfType<T> () [0];
	}

	protected static void Open (string scene) {
		Engine.Load (scene);
		Engine.Frame ();
	}

	// A level as the level select leaves it.
	protected static void Play (int level, string type, int music = 1, int audio = 1) {
		PlayerPrefs.SetInt ("LevelNumber", level);
		PlayerPrefs.SetString ("LevelType", type);
		PlayerPrefs.SetInt ("Music", music);
		PlayerPrefs.SetInt ("Audio", audio);
		Open (Scenes.Names [level + 1]);
	}

	protected static string Label (GameObject label) {
		return label.GetComponent<UILabel> ().text;
	}

	protected static int Ads () {
		return Engine.Log.Count (l => l == "AdMob: interstitial");
	}

	protected static GameObject Spider () {
		return GameObject.FindGameObjectWithTag ("Enemy");
	}

	protected static Collider Body () {
		return GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterController> ();
	}

	// The weapon in hand fires and the bullet, the newest with that tag, passes through the
	// spider's injury trigger.
	protected static void Shoot (GameObject spider, string bulletTag) {
		Find<GcUiControl> ().WeaponFire ();
		Find<GcUiControl> ().NotFiring ();
		GameObject[] bullets = GameObject.FindGameObjectsWithTag (bulletTag);
		Collider bullet = bullets [bullets.Length - 1].GetComponent<Collider> ();
		Collider wound = spider.GetComponentInChildren<EnemyInjury> ().collider;
		Engine.Touch (wound, bullet, true);
		Engine.Touch (wound, bullet, false);
		Engine.Frame ();
	}
}
