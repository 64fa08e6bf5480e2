// The game levels' scenes: the survival map (level 1) and the locations LocationTrigger loads by name, built alike as
// the Unity editor would hold them: the player rig (Realistic FPS style), its GUI, the spawn points and a little world.
using UnityEngine;

public static partial class Scenes
{
	// 1 is the survival map, 2 the location LocationTrigger's web version loads by index (its other build: "high_2")
	static readonly string[] gameLevels = { "!!FPS Survival", "high_2", "!!FPS Base", "!!FPS Bunker", "high_1", "high_3", "high_4", "high_5",
		"high_6", "high_7", "high_8", "high_9", "high_10", "high_12", "high_101", "high_102", "high_200" };

	static partial void RegisterGameLevels()
	{
		// Tags and Layers: the layers the game asks for by name
		string[] layers = { "NoCollisionPlayer", "Ragdolls/Pickups", "", "Player", "Objects", "NPCs", "Arm", "Arm2", "WeaponPickups",
			"Interactive Objs", "Hide Objs", "NoPhysics" };
		for (int i = 0; i < layers.Length; i++)
			LayerMask.layerNames[8 + i] = layers[i];
		LayerMask.layerNames[24] = "Gun";
		for (int i = 0; i < gameLevels.Length; i++)
			Engine.RegisterLevel(i + 1, gameLevels[i], GameLevel);
	}

