// The host's part: builds in code the objects, components and field values that the game's two scenes
// would hold, only what the scripts use. Art and sound clips are blank, named placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The body parts are put on layer 8, and each gun's mask is 1 &lt;&lt; 8 = 256, so a raycast
	/// with that mask sees only enemy parts.
	/// </summary>
	const int EnemyLayer = 8;
	/// <summary>
	/// All three tables have 27 entries and are read at index n - 1 for levels 1 to 27. Each total
	/// divides evenly by its enemies per wave: for example 8 / 4 = 2 waves in level 3, and 100 / 5
	/// = 20 in level 27.
	/// </summary>
	static readonly int[] rewards = { 25, 40, 60, 80, 100, 120, 140, 150, 170, 190, 200, 220, 250, 275, 290, 300, 320, 350, 400, 420, 450, 475, 500, 520, 530, 550, 600 };
	static readonly int[] enemiesPerWave = { 3, 3, 4, 4, 3, 4, 4, 4, 3, 4, 5, 4, 5, 4, 5, 5, 5, 5, 5, 4, 5, 5, 5, 4, 5, 5, 5 };
	static readonly int[] totalEnemies = { 3, 6, 8, 12, 15, 16, 20, 24, 27, 28, 30, 32, 35, 36, 40, 45, 50, 55, 60, 64, 65, 70, 75, 80, 85, 90, 100 };

	public static void Register()
	{
		// The index is the one LoadScene takes, so scene 0 is the menu and scene 1 is play.
		Engine.RegisterScene(0, Menu);
		Engine.RegisterScene(1, Play);
	}

	/// <summary>
	/// The parent is set before the active flag. A child made active under an inactive parent is
	/// still inactive in the hierarchy.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each call makes a fresh object that holds just this one component.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	// A panel, with a blank background image so that the screen shows it.
	static T Panel<T>(string name, GameObject parent, bool active = false) where T : Component, new()
	{
		T panel = Add<T>(name, parent, active);
		panel.gameObject.AddComponent<Image>();
		return panel;
	}

	/// <summary>
	/// The label gets its own object, made a child of the given component's object.
	/// </summary>
	static Text Label(string name, Component parent, string text = "")
	{
		Text label = Add<Text>(name, parent.gameObject);
		label.text = text;
		return label;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	// Scene 0: the main menu and its panels.
	static void Menu()
	{
		GameObject canvas = Obj("Canvas", null);
		StoreScript store = Panel<StoreScript>("Store", canvas);
		SettingsScript settings = Panel<SettingsScript>("Settings", canvas);
		QuitPanelScript quit = Panel<QuitPanelScript>("Quit", canvas);
		ModePanelScript mode = Panel<ModePanelScript>("Mode", canvas);
		ClassicModePanel classic = Panel<ClassicModePanel>("ClassicMode", canvas);
		LoadingScript loading = Panel<LoadingScript>("Loading", canvas);
		// One main menu is shared by the four panels' MainMenu fields, so each panel can go back
		// to it.
		store.MainMenu = settings.MainMenu = quit.MainMenu = mode.MainMenu = MainMenu(canvas, store, settings, quit, mode);
		// A second main menu with no parent becomes the "MainMenu" resource prefab. Its references
		// to store, settings, quit and mode lie outside its tree, so a clone made by Engine.Clone
		// keeps pointing at these scene objects.
		Engine.Prefab(MainMenu(null, store, settings, quit, mode).gameObject, "MainMenu");

		GunsManager guns = Add<GunsManager>("Guns", store.gameObject);
		guns.GunImg = new Image[6];
		// There are six gun images, Gun0 to Gun5, each a child of the Guns object.
		for (int i = 0; i < guns.GunImg.Length; i++) guns.GunImg[i] = Add<Image>("Gun" + i, guns.gameObject);
		guns.GunPriceText = Label("GunPrice", guns);
		guns.txtCash = Label("GunsCash", guns);
		guns.BuyButton = Add<Button>("BuyButton", guns.gameObject);
		guns.EquipButton = Add<Button>("EquipButton", guns.gameObject);
		guns.EquipedButton = Add<Button>("EquippedButton", guns.gameObject);
		guns.ModeSelectionPanel = mode;

		Consumables shop = Add<Consumables>("Consumables", store.gameObject);
		shop.counttext2 = Label("GrenadeCount", shop);
		shop.counttext3 = Label("MedkitCount", shop);
		shop.totalpaymenttext = Label("TotalPayment", shop);
		shop.Price = 50;
		getcoinsbutton freeCoins = Add<getcoinsbutton>("FreeCoins", store.gameObject);
		// The free-coins field points at the component's own object.
		freeCoins._freeCoinsBtn = freeCoins.gameObject;

		settings.sound = Add<Toggle>("SoundToggle", settings.gameObject);
		// The toggles call the settings handlers through listeners added in code.
		settings.sound.onValueChanged.AddListener(settings.OnSoundToggle);
		settings.music = Add<Toggle>("MusicToggle", settings.gameObject);
		settings.music.onValueChanged.AddListener(settings.OnMusicToggle);

		mode.txtCash = Label("ModeCash", mode);
		// One loading panel is shared by the mode panel and the classic panel.
		mode.loading = classic.loading = loading;
		mode.ClassicMode = classic;
		classic.modepanelscript = mode;
		classic.txtCash = Label("ClassicCash", classic);
		classic.reward = Label("Reward", classic);
		classic.totalenemies = Label("TotalEnemies", classic);
		classic.enemiesperwave = Label("EnemiesPerWave", classic);
		classic.page1 = Obj("Page1", classic.gameObject);
		classic.page2 = Obj("Page2", classic.gameObject);
		classic.page3 = Obj("Page3", classic.gameObject);
		classic.Playnow = Add<Button>("PlayNow", classic.gameObject).gameObject;

		GameObject spinner = Obj("LoadingSpinner", loading.gameObject);
		spinner.AddComponent<SpriteRenderer>();
		SpriteSwitcher switcher = spinner.AddComponent<SpriteSwitcher>();
		// The spinner has three frames, named Spinner1 to Spinner3.
		for (int i = 1; i <= 3; i++) switcher.SpriteFrames.Add(new Sprite { name = "Spinner" + i });

		SoundManager sounds = Add<SoundManager>("SoundManager", null);
		sounds.sound = Add<AudioSource>("Sound", sounds.gameObject);
		sounds.music = Add<AudioSource>("Music", sounds.gameObject);
		// The music source's clip and the backgroundmusic field hold the same clip, and it loops.
		sounds.music.clip = sounds.backgroundmusic = Clip("music");
		sounds.music.loop = true;
		sounds.buttonclick = Clip("click");
		sounds.footsetp = Clip("footsteps");
		sounds.Enemeydiesound = Clip("enemy dies");
		sounds.HeadShot = Clip("headshot");
		sounds.MissionLose = Clip("mission lost");
		sounds.victorysound = Clip("victory");
		// Both scenes build their own GPA object.
		Gpa();
	}

	static MenuScript MainMenu(GameObject parent, StoreScript store, SettingsScript settings, QuitPanelScript quit, ModePanelScript mode)
	{
		MenuScript menu = Panel<MenuScript>("MainMenu", parent, true);
		menu.txtCash = Label("MenuCash", menu);
		menu.txtXP = Label("MenuXP", menu);
		menu.store = store;
		menu.settings = settings;
		menu.quit = quit;
		menu.mode = mode;
		return menu;
	}

	static void Gpa()
	{
		GameObject gpa = Obj("GPA", null);
		gpa.AddComponent<GoogleMobileAdsImplement>().interstitialId = "interstitial";
		gpa.AddComponent<UnityAdsImplement>().reward = 100;
	}

	// Scene 1: play. The player comes first, so that its Start runs before the LevelManager's.
	static void Play()
	{
		GameObject player = Obj("Player", null);
		PlayerManager manager = player.AddComponent<PlayerManager>();
		PlayerHealthScript health = manager.playerHealth = player.AddComponent<PlayerHealthScript>();
		PlayerControlScript look = manager.playerLook = player.AddComponent<PlayerControlScript>();
		NavMeshAgent agent = player.AddComponent<NavMeshAgent>();
		// The player's agent starts disabled, and Frame updates only enabled behaviours, so it
		// does not move the player until something enables it.
		agent.enabled = false;
		agent.speed = 8;
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		// The game camera is a child of the player, and the weapons object is a child of the
		// camera.
		Camera gameCamera = look.gameCamera = Add<Camera>("GameCamera", player);
		look.t_camera = gameCamera.transform;
		WeaponController weapons = look.weaponController = Add<WeaponController>("Weapons", gameCamera.gameObject);
		GameObject blood = Obj("Blood", null);
		// The blood object becomes a prefab without a resource path, so it is reachable only
		// through each gun's bloodsplatter field.
		Engine.Prefab(blood);
		// Each gun starts inactive under the weapons object. A zoom of 0 means no zoom, so only
		// L96A1 (field of view 20) and M21 (30) can zoom.
		WeaponScript Gun(string name, int damage, int bullets, float fireRate, float reloadTime, float zoom)
		{
			WeaponScript gun = Add<WeaponScript>(name, weapons.gameObject, false);
			gun.gameObject.AddComponent<Animator>();
			gun.animScript = gun.gameObject.AddComponent<WeaponAnimationScript>();
			gun.bloodsplatter = blood;
			gun.bulletDamage = damage;
			gun.totalBullets = bullets;
			gun.fireRate = fireRate;
			gun.reloadTime = reloadTime;
			gun.hasZoom = zoom > 0;
			gun.maxZoomFov = zoom;
			gun.t_gameCamera = gameCamera.transform;
			gun.enemyLayer = 1 << EnemyLayer;
			return gun;
		}
		// The list order, Pistol, AK47, F2000, L96A1, M21, matches the order of GC.Weapon's
		// members.
		weapons.weaponList = new List<WeaponScript> {
			Gun("Pistol", 50, 12, 0.25f, 1, 0), Gun("AK47", 35, 30, 0.1f, 2, 0), Gun("F2000", 40, 30, 0.1f, 2, 0),
			Gun("L96A1", 100, 5, 1, 2.5f, 20), Gun("M21", 80, 10, 0.5f, 2, 30) };
		// The HUD camera is a root object, not a child of the player.
		look.hudCamera = Add<Camera>("HudCamera", null);

		GameObject canvas = Obj("Canvas", null);
		HudScript hud = weapons.hud = Add<HudScript>("HUD", canvas);
		hud.bullets = Label("Bullets", hud);
		hud.reload = Label("Reload", hud, "RELOAD");
		hud.reloadFlickerRate = 0.25f;
		hud.gameCamera = gameCamera;
		hud.zoomBar = Add<Scrollbar>("ZoomBar", hud.gameObject);
		health.healthSlider = Add<Slider>("Health", hud.gameObject);
		// The health slider starts at the player's starting health.
		health.healthSlider.value = health.startingHealth;
		health.damageImage = Add<Image>("Damage", hud.gameObject);
		// The damage image starts fully transparent, so Show prints "alpha 0.00" for it.
		health.damageImage.color = Color.clear;
		look.touchArea = Add<tk2dUIItem>("TouchArea", hud.gameObject);
		hud.pausePanel = Panel<PausePanelScript>("PausePanel", canvas).gameObject;
		LevelCompleteScript complete = Panel<LevelCompleteScript>("LevelComplete", canvas);
		LevelOverScript over = Panel<LevelOverScript>("LevelOver", canvas);

		LevelManager level = Add<LevelManager>("LevelManager", null);
		// The enemies bar starts inactive, so its two labels stay hidden until the bar is
		// activated.
		level.TotalEnemiesbar = Obj("TotalEnemiesBar", hud.gameObject, false);
		level.TotalEnemies = Label("TotalEnemies", level.TotalEnemiesbar.transform);
		level.KillCount = Label("KillCount", level.TotalEnemiesbar.transform);
		level.timer = Label("Timer", hud);
		level.timee = Add<Image>("TimerIcon", hud.gameObject).gameObject;
		level.footsteps = level.gameObject.AddComponent<AudioSource>();
		level.footsteps.clip = Clip("footsteps");
		// The footsteps source does not start playing when it is enabled.
		level.footsteps.playOnAwake = false;
		level.hud = hud;
		level.levelComplete = complete;
		level.player = manager;
		level.enemyPrefab = Enemy();
		level.TimeAttack = 60;

		GameManager game = Add<GameManager>("GameManager", null);
		game.levelManager = level;
		game.player = manager;
		game.levelComplete = complete;
		game.levelOver = over;
		Gpa();
		// The scene makes 27 level prefabs, one per entry of the tables above.
		for (int n = 1; n <= 27; n++) Level(n);
	}

	/// <summary>
	/// The enemy is taken out of the scene as a prefab. The object the level manager receives is
	/// that prefab's component.
	/// </summary>
	static EnemyScript Enemy()
	{
		EnemyScript enemy = Add<EnemyScript>("Enemy", null);
		enemy.tag = "enemies";
		enemy.gameObject.AddComponent<NavMeshAgent>().speed = 5;
		// The body sphere sits at height 0 with radius 0.5, and the head sphere sits at 0.8 with
		// radius 0.3. A ray at height 0.8 meets only the head.
		BodyPart<CapsuleCollider>("Body", enemy, 0, "Enemy").radius = 0.5f;
		BodyPart<SphereCollider>("Head", enemy, 0.8f, "enemyHead").radius = 0.3f;
		Engine.Prefab(enemy.gameObject);
		return enemy;
	}

	/// <summary>
	/// The part's tag, layer 8 and back-link to its enemy let a raycast hit be traced to the enemy.
	/// The method answers the collider so the caller can set its radius.
	/// </summary>
	static T BodyPart<T>(string name, EnemyScript enemy, float height, string tag) where T : Collider, new()
	{
		GameObject part = Obj(name, enemy.gameObject);
		part.tag = tag;
		part.layer = EnemyLayer;
		part.transform.localPosition = new Vector3(0, height, 0);
		part.AddComponent<EnemyBodyPartScript>().enemy = enemy;
		return part.AddComponent<T>();
	}

	// Level N: the player's spot 40 units on from the last one, facing +z; two spawn points; five
	// target points straight ahead of the player, 8 to 20 units away.
	static void Level(int n)
	{
		LevelScript level = Add<LevelScript>("Level-" + n, null);
		level.reward = rewards[n - 1];
		level.enemiesPerWave = enemiesPerWave[n - 1];
		// The wave count is total enemies divided by enemies per wave; level 6 gives 16 / 4 = 4.
		level.totalWaves = totalEnemies[n - 1] / enemiesPerWave[n - 1];
		// For level 3, z = 80. The spawn points are at (-10, 0, 110) and (10, 0, 110), and the
		// targets are at z = 88, 91, 94, 97 and 100.
		float z = (n - 1) * 40;
		level.playerPos = Point("PlayerPos", level, 0, z);
		level.spawnPoints = new[] { Point("Spawn1", level, -10, z + 30), Point("Spawn2", level, 10, z + 30) };
		level.targetPoints = new Transform[5];
		for (int i = 0; i < 5; i++) level.targetPoints[i] = Point("Target" + (i + 1), level, 0, z + 8 + 3 * i);
		// The level is registered under "Levels/Level-N", such as "Levels/Level-3".
		Engine.Prefab(level.gameObject, "Levels/Level-" + n);
	}

	/// <summary>
	/// The position is local, relative to the level object.
	/// </summary>
	static Transform Point(string name, LevelScript level, float x, float z)
	{
		Transform point = Obj(name, level.gameObject).transform;
		point.localPosition = new Vector3(x, 0, z);
		return point;
	}
}
