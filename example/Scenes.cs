// The engine's part for this game: builds the objects of the scene that Application.LoadLevel names,
// with the tags, components and public fields that the scripts look up. Art and sound are blank
// placeholders (a named material, texture or clip with nothing in it).
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The index order is the build order: LoadLevel(2) and loadedLevel 2 both mean
	/// Level1_ResidentialLP_Day. Engine.Load sets loadedLevel to -1 for a name that is not in this
	/// list.
	/// </summary>
	public static readonly string[] Names = { "MainMenu", "LevelSelect", "Level1_ResidentialLP_Day", "Level2_CityLP_Day", "Level3_DestroyedCity" };

	// The build settings: what the player starts with.
	public static void Start () {
		// This must run before the first Engine.Load, which calls Builder without checking it.
		Engine.Levels = Names;
		Engine.Builder = Build;
	}

	/// <summary>
	/// Only the two menu names are matched. Every other name, including one that is not in Names,
	/// gets the level scene.
	/// </summary>
	static void Build (string scene) {
		if (scene == "MainMenu") {
			MainMenu ();
		} else if (scene == "LevelSelect") {
			LevelSelect ();
		} else {
			Level ();
		}
	}

	/// <summary>
	/// The new GameObject adds itself to Engine.Objects. An inactive object is skipped by tag
	/// searches and frame calls. A child copies its parent's position only here, because Transform
	/// keeps no local offset.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.SetActive (active);
		if (parent != null) {
			o.transform.parent = parent.transform;
			o.transform.position = parent.transform.position;
		}
		return o;
	}

	/// <summary>
	/// A bare Collider with no physics behind it: it only matters when the host passes it to
	/// Engine.Touch.
	/// </summary>
	static GameObject Trigger (string name, string tag, GameObject parent) {
		GameObject o = Make (name, tag, parent);
		o.AddComponent<Collider> ();
		return o;
	}

	static GameObject Label (string name, GameObject parent) {
		GameObject o = Make (name, parent: parent);
		o.AddComponent<UILabel> ();
		return o;
	}

	static GameObject Text (string name, string text) {
		GameObject o = Make (name);
		o.AddComponent<GUIText> ().text = text;
		return o;
	}

	/// <summary>
	/// A clip's length stays at 1 s, so a one-shot audio object made from one of these clips lasts
	/// 1 s.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name }; }
	static Material Art (string name) { return new Material { name = name }; }

	static void MainMenu () {
		GCGameQuit quit = Make ("GameController", "GameController").AddComponent<GCGameQuit> ();
		// QuitUI starts hidden, while the other two menu objects start active.
		quit.QuitUI = Make ("QuitUI", active: false);
		quit.MainMenuUI = Make ("MainMenuUI");
		quit.EasyTouchControls = Make ("EasyTouchControls");
	}

	static void LevelSelect () {
		GameObject controller = Make ("GameController", "GameController");
		controller.AddComponent<AudioSource> ().clip = Clip ("MenuMusic");
		GCLevelSelect select = controller.AddComponent<GCLevelSelect> ();
		select.LoadingIcon = Make ("LoadingIcon");
		select.SpriteLabel = Make ("SpriteLabel");
		select.ScrollViewButtons = Make ("ScrollViewButtons");
		select.ScrollBar = Make ("ScrollBar");
		// Its Awake sets GoogleAnalytics.instance in the first frame after the load.
		Make ("GoogleAnalytics").AddComponent<GoogleAnalytics> ();
	}

	// The three level scenes hold the same objects.
	static void Level () {
		GameObject player = Make ("Player", "Player");
		player.AddComponent<CharacterController> ();
		player.AddComponent<AudioSource> ().clip = Clip ("PlayerSound");
		player.AddComponent<PlayerHealth> ();
		GameObject blood = Make ("BloodEffect");
		// Copies start here too, because Instantiate copies the original's position.
		blood.transform.position = new Vector3 (200, 0, 120);
		BloodEffect effect = blood.AddComponent<BloodEffect> ();
		effect.bloodTexture = new Texture2D (256, 256) { name = "Blood" };
		// As a child of blood, the sprite leaves the scene with it through Engine.Prefab. Each
		// copy's GOBloodSprite is pointed at that copy's own sprite.
		effect.GOBloodSprite = Make ("BloodSprite", parent: blood, active: false);
		effect.startColor = Color.red;
		effect.endColor = Color.clear;
		// blood becomes a prefab only after its BloodEffect fields are set, so only the copies
		// that PlayerInjury makes run.
		Make ("Injury", parent: player).AddComponent<PlayerInjury> ().BloodEffectObject = Engine.Prefab (blood);
		Make ("SpotLight", "PlayerSpotLight", player);
		Make ("Lights", "CustomLights");

		// These two GUIText objects are shared: all three guns, the HUD and both end screens get
		// the same two.
		GameObject shots = Text ("ShotsGuiText", "0");
		GameObject ammo = Text ("AmmoGuiText", "0");
		GameObject manager = Make ("WeaponManager", "WeaponManager", player);
		manager.AddComponent<AudioSource> ();
		WeaponManager weapons = manager.AddComponent<WeaponManager> ();
		weapons.weapons = new GameObject[] {
			Gun ("Deagle", "BulletHandgun", false, 7, manager, ammo, shots),
			Gun ("AssaultRifle", "BulletRifle", true, 30, manager, ammo, shots),
			Gun ("SniperRifle", "BulletSniper", false, 5, manager, ammo, shots)
		};
		// Only the Deagle (index 0) starts active. The inactive rifles are skipped by tag
		// searches, component searches and frame calls until they are activated.
		weapons.weapons [1].SetActive (false);
		weapons.weapons [2].SetActive (false);

		// The player is left at the origin, so this spider starts 20 units ahead of it along z.
		Spider ("SpiderBrown", new Vector3 (0, 0.06f, 20));

		GameObject touch = Make ("EasyTouchControls");
		touch.AddComponent<GUIButtons> ().GunTexture = new Texture2D (128, 64) { name = "GunTexture" };
		GameObject fire = Make ("FireButton", parent: touch);
		// Rect.Contains accepts x from 600 up to but not including 720, and y from 300 up to 420,
		// so Engine.Click(650, 350) lands on this button.
		fire.AddComponent<EasyButton> ().buttonRectSize = new Rect (600, 300, 120, 120);
		fire.AddComponent<ButtonFire> ();
		fire.AddComponent<FireButtonScript> ();

		// One object carries all the level controllers, so Find<T> in the example reaches each of
		// them here.
		GameObject controller = Make ("GameController", "GameController");
		controller.AddComponent<AudioSource> ().clip = Clip ("LevelMusic");
		LevelController level = controller.AddComponent<LevelController> ();
		level.SkyboxLevel1_Day = Art ("SkyboxLevel1_Day");
		level.SkyboxLevel1_Night = Art ("SkyboxLevel1_Night");
		level.SkyboxLevel2_Day = Art ("SkyboxLevel2_Day");
		level.SkyboxLevel2_Night = Art ("SkyboxLevel2_Night");

		GameObject hud = Make ("HUD");
		GameControllerGUI gui = controller.AddComponent<GameControllerGUI> ();
		gui.GOScoreLabel = Label ("ScoreLabel", hud);
		gui.GOHealthLabel = Label ("HealthLabel", hud);
		gui.GOAmmoLabel = Label ("AmmoLabel", hud);
		gui.GOAmmoGuiText = ammo;

		GCLevelComplete complete = controller.AddComponent<GCLevelComplete> ();
		complete.LevelCompleteUI = Make ("LevelCompleteUI");
		complete.Player = player;
		complete.EasyTouchControls = touch;
		// These labels share names with the HUD's labels but are separate objects under
		// LevelCompleteUI.
		complete.GOScoreLabel = Label ("ScoreLabel", complete.LevelCompleteUI);
		complete.GOShotsLabel = Label ("ShotsLabel", complete.LevelCompleteUI);
		complete.GOAccuracyLabel = Label ("AccuracyLabel", complete.LevelCompleteUI);
		complete.GOShotsGuiText = shots;
		// Rows 0 to 3 put the spawn rows at z 30, 36, 42 and 48.
		complete.SpawnPoints1_5 = SpawnPoints ("SpawnPoints1_5", 0);
		complete.SpawnPoints6_10 = SpawnPoints ("SpawnPoints6_10", 1);
		complete.SpawnPoints11_15 = SpawnPoints ("SpawnPoints11_15", 2);
		complete.SpawnPoints16_20 = SpawnPoints ("SpawnPoints16_20", 3);

		GCLevelFailed failed = controller.AddComponent<GCLevelFailed> ();
		failed.LevelFailedUI = Make ("LevelFailedUI");
		failed.Player = player;
		failed.EasyTouchControls = touch;
		failed.GOScoreLabel = Label ("ScoreLabel", failed.LevelFailedUI);
		failed.GOShotsLabel = Label ("ShotsLabel", failed.LevelFailedUI);
		failed.GOAccuracyLabel = Label ("AccuracyLabel", failed.LevelFailedUI);
		failed.GOShotsGuiText = shots;

		GCGamePaused paused = controller.AddComponent<GCGamePaused> ();
		paused.PauseUI = Make ("PauseUI", active: false);
		paused.Player = player;
		paused.EasyTouchControls = touch;

		controller.AddComponent<GcUiControl> ();
		controller.AddComponent<Level1AudioController> ();
		EnemyMaterialChange skins = controller.AddComponent<EnemyMaterialChange> ();
		skins.SpiderBrownMaterial = Art ("SpiderBrown");
		skins.SpiderBlackMaterial = Art ("SpiderBlack");
		// SpiderGreen is built like the scene spider and then taken out along with its children,
		// so only the Spawner's copies of it appear.
		controller.AddComponent<Spawner> ().unit = Engine.Prefab (Spider ("SpiderGreen", new Vector3 (0, 0.06f, 40)));
	}

	static GameObject Gun (string tag, string bulletTag, bool automatic, int clipSize, GameObject manager, GameObject ammo, GameObject shots) {
		// The gun's name doubles as its tag.
		GameObject gun = Make (tag, tag, manager);
		gun.AddComponent<AudioSource> ();
		Weapon weapon = gun.AddComponent<Weapon> ();
		// The bullet is made top-level, not under the gun, and Engine.Prefab then removes it. A
		// copy therefore starts at the origin unless a script moves it.
		GameObject bullet = Make (bulletTag, bulletTag);
		bullet.AddComponent<Collider> ();
		bullet.AddComponent<BulletDamage> ();
		weapon.bullet = Engine.Prefab (bullet);
		weapon.automatic = automatic;
		weapon.clipSize = clipSize;
		weapon.ammoGuiText = ammo;
		weapon.shotsGuiText = shots;
		return gun;
	}

	// The injury trigger carries the spider's kind as its tag, as EnemyInjury reads it.
	static GameObject Spider (string kind, Vector3 position) {
		// Every spider is tagged Enemy; its kind shows only in its name and in the injury
		// trigger's tag.
		GameObject spider = Make (kind, "Enemy");
		spider.transform.position = position;
		spider.AddComponent<CharacterController> ();
		spider.AddComponent<AudioSource> ();
		spider.AddComponent<Animation> ();
		EnemyMovement movement = spider.AddComponent<EnemyMovement> ();
		movement.WalkAudioClip = Clip ("SpiderWalk");
		movement.AttackAudioClip = Clip ("SpiderAttack");
		movement.DeathAudioClip = Clip ("SpiderDeath");
		spider.AddComponent<EnemyAnimations> ().BloodStainSprite = Make ("BloodStain", parent: spider, active: false);
		spider.AddComponent<EnemyAI> ();
		Trigger ("Sight", "Untagged", spider).AddComponent<EnemySight> ();
		Trigger ("Attack", "EnemyAttack", spider).AddComponent<EnemyAttack> ();
		Trigger ("Injury", kind, spider).AddComponent<EnemyInjury> ().BloodShotSprite = Make ("BloodShot", parent: spider, active: false);
		// The Renderer starts with no material; the SpiderMaterial tag marks the mesh object.
		Make ("Mesh", "SpiderMaterial", spider).AddComponent<Renderer> ();
		return spider;
	}

	/// <summary>
	/// The group starts inactive, which hides its points from the Spawner's tag search until the
	/// group is activated. Row 1 gives x of -12, -6, 0, 6 and 12 at z 36.
	/// </summary>
	static GameObject SpawnPoints (string name, int row) {
		GameObject group = Make (name, active: false);
		for (int i = 0; i < 5; i++) {
			Make ("SpawnPoint", "SpawnPoint", group).transform.position = new Vector3 (i * 6 - 12, 0.06f, 30 + row * 6);
		}
		return group;
	}
}
