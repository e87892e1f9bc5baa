// The host's part of the game's scenes: what Unity's scene files would hold. Each builder makes the
// scene's objects with the scripts the game puts on them, their public fields wired as the scene
// would, and the names, tags, layers, children and components that the scripts look up.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	/// <summary>Builds the named scene; false when the game has no builder for it here.</summary>
	public static bool Build(string level) {
		// Program calls this for the first scene and again, through Host.LevelLoaded, on each
		// later load. It stops reading input once a load gets false here.
		switch (level) {
		case "ViewScene": Intro(); return true;
		case "Tutorial": Tutorial(); return true;
		case "GamePlay": GamePlay(); return true;
		case "Mainmenu2": MainMenu(); return true;
		}
		return false;
	}

	/// <summary>
	/// Every scene object starts here. The parent is set with worldPositionStays false, and the
	/// position is then written as localPosition, so x, y and z are relative to the parent. For
	/// example, a child made at (6.5, 4) under HUD at (0, 1000, 0) sits at (6.5, 1004, 0) in the
	/// world. Activity is set last, after tag, layer and parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, string layer = null, bool active = true) {
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (layer != null) g.layer = LayerMask.NameToLayer(layer);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>An object with a box collider, the way buttons, bodies and zones are hit.</summary>
	static GameObject Solid(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, string layer = null, bool active = true, bool trigger = false) {
		// A trigger collider reports overlaps without blocking. This file makes six trigger zones:
		// ObjectivePoint-1x, mapPlace, Water, Slide, the hunter's Shield and NinjaArea.
		GameObject g = Make(name, parent, x, y, z, tag, layer, active);
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		return g;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, bool active = true) {
		// The collider is what a click hits. Program also reports the button as on only while both
		// DialogButton and this collider are enabled.
		GameObject g = Solid(name, parent, x, y, 0, null, null, active);
		g.AddComponent<DialogButton>();
		g.AddComponent<MeshRenderer>();
		return g;
	}

	static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0, bool active = true) {
		return Make(name, parent, x, y, 0, null, null, active).AddComponent<TextMesh>();
	}

	/// <summary>
	/// Cameras default to the MainCamera tag, so Camera.main finds whichever of Main Camera,
	/// ArcherCamera, Cam2 or AnimatedCam is enabled. Every camera made here also gets an
	/// AudioSource.
	/// </summary>
	static Camera Cam(string name, float x, float y, float z, bool on, string tag = "MainCamera") {
		GameObject g = Make(name, null, x, y, z, tag);
		Camera c = g.AddComponent<Camera>();
		c.enabled = on;
		g.AddComponent<AudioSource>();
		return c;
	}

	/// <summary>The camera that shows the buttons and texts, in front of everything else.</summary>
	static GameObject UiCamera() {
		// A null tag leaves the tag unset, so Camera.main never picks this camera. It sits at y
		// 1000, 10 units in front of the HUD objects, which are all made under HUD at (0, 1000,
		// 0). With orthographicSize 5 on a 960 by 640 screen it sees 15 by 10 units. Depth 10
		// makes Player.ScreenPoint try it before the world cameras, so PauseButton at (6.5, 1004,
		// 0) lands at screen (896, 576).
		Camera ui = Cam("UICamera", 0, 1000, -10, true, null);
		ui.orthographic = true;
		ui.depth = 10;
		return ui.gameObject;
	}

	/// <summary>
	/// The clip, when given, is the one that plays on start. Each name in loops gets its state
	/// created with WrapMode.Loop. Any other clip stops once it has run its state's length.
	/// </summary>
	static Animation Animated(GameObject g, string clip = null, params string[] loops) {
		Animation a = g.AddComponent<Animation>();
		if (clip != null) a.clip = new AnimationClip { name = clip };
		foreach (string loop in loops) a[loop].wrapMode = WrapMode.Loop;
		return a;
	}

	static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	static GameObject Prefab(GameObject g) {
		Host.MarkPrefab(g);
		return g;
	}

	/// <summary>
	/// The path is a separate object at the origin whose children are the nodes, so the nodes keep
	/// their world positions while the walker moves. The walker aims at node 0 first. For LION at
	/// (5, 0, 10), Animal gives nodes (5, 0, 16), (11, 0, 16) and (11, 0, 10); being circular, the
	/// path returns from the last node to the first.
	/// </summary>
	static Way_Points Walker(GameObject g, bool circular, params Vector3[] nodes) {
		PathWay path = Make(g.name + "Path").AddComponent<PathWay>();
		path.isCircular = circular;
		path.nodes = new Transform[nodes.Length];
		for (int i = 0; i < nodes.Length; i++) path.nodes[i] = Make(g.name + "Node" + i, path.gameObject, nodes[i].x, nodes[i].y, nodes[i].z).transform;
		Way_Points w = g.AddComponent<Way_Points>();
		w.path = path;
		w.objectToMoveTowards = path.nodes[0];
		// Start sets the walker on its target node and walking.
		w.isCustomStart = true;
		w.speed = 2;
		w.turnSpeed = 2;
		return w;
	}

	/// <summary>
	/// The Enemy tag also makes Program report each animal's position and heading. The loop runs
	/// through three corners of a 6-unit square beside the start point, which is not itself a node.
	/// </summary>
	static GameObject Animal(string name, float x, float z, params string[] loops) {
		GameObject g = Solid(name, null, x, 0, z, "Enemy", "ShipsLayer");
		Animated(g, null, loops);
		Walker(g, true, new Vector3(x, 0, z + 6), new Vector3(x + 6, 0, z + 6), new Vector3(x + 6, 0, z));
		return g;
	}

	/// <summary>
	/// The knob is a collider child at its area's own position, so the area object decides where it
	/// shows and whether it is active.
	/// </summary>
	static JoyStick Stick(string name, GameObject area, GameObject uiCamera) {
		JoyStick stick = Solid(name, area).AddComponent<JoyStick>();
		stick.cameraObject = uiCamera;
		stick.radius = 1;
		return stick;
	}

	/// <summary>The intro cut-scene: the tiger idles, attacks at 5 s and hisses.</summary>
	static void Intro() {
		// The intro has one camera and no HUD, so nothing in it can be clicked, and Tiger has no
		// collider.
		Cam("Main Camera", 0, 2, -8, true);
		GameObject tiger = Make("Tiger", null, 0, 0, 4);
		Animation a = Animated(tiger, "Idle", "Idle");
		// Idle loops, while these two clips stop once their lengths have run at speed 1:
		// Jump_Attack2 after 1.5 s and Hiss2 after 2 s.
		a["Jump_Attack2"].length = 1.5f;
		a["Hiss2"].length = 2;
		ViewScene view = Make("ViewScene").AddComponent<ViewScene>();
		view.Tiger = tiger;
		view.pantherSound = Sound("panther");
	}

	/// <summary>The main menu: the archer shoots arrows.</summary>
	static void MainMenu() {
		Cam("Main Camera", 0, 2, -8, true);
		GameObject archer = Make("MenuArcher");
		// The shoot-reload clip does not loop, so it stops 1.5 s after each start.
		Animated(archer)["attack_forwardshootreload"].length = 1.5f;
		// The arrow prefab has a Rigidbody and an arrowSpawnr force of 500. Its spawn point is a
		// child of the archer, 1 up and 1 ahead, so it moves with the archer.
		GameObject arrow = Prefab(Solid("MenuArrow"));
		arrow.AddComponent<Rigidbody>();
		arrow.AddComponent<arrowSpawnr>().force = 500;
		MmArcherAnimations menu = archer.AddComponent<MmArcherAnimations>();
		menu.Arrow = arrow;
		menu.SpawningPOint = Make("MenuArrowSpawn", archer, 0, 1, 1);
	}

	/// <summary>The tutorial: touch points and buttons lead the archer through a run, the aim view and a shot.</summary>
	static void Tutorial() {
		// All tutorial UI hangs under HUD at y 1000, where only UICamera shows it. BowButton,
		// BowTouch, JoystickTutTouch, Loading, AimPoint and ObjectiveScreen start inactive, and
		// ArcherCamera starts off.
		GameObject uiCamera = UiCamera(), hud = Make("HUD", null, 0, 1000, 0);
		Camera main = Cam("Main Camera", 0, 3, -8, true), archerCamera = Cam("ArcherCamera", 0, 2, -2, false);
		GameObject gameplayHud = Make("GameplayHUD", hud);
		// This AimAttackButton has a collider but no DialogButton, so Program reports it only as
		// shown or not.
		GameObject aimAttack = Solid("AimAttackButton", gameplayHud, 6.5f, -1);
		GameObject tutorial = Make("Tutorial", hud);
		GameObject aim = Button("AimButton", tutorial, 6.5f, -2.5f);
		GameObject bow = Button("BowButton", tutorial, 5, -2.5f, false);
		GameObject joystickButton = Button("JoystickButton", tutorial, -4, -1);
		Solid("JoystickTouch", tutorial, -5.5f, -1);
		Solid("AimTouch", tutorial, 3, -4);
		GameObject bowTouch = Solid("BowTouch", tutorial, 1.5f, -4, 0, null, null, false);
		GameObject joyTouch = Solid("JoystickTutTouch", tutorial, 0, -4, 0, null, null, false);
		Solid("SkipText", tutorial, 6.5f, 4).AddComponent<Skip_Text>().loading = Make("Loading", hud, 0, 0, 0, null, null, false);
		GameObject joystick = Stick("Joystick", Make("JoystickArea", hud, -5.5f, -3), uiCamera).gameObject;

		TutorialScript script = Make("TutorialManager").AddComponent<TutorialScript>();
		script.cameraObject = uiCamera;
		script.AimAttckButton = aimAttack;
		script.JoyTouch = joyTouch;
		script.BowTouch = bowTouch;

		GameObject archer = Solid("Archer", null, 0, 0, 0, "Player");
		Animated(archer);
		// The archer's walker is built but disabled. Its non-circular path runs straight ahead
		// from (0, 0, 6) to (0, 0, 12), passing the ObjectivePoint-1x trigger at z 9.
		Walker(archer, false, new Vector3(0, 0, 6), new Vector3(0, 0, 12)).enabled = false;
		TutorailPlayerScript player = archer.AddComponent<TutorailPlayerScript>();
		// One AimButton object fills AimAttckButton, AimBtuuon and, further on,
		// archerTutorial.AimBtn, so all three fields see the same button.
		player.AimAttckButton = aim;
		player.AimBtuuon = aim;
		player.Joystick = joystick;
		Solid("ObjectivePoint-1x", null, 0, 0, 9, null, null, true, true);
		// The hunter here stands 25 units ahead with a collider and an Animation, but no script.
		Animated(Solid("Hunter", null, 0, 0, 25, "hunt"));
		GameObject arrow = Prefab(Solid("TutorialArrow"));
		arrow.AddComponent<Rigidbody>();
		arrow.AddComponent<TutorialArrow>().force = 10;

		archerTutorial t = archer.AddComponent<archerTutorial>();
		// Only gameplayHud is listed, and it holds AimAttackButton, HelpButton and JumpButton.
		t.disableObjects = new[] { gameplayHud };
		t.tutorialObject = tutorial;
		t.AimPOint = Make("AimPoint", hud, 0, 0, 0, null, null, false);
		t.tutorialArrow = arrow;
		t.SpawnerPoint = Make("ArrowSpawn", archer, 0, 1, 1);
		t.helpBtn = Solid("HelpButton", gameplayHud, 5, 4);
		t.AimBtn = aim;
		t.BowBtn = bow;
		t.BowBtn1 = Make("BowButtonHint", tutorial, 5, -1);
		t.jumpBtn = Solid("JumpButton", gameplayHud, 5, -1);
		t.JoystickTouchBtn = joystickButton;
		t.ObjectiveScreen = Make("ObjectiveScreen", hud, 0, 0, 0, null, null, false);
		t.joystickText = Text("JoystickText", tutorial, -5, 1);
		t.AimButtonText = Text("AimButtonText", tutorial, 5, 1);
		t.BowText = Text("BowText", tutorial, 5, 0);
		t.mainCamera = main;
		t.ArcherCamera = archerCamera;
	}

	/// <summary>The gameplay scene: the archer, its controls and HUD, the animals and the enemies.</summary>
	static void GamePlay() {
		// The camera and HUD layout matches the tutorial's, and only Main Camera and UICamera
		// start on. MapCamera's object is inactive, so its enabled camera shows nothing until that
		// object is activated.
		GameObject uiCamera = UiCamera(), hud = Make("HUD", null, 0, 1000, 0);
		Camera main = Cam("Main Camera", 0, 3, -8, true), archerCamera = Cam("ArcherCamera", 0, 2, -2, false);
		Camera cam2 = Cam("Cam2", 5, 5, -5, false), animatedCam = Cam("AnimatedCam", -5, 5, -5, false);
		GameObject mapCamera = Make("MapCamera", null, 0, 50, 0, null, null, false);
		mapCamera.AddComponent<Camera>();
		GameObject cameraRig = Make("CameraRig");

		// Prefabs
		GameObject blood = Prefab(Make("Blood"));
		// The score popup is a child of HUD at local (0, 2), and its MeshRenderer starts disabled.
		GameObject popup = Prefab(Make("ScorePopup", hud, 0, 2));
		popup.AddComponent<TextMesh>();
		popup.AddComponent<MeshRenderer>().enabled = false;
		GameObject bullet = Prefab(Solid("AS_Bullet", null, 0, 0, 0, "Bullet"));
		bullet.AddComponent<MeshRenderer>().enabled = false;
		// The bullet carries its own disabled camera, 2 units behind and 0.5 above it.
		Make("BulletCam", bullet, 0, 0.5f, -2).AddComponent<Camera>().enabled = false;
		GameObject shuriken = Prefab(Solid("Shuriken", null, 0, 0, 0, "shukrin"));
		shuriken.AddComponent<EnemyNinjaShuriken>();
		GameObject arrow = Prefab(Solid("Arrow", null, 0, 0, 0, "bow"));
		arrow.AddComponent<Rigidbody>();
		arrowScript arrowScript = arrow.AddComponent<arrowScript>();
		arrowScript.force = 1500;
		arrowScript.LionDeathSound = Sound("lionDeath");
		arrowScript.FoxDeathSound = Sound("foxDeath");
		arrowScript.ApeDeathSound = Sound("apeDeath");
		arrowScript.HunterDeathSound = Sound("hunterDeath");

		// HUD
		GameObject pauseButton = Button("PauseButton", hud, 6.5f, 4);
		GameObject helpButton = Button("HelpButton", hud, 5, 4);
		GameObject pauseDialog = Make("PauseDialog", hud, 0, 0, 0, null, null, false);
		// The pause dialog starts inactive, so its three buttons, though active themselves, stay
		// hidden until the dialog is shown.
		GameObject resume = Button("ResumeButton", pauseDialog, -2, 0), restart = Button("RestartButton", pauseDialog, 0, 0), mainMenu = Button("MainMenuButton", pauseDialog, 2, 0);
		GameObject objectiveDialog = Make("ObjectiveDialog", hud), play = Button("PlayButton", objectiveDialog, 0, -2);
		// AimAttackButton, BowButton and FightButton start inactive, while JumpButton, KillButton,
		// PauseButton, HelpButton and PlayButton start shown.
		GameObject aimAttack = Button("AimAttackButton", hud, 6.5f, -1, false);
		GameObject jump = Button("JumpButton", hud, 6.5f, -2.5f);
		GameObject bow = Button("BowButton", hud, 5, -2.5f, false);
		GameObject fight = Button("FightButton", hud, 5, -1, false);
		GameObject kill = Button("KillButton", hud, 3.5f, -2.5f);
		GameObject joystickArea = Make("JoystickArea", hud, -5.5f, -3);
		JoyStick joystick = Stick("Joystick", joystickArea, uiCamera);
		// Both joystick areas sit at (-5.5, -3) under HUD. The archer's area starts inactive, so
		// at start only the first knob shows there.
		GameObject archerJoystickArea = Make("ArcherJoystickArea", hud, -5.5f, -3, 0, null, null, false);
		JoyStick archerJoystick = Stick("ArcherJoystick", archerJoystickArea, uiCamera);
		GameObject aimPoint = Make("AimPoint", hud, 0, 0, 0, null, null, false);
		TextMesh scoreText = Text("ScoreValueText", hud, -6, 4.5f);
		scoreText.gameObject.AddComponent<ScoreScript>();
		Text("ScoreText99", hud, -4, 4.5f);
		GameObject timeBar = Make("TimeBar", hud, 0, 0, 0, null, null, false);
		timeBar.AddComponent<GameTimer>();
		var bars = new List<GameObject>();
		// The order of this list is relied on below: bars[0] is EnemyHealth, bars[1] PlayerHealth,
		// bars[2] EnemyHealthbg and bars[3] PlayerHealthbg. All four start inactive at (0, 3).
		foreach (string bar in new[] { "EnemyHealth", "PlayerHealth", "EnemyHealthbg", "PlayerHealthbg" }) bars.Add(Make(bar, hud, 0, 3, 0, null, null, false));
		var places = new GameObject[8];
		// Eight slots run along y 3 from x -6 in steps of 1.5, so Place1 is at -6 and Place8 at
		// 4.5.
		for (int i = 0; i < 8; i++) places[i] = Make("Place" + (i + 1), hud, -6 + i * 1.5f, 3);
		var icons = new Dictionary<string, GameObject>();
		foreach (string icon in new[] { "SoldierIcon", "NinjaIcon", "FoxIcon", "LionIcon", "ApeIcon" }) {
			// Each icon starts inactive at (0, -4.5), with a child TextMesh named after it plus
			// "Label".
			icons[icon] = Make(icon, hud, 0, -4.5f, 0, null, null, false);
			Text(icon + "Label", icons[icon]);
		}

		// The archer
		GameObject tiger = Make("Tiger");
		// Tiger is the root handed to several scripts as the player. It holds Gorrila and
		// archerJoyStickControl, both disabled at first, while its child archer_LOD1 carries the
		// body, collider, Rigidbody and animations.
		Gorrila gorrila = tiger.AddComponent<Gorrila>();
		gorrila.enabled = false;
		tiger.AddComponent<archerJoyStickControl>().enabled = false;
		GameObject archer = Solid("archer_LOD1", tiger, 0, 0, 0, "Ninja", "ShipsLayer_Hunter");
		archer.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
		archer.AddComponent<Rigidbody>().mass = 1000;
		archer.AddComponent<AudioSource>();
		Animated(archer, null, "alert_idle", "attack_idle1", "walk", "run");
		GameObject spawner = Make("ArrowSpawn", archer, 0, 1, 1);
		// The sword shares the Ninja tag with the body. Its mesh collider is a trigger that starts
		// disabled.
		GameObject sword = Make("PlayerSword", archer, 0, 1, 0.5f, "Ninja");
		MeshCollider swordCollider = sword.AddComponent<MeshCollider>();
		swordCollider.isTrigger = true;
		swordCollider.enabled = false;
		GameObject positions = Make("PlayerPositions");
		// Eleven start points run from Start0 at the origin to Start10 at (5, 0, -5), each 0.5
		// right of and 0.5 behind the one before.
		for (int i = 0; i <= 10; i++) Make("Start" + i, positions, i * 0.5f, 0, -i * 0.5f);
		positions.AddComponent<PlayerPositionController>().player = tiger;

		// The world
		GameObject obstacles = Make("Obstacles", null, 0, 0, 0, "hipo");
		Solid("Coffin_Box", obstacles, 0, 0, 6, "Hurdle", "ShipsLayer");
		GameObject mapPlace = Solid("mapPlace", null, -5, 0, -5, "mapPlace", null, true, true);
		Solid("Entry Stair", null, 20, 0, -10);
		Solid("Water", null, -10, 0, -10, "water", null, true, true);
		Solid("Slide", null, 10, 0, -10, "slide", null, true, true);
		GameObject lion = Animal("LION", 5, 10, "run", "idle");
		GameObject gorilla = Animal("Gorilla", -6, 12, "Run", "Idle Seating");
		GameObject fox = Animal("Fox", 10, 4, "run_fast", "idle_eat");
		GameObject wolf = Animal("Wolf", 40, 40, "Run", "Rest");
		// The wolf alone gets a starting clip, Run, which is also one of its loops, so it runs
		// from the start. It stands far off at (40, 0, 40), beside SoldierFire.
		wolf.animation.clip = new AnimationClip { name = "Run" };

		GameObject hunter = Solid("Hunter", null, 0, 0, 22, "hunt");
		Animated(hunter, null, "Walking");
		// The hunter's walker is disabled, and its single node lies straight on at (0, 0, 40).
		Walker(hunter, false, new Vector3(0, 0, 40)).enabled = false;
		// The Shield trigger is a child one unit toward the archer, at z 21 in the world. The
		// bullet spawn is the shield's child, so it follows the shield.
		GameObject shield = Solid("Shield", hunter, 0, 0, -1, "sheild", null, true, true);
		Make("BulletSpawn", shield, 0, 1, -1);
		Make("HunterGun", hunter, 0.5f, 1, 0);
		Solid("HunterHead", hunter, 0, 1.8f, 0);
		HunterScript hunterScript = hunter.AddComponent<HunterScript>();
		hunterScript.Gorrila_Object = archer;
		hunterScript.Cam2 = cam2;
		hunterScript.CamMain = main;
		hunterScript.Blood = blood;

		// EnemyNinja stands at (-15, 0, 10) on NinjaLayer. Its sword's mesh collider is not a
		// trigger.
		GameObject ninja = Solid("EnemyNinja", null, -15, 0, 10, "ENinjabody", "NinjaLayer");
		Animated(ninja);
		AudioSource ninjaVoice = ninja.AddComponent<AudioSource>();
		GameObject enemySword = Make("EnemySword", ninja, 0, 1, 0.5f, "ENinja");
		enemySword.AddComponent<MeshCollider>();
		ENinjaScript enemy = ninja.AddComponent<ENinjaScript>();
		enemy.ESpawnerPoint = Make("ShurikenSpawn", ninja, 0, 1, 1);
		enemy.EShuriken = shuriken;
		enemy.PlayerNinja = archer;
		enemy.Enemyweapons = new[] { enemySword };
		enemy.Playerweapons = new[] { sword };
		enemy.EnemyHealth = bars[0];
		enemy.PlayerHealth = bars[1];
		enemy.Blood = blood;
		enemy.scoreObject = popup;
		enemy.scoretext = scoreText;
		enemy.cameraRotation = cameraRig;
		enemy.audioScorceGmObj = ninjaVoice;
		enemy.ninClip = new[] { Sound("ninjaShout") };
		enemy.NinjaShurkinSound = Sound("shuriken");
		enemy.NinjaDeathSound = Sound("ninjaDeath");
		// NinjaArea is centred on the ninja with a 10 by 4 by 10 trigger box, so it covers x from
		// -20 to -10 and z from 5 to 15. It shares the ninja's health bars and the player's sword.
		NinjaAreaHandler zone = Solid("NinjaArea", null, -15, 0, 10, null, null, true, true).AddComponent<NinjaAreaHandler>();
		zone.GetComponent<BoxCollider>().size = new Vector3(10, 4, 10);
		enemy.NinjaArea = zone.gameObject;
		zone.PlayerNinja = archer;
		zone.EnemyNinja = ninja;
		zone.Playerweapons = new[] { sword };
		zone.EnemyHealth = bars[0];
		zone.PlayerHealth = bars[1];
		zone.EnemyHealthbg = bars[2];
		zone.PlayerHealthbg = bars[3];
		zone.SmoothFollowToLOOkAt = cameraRig;
		zone.AttackButton = fight;
		zone.jumpButton = jump;

		GameObject soldier = Solid("Soldier", null, 15, 0, 20, "Soldier");
		Animated(soldier);
		// The soldier patrols a circular path between (15, 0, 26) and (21, 0, 26).
		Walker(soldier, true, new Vector3(15, 0, 26), new Vector3(21, 0, 26));
		Make("SoldierBloodPoint", soldier, 0, 1, 0);
		Make("SoldierGun", soldier, 0.5f, 1, 0);
		Solid("SoldierHead", soldier, 0, 1.8f, 0);
		SoldierScript soldierScript = soldier.AddComponent<SoldierScript>();
		soldierScript.BeetAnimationButton = kill;
		soldierScript.MainCam = main;
		soldierScript.cam2 = cam2;
		soldierScript.Blood = blood;
		soldierScript.GorrilaObject = archer;
		soldierScript.scoreObject = popup;
		soldierScript.hintBtn = helpButton;
		soldierScript.deadSound = Sound("soldierDeath");
		soldierScript.AttackSound = Sound("attack");
		soldierScript.scoretext = scoreText;

		// SoldierFire stands 3 units from the wolf on both x and z, and its AudioSource already
		// holds gunShot. Wolf_, Wolf_Player and wolf_mesh all point at the wolf.
		GameObject shooter = Make("SoldierFire", null, 43, 0, 43);
		Animated(shooter);
		shooter.AddComponent<AudioSource>().clip = Sound("gunShot");
		Soldier_Fire fire = shooter.AddComponent<Soldier_Fire>();
		fire.actual_Bulet = bullet;
		fire.cube = Make("Muzzle", shooter, 0, 1, 0.5f);
		fire.Wolf_ = wolf;
		fire.Wolf_Player = wolf.transform;
		fire.wolf_mesh = wolf.transform;
		fire.player = tiger;
		fire.cam1 = main;
		fire.cam2 = cam2;
		fire.blood = blood;
		fire.bulet_move_to = Make("ShotTarget", null, 43, 1, 40).transform;

		// The health bar that asks for kills
		GameObject lifeAndTime = Make("life and time", hud, -2, 4.5f);
		// The health bar sits under "life and time". Its Blinking_Button starts inactive and holds
		// the Blink TextMesh, which has a SpriteRenderer child.
		HealthBar health = Make("HealthBar", lifeAndTime).AddComponent<HealthBar>();
		health.Blinking_Button = Make("Blinking_Button", hud, -2, 3.5f, 0, null, null, false);
		health.Blink = Text("Blink", health.Blinking_Button);
		Make("BlinkSprite", health.Blink.gameObject).AddComponent<SpriteRenderer>();

		// The scene's managers
		gorrila.moveJoystickObject = joystick.gameObject;
		gorrila.GorrilaObject = archer;
		gorrila.ArcherRedSprite = new Sprite { name = "red" };
		gorrila.ArcherGreenSprite = new Sprite { name = "green" };
		gorrila.AimPointSprite = aimPoint.AddComponent<SpriteRenderer>();
		gorrila.cam1 = main;
		gorrila.cam2 = cam2;
		gorrila.hunter = hunter;
		gorrila.camera = main.gameObject;
		tiger.GetComponent<archerJoyStickControl>().moveJoystickObject2 = archerJoystick.gameObject;

		// AttackButton and fightButton both get FightButton, and scoretext and scoretext2 both get
		// the same score text. EnemyNinja lists the one ninja.
		GorrilaCollisionScript collisions = archer.AddComponent<GorrilaCollisionScript>();
		collisions.scoreObject = popup;
		collisions.bullet = bullet;
		collisions.Blood = blood;
		collisions.Player1 = tiger;
		collisions.cam1 = main;
		collisions.cam2 = cam2;
		collisions.healthBar = health.gameObject;
		collisions.Blinking_Button = health.Blinking_Button;
		collisions.AttackButton = fight;
		collisions.fightButton = fight;
		collisions.AnimatedCam = animatedCam;
		collisions.FireSound = Sound("fire");
		collisions.hintBtn = helpButton;
		collisions.scoretext = scoreText;
		collisions.Gorrilla_DeathSound = Sound("archerDeath");
		collisions.Joystick_Obj = joystickArea;
		collisions.JumpBtn = jump;
		collisions.PlayerHealth = bars[1];
		collisions.mapCamera = mapCamera;
		collisions.objectiveDialog = objectiveDialog;
		collisions.EnemyNinja = new[] { ninja };
		collisions.scoretext2 = scoreText;

		GameObject manager = Make("GameManager");
		GamePlay game = manager.AddComponent<GamePlay>();
		game.goat = archer;
		game.scoreObject = scoreText.gameObject;
		game.joyStick = joystick.gameObject;
		game.joyStickArea = joystickArea;
		game.ArcherjoyStickArea = archerJoystickArea;
		game.pauseButton = pauseButton;
		game.pauseDialouge = pauseDialog;
		game.camera = main.gameObject;
		game.mapCamera = mapCamera;
		game.mapPlace = mapPlace;
		game.restartButton = restart;
		game.resumeButton = resume;
		game.mainMenuButton = mainMenu;
		game.AimAttackButton = aimAttack;
		game.JumpButton = jump;
		game.BowButton = bow;
		// Each name must be a public instance field of GamePlay. GetField returns null for a name
		// GamePlay lacks, and SetValue then throws NullReferenceException, so the build stops
		// there.
		foreach (string clip in new[] { "wolfHitSound", "hipoSound", "wolfSound", "beerSound", "deerSound", "GorrilaSound", "woodHit", "lionSound", "BowSound", "pantherSound" })
			typeof(GamePlay).GetField(clip).SetValue(game, Sound(clip));
		game.BeetAnimationButton = kill;
		game.GorrilaObject = archer;
		game.MainCam = main;
		game.cam2 = cam2;
		game.ArcherCamera = archerCamera;
		game.ArcherAimPoint = aimPoint;
		game.ObjectiveDialogue = objectiveDialog;
		game.player = tiger;
		game.Arrow = arrow;
		game.SpawnerPoint = spawner;

		// This script sits on the same GameManager object. place1 to place8 take the eight Place
		// slots in order, and JoyStick1 and JoyStick2 take the two joystick areas.
		NewObjeciveScript objectives = manager.AddComponent<NewObjeciveScript>();
		objectives.Soldier = icons["SoldierIcon"];
		objectives.Ninja = icons["NinjaIcon"];
		objectives.Fox = icons["FoxIcon"];
		objectives.Lion = icons["LionIcon"];
		objectives.Ape = icons["ApeIcon"];
		objectives.playButton = play;
		objectives.AimButton = aimAttack;
		objectives.mapCamera = mapCamera;
		objectives.objectivesDialouge = objectiveDialog;
		objectives.gameTimer = timeBar;
		objectives.player = tiger;
		objectives.helpButton = helpButton;
		objectives.place1 = places[0];
		objectives.place2 = places[1];
		objectives.place3 = places[2];
		objectives.place4 = places[3];
		objectives.place5 = places[4];
		objectives.place6 = places[5];
		objectives.place7 = places[6];
		objectives.place8 = places[7];
		objectives.pause_Dialog = pauseDialog;
		objectives.JoyStick1 = joystickArea;
		objectives.JoyStick2 = archerJoystickArea;
	}
}