	// ---- helpers
	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static AudioClip Clip(string name) { return Resources.Load<AudioClip>(name); }
	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = Clip(name + (i + 1));
		return clips;
	}

	static void Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
	}

	static ButtonInventory InvButton(string name, GameObject parent, int id, GameObject target = null)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<UISprite>();
		UIButton button = go.AddComponent<UIButton>();
		ButtonInventory b = go.AddComponent<ButtonInventory>();
		b.ID_BUTTON = id;
		b.TARGET = target;
		EventDelegate.Add(button.onClick, b.ClickButton);
		return b;
	}

	// ---- a game level
	static void GameLevel()
	{
		GameObject main = Obj("!!!FPS Player Main");
		GameObject weapons = Weapons(main);
		GameObject fpsCamera = Obj("!!!FPS Camera", main, 0, 1.9f, 0);
		GameObject player = Player(main, weapons, fpsCamera);
		CameraRig(fpsCamera, weapons, player);
		Gui();
		World();
	}

	static GameObject Weapons(GameObject main)
	{
		GameObject weapons = Obj("!!!FPS Weapons", main, 0, 1.9f, 0);
		weapons.AddComponent<AudioSource>();
		weapons.AddComponent<AudioSource>();
		PlayerWeapons pw = weapons.AddComponent<PlayerWeapons>();
		weapons.AddComponent<PickaxeChop>().treeFall = Clip("tree_fall");
		weapons.AddComponent<WeaponEffects>();
		// index = weapon number (BaseLogic's weapon slots, the items that load them, WeaponPickup.weaponNumber)
		pw.weaponOrder = new GameObject[9];
		pw.weaponOrder[0] = Weapon("!Unarmed", weapons, w => { w.unarmed = true; w.droppable = false; w.addsToTotalWeaps = false; });
		pw.weaponOrder[1] = Weapon("M_AXE", weapons, w => w.meleeSwingDelay = 0.5f);
		pw.weaponOrder[5] = Weapon("R_AK74", weapons, w => w.fireModeSelectable = true);
		pw.weaponOrder[8] = Weapon("P_GLOCK", weapons, w => { w.isPistol = true; w.PistolSprintAnim = true; w.semiAuto = true; });
		return weapons;
	}

	static GameObject Weapon(string name, GameObject weapons, System.Action<WeaponBehavior> kind)
	{
		GameObject go = Obj(name, weapons);
		go.AddComponent<Animation>();
		GameObject mesh = Obj("Mesh", go);
		mesh.AddComponent<Animation>();
		WeaponBehavior w = go.AddComponent<WeaponBehavior>();
		w._gunMaterial = Resources.Load<Material>("gun");
		w._gunRenderer = new Renderer[] { mesh.AddComponent<MeshRenderer>() };
		w._gunRenderer[0].sharedMaterial = w._gunMaterial;
		w._gunTextures = new Texture[] { Resources.Load<Texture2D>("gun_clean"), Resources.Load<Texture2D>("gun_worn") };
		w.weaponObj = weapons;
		w.weaponMesh = mesh;
		w.muzzleFlash = Obj("MuzzleFlash", go, 0, 0.05f, 0.6f).transform;
		w.muzzleFlash.gameObject.AddComponent<MeshRenderer>();
		w.muzzleLightObj = Obj("MuzzleLight", go, 0, 0.05f, 0.6f);
		w.muzzleLightObj.AddComponent<Light>();
		w.shellEjectPosition = Obj("ShellEject", go, 0.05f, 0.05f, 0.2f).transform;
		w.shellPrefabRB = Resources.Load<GameObject>("SHELL_RB");
		w.shellPrefabMesh = Resources.Load<GameObject>("SHELL_MESH");
		w.TRACER = Resources.Load<GameObject>("_BULLET");
		w.SmokeEffect = w._SmokeEffect = Resources.Load<GameObject>("EF_MuzzleSmoke");
		w.Melee_Effect_Blood = Resources.Load<GameObject>("EF_Blood");
		w.Melee_Effect_Wood = Resources.Load<GameObject>("EF_Wood");
		w.Melee_Effect_Other = Resources.Load<GameObject>("EF_Sparks");
		w.fireSnd = Clip("fire_" + name);
		w.reloadSnd = Clip("reload");
		w.reloadLastSnd = Clip("reload_last");
		w.noammoSnd = Clip("noammo");
		w.readySnd = Clip("ready");
		w.hit_arm = Clip("hit_arm");
		w.hit_ground = Clip("hit_ground");
		w.hit_metal = Clip("hit_metal");
		w.hit_water = Clip("hit_water");
		w.hit_wood = Clip("hit_wood");
		kind(w);
		return go;
	}

	static GameObject Player(GameObject main, GameObject weapons, GameObject fpsCamera)
	{
		GameObject player = Obj("!!!FPS Player", main, 0, 1, 0);
		player.tag = "Player";
		player.layer = LayerMask.NameToLayer("Player");
		player.AddComponent<Rigidbody>().freezeRotation = true;
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<AudioSource>();
		player.AddComponent<BaseLogic>();
		GameObject arms = Obj("Arms", player);
		arms.AddComponent<Animator>();
		GameObject breath = Obj("Breath", player);
		breath.AddComponent<AudioSource>().loop = true;

		FPSRigidBodyWalker walker = player.AddComponent<FPSRigidBodyWalker>();
		walker.characterControl = arms.AddComponent<CharacterControl>();
		walker.CameraObj = fpsCamera;
		walker.weaponObj = weapons;
		walker.mainObj = main;
		walker.vozduh = breath.GetComponent<AudioSource>();

		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		fps.weaponObj = weapons;
		fps.painFadeObj = Obj("PainFade", main);
		fps.painFadeObj.AddComponent<PainFade>();
		fps.levelLoadFadeObj = Obj("LevelLoadFade", main);
		fps.levelLoadFadeObj.AddComponent<LevelLoadFade>();
		fps.CrosshairGuiObj = Obj("Crosshair", main);
		fps.CrosshairGuiObj.AddComponent<GUITexture>().enabled = false;
		fps.usePlayerHunger = fps.usePlayerThirst = fps.usePlayerTemperature = true;
		fps.crosshairEnabled = true;
		fps.rayMask = ~(1 << 2);
		fps.aimingReticle = Resources.Load<Texture2D>("reticle_aim");
		fps.pickupReticle = Resources.Load<Texture2D>("reticle_pickup");
		fps.swapReticle = Resources.Load<Texture2D>("reticle_swap");
		fps.noPickupReticle = Resources.Load<Texture2D>("reticle_nopickup");
		fps.fuelReticle = Resources.Load<Texture2D>("reticle_fuel");
		fps.driverReticle = Resources.Load<Texture2D>("reticle_driver");
		fps.clothReticle = Resources.Load<Texture2D>("reticle_cloth");
		fps.keyReticle = Resources.Load<Texture2D>("reticle_key");
		fps.painLittle = Clips("pain_little", 3);
		fps.painBig = Clips("pain_big", 2);
		fps.foodNeedSound = Clips("hungry", 2);
		fps.waterNeedSound = Clips("thirsty", 2);
		fps.temperatureNeedSound = Clips("cold", 2);
		fps._musics = Clips("music", 2);
		fps._destroyObj = Clips("crash", 2);
		fps._destroyObj2 = Clips("break", 2);
		fps.painDrown = Clip("pain_drown");
		fps.painPanic = Clip("pain_panic");
		fps.goProne = Clip("go_prone");
		fps.goCrouch = Clip("go_crouch");
		fps.goStand = Clip("go_stand");
		fps.gasp = Clip("gasp");
		fps.catchBreath = Clip("catch_breath");
		fps.die = Clip("die");
		fps.dieDrown = Clip("die_drown");
		fps.jumpfx = Clip("jump");
		fps.door_metal_open1 = Clip("door_metal");
		fps.door_open1 = Clip("door_open1");
		fps.door_open2 = Clip("door_open2");
		fps.door_open3 = Clip("door_open3");
		fps.door_open4 = Clip("door_open4");

		player.AddComponent<Ironsights>();
		Footsteps steps = player.AddComponent<Footsteps>();
		steps.dirtSteps = Clips("step_dirt", 2);
		steps.woodSteps = Clips("step_wood", 2);
		steps.metalSteps = Clips("step_metal", 2);
		steps.waterSteps = Clips("step_water", 2);
		steps.stoneSteps = Clips("step_stone", 2);
		steps.snowSteps = Clips("step_snow", 2);
		steps.dirtLand = Clip("land_dirt");
		steps.woodLand = Clip("land_wood");
		steps.metalLand = Clip("land_metal");
		steps.waterLand = Clip("land_water");
		steps.stoneLand = Clip("land_stone");
		steps.snowLand = Clip("land_snow");
		player.AddComponent<VerticalBob>();
		player.AddComponent<HorizontalBob>();
		player.AddComponent<PlayerMenu>();
		player.AddComponent<Network>();
		ConstructSystem build = player.AddComponent<ConstructSystem>();
		build.buildSound = Clip("build");
		player.AddComponent<SaveProfile>();

		PlayerWeapons pw = weapons.GetComponent<PlayerWeapons>();
		pw.playerObj = player;
		foreach (GameObject w in pw.weaponOrder)
			if (w)
				w.GetComponent<WeaponBehavior>().playerObj = player;
		return player;
	}

	static void CameraRig(GameObject fpsCamera, GameObject weapons, GameObject player)
	{
		fpsCamera.AddComponent<SmoothMouseLook>();
		fpsCamera.AddComponent<CameraInVehicle>().enabled = false;
		GameObject cam = Obj("Main Camera", fpsCamera);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().fieldOfView = 65;
		cam.AddComponent<Animation>();
		cam.AddComponent<CameraKick>().weaponObj = weapons;
		MouseOrb orb = cam.AddComponent<MouseOrb>();
		orb.target = player.transform;
		orb.enabled = false;
		cam.AddComponent<CameraEffect>();
		cam.AddComponent<FastBloom>().enabled = false;
		cam.AddComponent<AmplifyColorEffect>().enabled = false;
		FPSRigidBodyWalker walker = player.GetComponent<FPSRigidBodyWalker>();
		walker.weaponsCalibrate = Obj("WeaponsCalibrate", cam, 0, -0.1f, 0.5f).transform;
		walker.weaponsCalibrateProne = Obj("WeaponsCalibrateProne", cam, 0, -0.05f, 0.5f).transform;
		ConstructSystem build = player.GetComponent<ConstructSystem>();
		build.positionBuild = Obj("BuildPoint", cam, 0, -1, 3).transform;
		build.positionBuild2 = Obj("BuildRay", cam).transform;
	}

	// ---- the GUI: the base panel (respawn, chat), the spectator panel, the inventory (BaseInventory) and the labels
	static void Gui()
	{
		GameObject gui = Obj("!!!FPS Gui");
		AdminMenu admin = gui.AddComponent<AdminMenu>();
		admin._cameras = new Camera[2];
		for (int i = 0; i < 2; i++)
		{
			Camera c = Obj("UICamera" + i, gui).AddComponent<Camera>();
			c.orthographicSize = 1;
			admin._cameras[i] = c;
		}

		GameObject panel = admin.PanelBase = Obj("PanelBase", gui);
		admin.crooshair = Obj("CrosshairSprite", panel);
		admin.crooshair.AddComponent<UISprite>().spriteName = "crosshair";
		admin.ButtonRespawn = InvButton("Respawn", panel, 1010).gameObject;
		admin.LabelAdmin = Label("AdminCode", panel, "").gameObject;
		admin.ButtonAdmin = InvButton("Admin", panel, 1003, admin.LabelAdmin).gameObject;

		GameObject recon = admin.PanelAdmin = Obj("PanelAdmin", gui);
		UILabel reconLabel = Label("ReconLabel", recon, "");
		admin.LabelRecon = reconLabel.gameObject;
		InvButton("PrevPlayer", recon, 1005, reconLabel.gameObject);
		InvButton("NextPlayer", recon, 1006, reconLabel.gameObject);
		// the admin's buttons; the last, the spectator's line, stays for everyone
		admin.AdminButtons = new[] { InvButton("Kill", recon, 1007).gameObject, InvButton("Ban", recon, 1008).gameObject,
			InvButton("Cheater", recon, 1015).gameObject, Label("SpectatorLabel", recon, "").gameObject };
		recon.SetActive(false);

		Inventory(gui);
		GameObject inventory4 = Obj("Inventory4", gui);
		InvButton("Quality", inventory4, 1009, Label("QualityLabel", inventory4, "").gameObject);

		Label("RESPAWN_LABEL", gui, "");
		Label("HINT_LABEL", gui, "");
		Label("CROSSHAIR_LABEL", gui, "");
		Label("CHAT_LABEL", gui, "");
		AdminGui(gui);
	}

	static void Inventory(GameObject gui)
	{
		GameObject panel = Obj("Inventory", gui);
		BaseInventory inv = panel.AddComponent<BaseInventory>();
		inv.NAME = Label("ItemName", panel, "");
		inv.SERVER_NAME = Label("ServerName", panel, "");
		inv.MONEY_LABEL = Label("Money", panel, "");
		inv.HEALTH = Label("Health", panel, "");
		inv.HUNGRY = Label("Hunger", panel, "");
		inv.THRISTY = Label("Thirst", panel, "");
		inv.TEMPERATURE = Label("Temperature", panel, "");
		inv.weaponInfo = Label("WeaponInfo", panel, "");
		GameObject hint = Label("Hint", panel, "").gameObject;
		hint.SetActive(false);
		inv._gameMap = Obj("GameMap", panel);
		inv._gameMap.SetActive(false);
		inv._BUTTON_MORTAR = InvButton("Mortar", panel, 907, hint).gameObject;
		foreach (string s in new[] { "CANOPEN", "EAT", "DRINK", "RELOAD_MAG", "GAS", "BENZIN", "ZAJIGALKA", "BINT", "ENGINE_START", "ENGINE_START_NoFuel", "BEEP", "USE_KEY", "CLOSE_DOOR" })
			typeof(BaseInventory).GetField(s).SetValue(inv, Clip(s.ToLower()));

		inv._INVENTORY_SLOTS = Obj("Slots", panel);
		int slots = BaseLogic.PLAYER_MAXSLOTS;
		inv.SLOT = new UISprite[slots];
		inv.SLOT_BUTTON = new UIButton[slots];
		inv.SLOT_LABEL = new UILabel[slots];
		for (int i = 0; i < slots; i++)
		{
			ButtonInventory b = InvButton("Slot" + i, inv._INVENTORY_SLOTS, i, hint);
			inv.SLOT_BUTTON[i] = b.GetComponent<UIButton>();
			inv.SLOT[i] = Obj("Item" + i, b.gameObject).AddComponent<UISprite>();
			inv.SLOT_LABEL[i] = Label("Count" + i, b.gameObject, "");
		}
		inv._WEAPONS_SHOP = Obj("WeaponsShop", panel);
		inv.SLOT_WEAPON = new UISprite[8];
		inv.SLOT_WEAPON_BUTTON = new UIButton[8];
		for (int i = 0; i < 8; i++)
		{
			ButtonInventory b = InvButton("ShopSlot" + i, inv._WEAPONS_SHOP, i, hint);
			inv.SLOT_WEAPON_BUTTON[i] = b.GetComponent<UIButton>();
			inv.SLOT_WEAPON[i] = Obj("ShopItem" + i, b.gameObject).AddComponent<UISprite>();
		}
		InvButton("PackPrev", inv._WEAPONS_SHOP, 1100);
		InvButton("PackNext", inv._WEAPONS_SHOP, 1101);

		InvButton("Combine", panel, 900);
		InvButton("Drop", panel, 901, hint);
		InvButton("Use", panel, 902);
		InvButton("UnloadMagazine", panel, 903, hint);
		InvButton("UnloadWeapon", panel, 905, hint);
		InvButton("RemoveScope", panel, 906, hint);
		InvButton("Close", panel, 999);
		InvButton("Exit", panel, 1000);
		InvButton("Fullscreen", panel, 1001);
		InvButton("Suicide", panel, 1002);
		panel.SetActive(false);
	}

	// ---- the world: ground, spawn points, water, the underground, the mission, loot, an animal, a car, a way out
	static void World()
	{
		Obj("AMBIENT_SOUND").AddComponent<AudioSource>().clip = Clip("ambient_wind");
		GameObject sync = Obj("_BASEPARENTSYNC");

		GameObject ground = Obj("Terrain", null, -500, 0, -500);
		ground.tag = "Dirt";
		ground.layer = 10;
		Terrain terrain = ground.AddComponent<Terrain>();
		terrain.terrainData.treeInstances = new[] { new TreeInstance { position = new Vector3(0.53f, 0, 0.47f) },
			new TreeInstance { position = new Vector3(0.55f, 0, 0.48f) }, new TreeInstance { position = new Vector3(0.47f, 0, 0.56f) } };
		ground.AddComponent<TerrainCollider>();
		ground.AddComponent<TerrainSettings>();
		ground.AddComponent<TreeTerrain>();

		// 0-4 the wood, 5-9 the village, 10-19 the survival start, 20-24 the city, the rest the other ways in
		for (int i = 0; i < 40; i++)
		{
			Vector3 p = i < 5 ? new Vector3(-150, 1, i * 4) : i < 10 ? new Vector3(150, 1, (i - 5) * 4) : i < 20 ? new Vector3((i - 15) * 2, 1, -10)
				: i < 25 ? new Vector3((i - 22) * 4, 1, 200) : new Vector3((i - 32) * 4, 1, -200);
			Obj("SPWAN" + i, null, p.x, p.y, p.z);
		}

		GameObject water = Obj("!Water Zone Trigger", null, 0, 2, -30);
		water.layer = 4;
		water.tag = "Water";
		Box(water, new Vector3(30, 4, 20), true);
		water.AddComponent<WaterZone>();

		// the underground's entrance at ground level, 15 m west of the spawn row (the keys to the left: A)
		GameObject under = Obj("_UNDERGROUND", null, -30, 1, -10);
		Box(under, new Vector3(10, 6, 10), true);
		under.AddComponent<UnderGround>();

		GameObject mission = Obj("_missionLogic");
		mission.AddComponent<GUITexture>();
		mission.AddComponent<TargetGUI>();
		MissionScenario scenario = mission.AddComponent<MissionScenario>();
		scenario.QUEST_TARGET = scenario.QUEST_TARGET2 = new[] { Obj("QuestTarget", mission, 0, 1, 60) };
		scenario.enabled = BaseLogic.GAME_MODE == 2;

		// a shed's shelves: each spot draws its loot (of its kind) when the level starts
		for (int i = 0; i < 4; i++)
		{
			GameObject loot = Obj("Loot_Shed" + i, null, i * 2 - 3, 0.3f, -60);
			loot.tag = "Usable";
			loot.AddComponent<MeshRenderer>();
			Box(loot, new Vector3(0.6f, 0.4f, 0.6f), false);
			ItemPickup item = loot.AddComponent<ItemPickup>();
			item.inSceneObj = item.isLoot = true;
			item.lootType = i;
		}

		Animal(sync);
		Car();

		GameObject exit = Obj("LocationTrigger_Base", null, 300, 1, 0);
		Box(exit, new Vector3(10, 10, 10), true);
		LocationTrigger trigger = exit.AddComponent<LocationTrigger>();
		trigger.location_id = 1;
		trigger.ExitID = 1;
		Loot();
		Combat();
		Structures();
		Upkeep();
		Vehicles();
	}

	static void Animal(GameObject parent)
	{
		GameObject boar = Obj("_ANIMAL_BOAR_01", parent, -40, 0, 40);
		AudioSource voice = boar.AddComponent<AudioSource>();
		AnimalAI ai = boar.AddComponent<AnimalAI>();
		ai._animalType = 2;
		ai.HP = 120;
		ai.damage = 12;
		ai.animator = boar.AddComponent<Animator>();
		ai.navigator = boar.AddComponent<NavMeshAgent>();
		ai.navigator.enabled = false;
		ai.steps = Clips("boar_step", 2);
		ai.snd_attack = Clips("boar_attack", 2);
		ai.snd_attackFull = Clips("boar_bite", 2);
		ai.snd_dead = Clips("boar_dead", 1);
		ai.SMD_Root = Obj("SMD_Root", boar);
		GameObject hips = Obj("spine1_loResSpine1", ai.SMD_Root, 0, 0.6f, 0);
		GameObject chest = Obj("spine1_loResSpine2", hips, 0, 0, 0.4f);
		Obj("head1_head", chest, 0, 0.1f, 0.4f);
		foreach (string side in new[] { "left", "right" })
		{
			Obj(side + "Leg2_LoResFoot", Obj(side + "Leg2_LoResUpperLeg", hips, side == "left" ? -0.15f : 0.15f, -0.1f, 0), 0, -0.3f, 0);
			Obj(side + "Leg1_LoResFoot", Obj(side + "Leg1_LoResUpperLeg", chest, side == "left" ? -0.15f : 0.15f, -0.1f, 0), 0, -0.3f, 0);
		}
		ai.baseModel = Obj("boar", boar).AddComponent<MeshRenderer>();
	}

	// the UAZ (its prefab, also the one HeroBase brings back as the player's own car)
	static void Car()
	{
		Obj("Skidmarks").AddComponent<Skidmarks>();
		Object.Instantiate(Resources.Load("_VEHICLE_UAZ"), new Vector3(20, 1.2f, 0), Quaternion.identity).name = "_VEHICLE_UAZ_01";
	}
}
