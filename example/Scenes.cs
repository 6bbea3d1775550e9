// The host's part: the scenes that the scripts load by index and name, each holding only the objects
// that its scripts look up or are handed. Placeholder text stands in for the art.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes {
	// Each menu row with the x it rests at; a row slid out from it is the selected one.
	public static readonly Dictionary<TextMesh, float> rows = new Dictionary<TextMesh, float>();

	public static void Register() {
		Host.Scene(0, "Title", () => Go("Title").AddComponent<MainMenuScript>());
		Host.Scene(1, "StartMenu", StartMenu);
		Host.Scene(2, "LoadMenu", LoadMenu);
		Host.Scene(3, "OptionsMenu", () => { Go("Options").AddComponent<OptionsScript>(); Go("OptionsMenu").AddComponent<optionsMenu>(); });
		Host.Scene(4, "CreditsMenu", CreditsMenu);
		Host.Scene(5, "Cinematic", Cinematic);
		Host.Scene(6, "LabBuilding", LabBuilding);
		Host.Scene(7, "gameOver", () => Go("GameOver").AddComponent<gameOverScript>());
		Host.Scene(8, "AAR", () => Go("AAR").AddComponent<AARScript>().enemyText = Go("Enemies Killed").AddComponent<GUIText>());
	}

	public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static TextMesh Text(string name, Transform parent, string text = "") {
		var tm = Go(name, parent).AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	static GameObject[] Rows(Transform parent, float x, params string[] names) {
		var list = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			list[i] = Go(names[i], parent, x, -0.1f * i);
			rows[Text("text", list[i].transform, names[i])] = x;
		}
		return list;
	}

	static Collider Box(string name, float x, float y, float z, float w, float h, float d, bool trigger = false) {
		var c = Go(name, null, x, y, z).AddComponent<Collider>();
		c.size = new Vector3(w, h, d);
		c.isTrigger = trigger;
		return c;
	}

	static void StartMenu() {
		var menu = Go("TitleMenuCam");
		menu.AddComponent<StartMenuScript>().menuItems = Rows(menu.transform, 0.3f, "Start Game", "Load Game", "Options", "Credits", "Quit");
		Go("Buttons").AddComponent<startmenu>();
	}

	static void LoadMenu() {
		var carrier = Go("loadObj");
		carrier.AddComponent<loadObj>();
		Go("SaveManager").AddComponent<SaveManager_Utility_001>().loadObj = carrier;
	}

	static void CreditsMenu() {
		var menu = Go("CreditsMenuCam");
		menu.AddComponent<creditsMenu>().menuItems = Rows(menu.transform, 0.3f, "Back to Title");
	}

	static void Cinematic() {
		Go("Cinematic").AddComponent<Cinematic>();
		var take = Go("AnimatorData").AddComponent<AnimatorTimeline>();
		take.take = "Take1";
		take.length = 5;
	}

	static GameObject Effect(string name) {
		var go = Host.Prefab(Go(name));
		go.AddComponent<AttackCleanup>();
		return go;
	}

	public static GameObject Enemy(string name, EnemyStats.Pokemon type, Vector3 at, int hp, int defense, int spDefense, int xp) {
		var enemy = Go(name, null, at.x, at.y, at.z);
		enemy.tag = "Enemy";
		var body = enemy.AddComponent<Collider>();
		body.size = new Vector3(1, 2, 1);
		body.isTrigger = true;
		enemy.AddComponent<NavMeshAgent>().speed = 2;
		var reticule = Go("Reticule", enemy.transform, 0, 1.5f, 0);
		Text("text", reticule.transform, "(reticule over " + name + ")");
		var pulse = reticule.AddComponent<Reticule_Animation>();
		pulse.moveVal = 1.5f;
		pulse.moveTime = 0.5f;
		reticule.SetActive(false);
		enemy.AddComponent<Enemy_TargetingReticule>().reticule = reticule;
		enemy.AddComponent<EnemyStats>().PokemonType = type;
		var p = enemy.AddComponent<PokemonScript>();
		p.PokemonName = name;
		p.HP = hp; p.Defense = defense; p.SpDefense = spDefense; p.XPtoGive = xp;
		p.Move1Name = "Move 1"; p.Move1 = Effect("Move 1").transform; p.Move1Damage = 30;
		p.Move2Name = "Move 2"; p.Move2 = Effect("Move 2").transform; p.Move2Damage = 20; p.Attack2on = true;
		p.Move3Name = "Move 3"; p.Move3 = Effect("Move 3").transform; p.Move3Damage = 25;
		p.Move4Name = "Move 4"; p.Move4 = Effect("Move 4").transform; p.Move4Damage = 40; p.attack4on = true;
		p.DeathEffect = Effect("Death Effect").transform;
		return enemy;
	}

	static void LabBuilding() {
		// The first floor (top at y 4) reaches the elevator; the lower floor (top at 0) lies under the shaft.
		Box("FirstFloor", 0, 3.5f, 1, 40, 1, 42);
		Box("LowerFloor", 0, -0.5f, 35, 40, 1, 30);

		var player = Go("Player", null, 0, 5, 0);
		player.tag = "Player";
		var controller = player.AddComponent<CharacterController>();
		controller.size = new Vector3(1, 2, 1);
		player.AddComponent<AudioSource>();
		var excel = Go("ExcelManager");
		excel.AddComponent<Excel_PlayerLevelingReader>();
		var stats = player.AddComponent<PlayerStats>();
		stats.xcelManager = excel;
		stats.Level = 1; stats.HP = stats.currentHP = 100; stats.Attack = 12; stats.Defense = 8; stats.SpAttack = 15; stats.SpDefense = 10;
		stats.xPToLevelUp = 100;
		stats.currentStatus = PlayerStats.Status.Normal;
		var movement = player.AddComponent<Player_Movement>();
		movement.cmv.controller = controller;
		movement.cmv.maxMoveSpeed = 6;
		movement.cmv.rotateSpeed = 90;
		movement.cmv.currentMovementState = ControllerMovementVariables.movementStates.idle;
		movement.mv.model = Go("model", player.transform);
		var wave = Host.Prefab(Go("PsychicWave"));
		wave.AddComponent<AudioSource>();
		wave.AddComponent<Collider>().isTrigger = true;
		wave.AddComponent<BlastScript>().MovementSpeed = 20;
		var combat = player.AddComponent<Player_Combat>();
		combat.prefabs.psychicWave = wave;
		combat.timerVariables.psychicAttackWaitTime = 0.5f;
		combat.timerVariables.meleeAttackWaitTime = 0.5f;
		var pausing = player.AddComponent<Player_Pausing>();
		player.AddComponent<SaveManager_Utility_001>();
		var tutorial = player.AddComponent<TutorialMessages>();
		tutorial.msgsToSay = new List<string> { "Use the right stick to look around", "Use the left stick to move",
			"Press X to fire a psychic wave", "Press LB to lock on", "Press RB to change target", "Press A to punch",
			"Find the elevator", "Reach the goal" };
		var camera = Go("Main Camera", player.transform, 0, 2, -5);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<Player_Targeting>().lockOnSpeed = 5;

		Enemy("Charizard", EnemyStats.Pokemon.Charizard, new Vector3(5, 5, 18), 60, 5, 6, 40);
		Enemy("Caterpie", EnemyStats.Pokemon.Caterpie, new Vector3(-8, 5, 20), 20, 2, 3, 15);

		// The elevator at the end of the first floor, its doors, prompt and collider.
		Box("ElevatorFloors", 0, 3.5f, 25, 6, 1, 6);
		Go("ElevatorTrig", null, 0, 5, 25);
		Go("ElevatorCollider", null, 0, 5, 28);
		Go("LeftDoor", null, -1, 5, 21.5f);
		Go("RightDoor", null, 1, 5, 21.5f);
		Go("DoorTrigger", null, 0, 5, 18);
		Text("ElevatorAButton", null, "Press A to ride the elevator");
		var elevator = Go("Elevator").AddComponent<ElevatorsandDoors>();
		elevator.tempNum = 4; elevator.elevateNum = 3; elevator.speed = 40;
		elevator.leftDoorMoveTo = new Vector3(-3, 5, 21.5f);
		elevator.rightDoorMoveTo = new Vector3(3, 5, 21.5f);

		// Down on the lower floor: the checkpoint, the spawn trigger and the goal line.
		Box("Checkpoint", 0, 1, 31, 10, 2, 1, true).tag = "Checkpoint";
		var spawn = Box("SpawnTrigger", 0, 1, 35, 10, 2, 1, true).gameObject.AddComponent<SpawnScript>();
		spawn.Enemy = Host.Prefab(Enemy("Caterpie", EnemyStats.Pokemon.Caterpie, Vector3.zero, 20, 2, 3, 15));
		spawn.Enemy2 = Host.Prefab(Enemy("Charizard", EnemyStats.Pokemon.Charizard, Vector3.zero, 60, 5, 6, 40));
		spawn.SpawnPoint = Go("SpawnPoint", null, -6, 1, 40);
		spawn.SpawnPoint2 = Go("SpawnPoint2", null, 6, 1, 40);
		spawn.SpawnPoint3 = Go("SpawnPoint3", null, -3, 1, 42);
		spawn.SpawnPoint4 = Go("SpawnPoint4", null, 3, 1, 42);
		Box("GoalLine", 0, 1, 48, 10, 2, 1, true).gameObject.AddComponent<GoalLine_LoadLevel>().levelToLoad = "AAR";

		var hud = Go("HUD");
		hud.AddComponent<testGUIScript>().text = Go("HUD Text", hud.transform).AddComponent<GUIText>();
		hud.AddComponent<ObjectiveScript>();
		tutorial.tm = Text("Tutorial", hud.transform);

		// The pause menu cameras, made after the player so that its Start press is read first.
		var main = Go("PauseMenuCam");
		var inventory = Go("InventoryMenuCam");
		var items = Go("ItemsMenuCam");
		var status = Go("StatusMenuCam");
		var controls = Go("ControlsMenuCam");
		var m = main.AddComponent<PauseMenu_Main>();
		m.menuItems = Rows(main.transform, 0.3f, "Resume", "Inventory", "Status", "Controls", "Save", "Quit");
		m.pauseMenuCam = main; m.inventMenuCam = inventory; m.statusMenuCam = status; m.controlsMenuCam = controls; m.hudElems = hud;
		var inv = inventory.AddComponent<PauseMenu_Inventory>();
		inv.menuItems = Rows(inventory.transform, 0.3f, "Items", "TMs", "Equipment", "Back");
		inv.curMenuCam = inventory; inv.prevMenuCam = main; inv.itemsMenuCam = items;
		var it = items.AddComponent<PauseMenu_Items>();
		it.menuItems = Rows(items.transform, 0.3f, "Potion", "Super Potion", "Max Potion", "Full Heal", "Full Restore", "Back");
		it.text = Text("ItemText", items.transform).gameObject;
		it.curMenuCam = items; it.prevMenuCam = inventory;
		var st = status.AddComponent<PlayerMenu_Status>();
		st.menuItemsMain = Rows(status.transform, 0.3f, "Spend Points", "Back");
		st.menuItemsStats = Rows(status.transform, -0.07f, "Health", "Attack", "Defense", "Sp. Atk", "Sp. Def");
		st.points = Text("Points", status.transform); st.hp = Text("HP", status.transform); st.atk = Text("Atk", status.transform);
		st.def = Text("Def", status.transform); st.spAtk = Text("SpAtk", status.transform); st.spDef = Text("SpDef", status.transform);
		st.experience = Text("Experience", status.transform);
		st.excelManager = excel; st.pauseMenuCam = main; st.statusMenuCam = status;
		var c = controls.AddComponent<PauseMenu_Controls>();
		c.menuItems = Rows(controls.transform, 0.3f, "Back");
		c.pauseMenuCam = main; c.controlsMenuCam = controls;
		foreach (var cam in new[] { main, inventory, items, status, controls }) cam.SetActive(false);
		pausing.pauseMenuCam = main;
		pausing.hudElems = hud;
	}
}
