using System.Linq;
using UnityEngine;
using Xunit;

public class StructureTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }

	// the mouse turns the view 4 degrees a unit a frame
	static void Turn(float degrees, string axis = "Mouse X")
	{
		Input.SetAxis(axis, degrees / 20);
		Engine.Frames(5);
		Input.SetAxis(axis, 0);
	}

	static void Walk(KeyCode key, int frames)
	{
		Input.Set(key, true);
		Engine.Frames(frames);
		Input.Set(key, false);
		Engine.Frames(30);
	}

	static void UsePlanks(int slot)
	{
		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Slot" + slot);
		Engine.Frames(20);
		Game.Click("Use");
		Engine.Frames(20);
	}

	static string[] Buildings() { return Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("BLD_")).Select(t => t.name).OrderBy(n => n).ToArray(); }

	static BuildsDataResponse[] Stored(string room, int map = 0, string social = "")
	{
		BuildsLoaderOperation get = BuildsLoader.Get(room, social, map);
		Assert.True(Game.Until(() => get.IsDone()));
		return get.Results();
	}

	[Fact]
	public void PlanksAndTheShovelBuildAFoundationAndAWallTheBackEndKeepsThemTillDestroyedAndTheLevelBringsThemBack()
	{
		Game.Spawn();
		BuildsLoader.Remove(PhotonNetwork.room.name, BaseLogic.game_mode);
		Player.position = new Vector3(-150, 1.1f, 8);
		Turn(90);
		Game.Press(KeyCode.E, 200);
		Assert.Equal("M_SHOVEL", BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name);
		for (int i = 0; i < 3; i++)
			Game.Press(KeyCode.E, 80);
		Assert.Equal(new[] { 33, 33, 33 }, BaseLogic.PLAYER_SLOT_REAL.Skip(3).Take(3));

		// on snow the planks start a foundation ahead, Mouse1 cancels it, Mouse0 sets it
		Walk(KeyCode.W, 60);
		UsePlanks(3);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL[3]);
		Game.Press(KeyCode.Mouse1, 10);
		Assert.Empty(Buildings());
		UsePlanks(4);
		Game.Press(KeyCode.Mouse0, 30);
		Assert.Single(Buildings());
		// off the snow the planks preview a wall at the foundation's snap point (ConstructSystem), Mouse0 sets it
		Walk(KeyCode.S, 60);
		UsePlanks(5);
		Engine.Frames(20);
		Game.Press(KeyCode.Mouse0, 30);
		string[] built = Buildings();
		Assert.Equal(2, built.Length);
		BuildsDataResponse[] stored = Stored(PhotonNetwork.room.name);
		Assert.Equal(built, stored.Select(b => "BLD_" + b.build_id).OrderBy(n => n));
		Assert.Equal(new[] { 0, 1 }, stored.Select(b => b.type).OrderBy(t => t));

		// the shovel breaks the wall: gone from the level and from the back end
		RigidBodyExplore wall = Object.FindObjectsOfType<RigidBodyExplore>().Single(r => r.name.StartsWith("BLD_"));
		Walk(KeyCode.W, 30);
		BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>().SetBulletsLeft(999);
		Input.Set(KeyCode.Mouse0, true);
		Assert.True(Game.Until(() => !wall, 1800));
		Input.Set(KeyCode.Mouse0, false);
		string foundation = Buildings().Single();
		Assert.Equal(new[] { foundation }, Stored(PhotonNetwork.room.name).Select(b => "BLD_" + b.build_id));
		Assert.Empty(Engine.errors);

		// entering the level again (the same server and map) the stored foundation comes back
		Game.Spawn();
		Assert.Equal(new[] { foundation }, Buildings());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheTerrainsTreesHaveCollidersAChoppedOneIsGoneAndLeavingTheLevelPutsThemBack()
	{
		Game.Spawn();
		TerrainData data = Terrain.activeTerrain.terrainData;
		DestroyableTree[] trees = Object.FindObjectsOfType<DestroyableTree>();
		Assert.Equal(data.treeInstances.Length, trees.Length);
		DestroyableTree tree = trees.Single(t => t.terrainIndex == 0);
		Assert.Equal(new Vector3(30, 0, -30), tree.transform.position);

		// five chops of the axe fell it
		Vector3 eye = tree.transform.position + new Vector3(-2, 1.5f, 0);
		RaycastHit hit;
		Assert.True(Physics.Raycast(eye, Vector3.right, out hit, 3));
		for (int i = 0; i < 5; i++)
			BaseLogic._playerWeapon.GetComponent<PickaxeChop>().TreeChop(hit);
		Engine.Frame();
		Assert.False(tree);
		Assert.Equal(Vector3.zero, data.treeInstances[0].position);
		Assert.Equal(2, Object.FindObjectsOfType<DestroyableTree>().Length);
		Assert.Contains(33, BaseLogic.PLAYER_SLOT_REAL);

		// the wood's way out: the location's terrain has every tree
		Player.position = GameObject.Find("LocationTrigger_Wood").transform.position;
		Assert.True(Game.Until(() => Application.loadedLevelName == "high_1" && Network.PLAYER != null, 600));
		Engine.Frames(5);
		Assert.Equal(3, Object.FindObjectsOfType<DestroyableTree>().Length);
		Assert.DoesNotContain(Terrain.activeTerrain.terrainData.treeInstances, t => t.position == Vector3.zero);
	}

	[Fact]
	public void TheTutorialsQuestsAdvanceByReachingAndPickingUpWithHintsAndTheTargetsDistance()
	{
		Game.Spawn(() => BaseLogic.GAME_MODE = 2);
		MissionScenario scenario = GameObject.Find("_missionLogic").GetComponent<MissionScenario>();
		Assert.Equal("Quest0", TargetGUI.target.name);
		Assert.Contains(GUI.drawn, d => d == "Label: ДВИЖЕНИЕ\n" + (int)Vector3.Distance(Camera.main.transform.position, TargetGUI.target.transform.position) + " М.");

		// reaching quest 0's place: quest 1, the movement hint stops the player till Mouse0
		Input.Set(KeyCode.W, true);
		Assert.True(Game.Until(() => scenario.ID_QUEST == 1, 200));
		Input.Set(KeyCode.W, false);
		GameObject hint = scenario.HINT_LABEL;
		Assert.True(hint.activeSelf);
		Assert.Contains("WASD", hint.GetComponent<UILabel>().text);
		Assert.False(BaseLogic._control);
		Game.Press(KeyCode.Mouse0, 30);
		Assert.False(hint.activeSelf);
		Assert.True(BaseLogic._control);

		// quest 1's place, then quest 2's thing picked up with E (its hint closed with Space)
		Input.Set(KeyCode.W, true);
		Assert.True(Game.Until(() => scenario.ID_QUEST == 2, 200));
		Input.Set(KeyCode.W, false);
		Assert.Equal("Quest2", TargetGUI.target.name);
		Game.Press(KeyCode.Space, 30);
		Assert.False(hint.activeSelf);
		Walk(KeyCode.W, 100);
		Game.Press(KeyCode.E, 80);
		Assert.Equal(3, scenario.ID_QUEST);
		Assert.Equal("ВЗЯТЬ ПРЕДМЕТ", TargetGUI.TARGET_TEXT);
		Assert.Contains(44, BaseLogic.PLAYER_SLOT_REAL.Skip(3));

		// quest 5's hint closed with Q opens the inventory; the inventory closed, W walks
		scenario.SendMessage("CompleteQuest");
		scenario.SendMessage("CompleteQuest");
		Assert.Contains("клавишу Q", hint.GetComponent<UILabel>().text);
		Game.Press(KeyCode.Q, 30);
		Assert.False(hint.activeSelf);
		Assert.True(BaseLogic._inventory2.activeSelf);
		Game.Click("Close");
		float z = Player.position.z;
		Walk(KeyCode.W, 100);
		Assert.True(Player.position.z > z + 2);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheWoodsWayOutSavesTheBulletsAndLeadsToItsExitWhereTheDoorAndTheLiftWork()
	{
		Game.Spawn(() => BaseLogic.ROOM_NAME = "Server_7");
		WeaponBehavior axe = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponOrder[1].GetComponent<WeaponBehavior>();
		BaseLogic.SetWeaponSlot1(1);
		axe.SetBulletsLeft(7);
		string room = PhotonNetwork.room.name;
		Turn(180);
		Input.Set(KeyCode.W, true);
		Assert.True(Game.Until(() => Application.loadedLevelName == "high_1", 400));
		Input.Set(KeyCode.W, false);
		Assert.Equal(7, BaseLogic._weaponAmmo1);
		Assert.True(Game.Until(() => Network.PLAYER != null));
		Assert.Equal(room, PhotonNetwork.room.name);
		Assert.Equal(1, BaseLogic.LOCATION_ID);
		Assert.Contains(Enumerable.Range(0, 5), i => Vector3.Distance(GameObject.Find("SPWAN" + i).transform.position, Player.position) < 0.2f);
		Engine.Frames(120);

		// the door: E opens it (it slides up), E on it up there closes it; the other players' RPCs too
		DoorInteractive door = GameObject.Find("Door_01").GetComponent<DoorInteractive>();
		Turn(-90);
		Game.Press(KeyCode.E, 100);
		Assert.True(door.isOpen);
		Assert.True(door.transform.position.y > 3.5f);
		Turn(40, "Mouse Y");
		Game.Press(KeyCode.E, 100);
		Turn(-40, "Mouse Y");
		Assert.False(door.isOpen);
		Network.PLAYER.GetComponent<PhotonView>().RPC("OpenDynamicDoor", PhotonTargets.All, "Door_01");
		Assert.True(door.isOpen);
		Network.PLAYER.GetComponent<PhotonView>().RPC("CloseDynamicDoor", PhotonTargets.All, "Door_01");
		Assert.False(door.isOpen);
		Network.PLAYER.GetComponent<PhotonView>().RPC("OpenDynamicDoor", PhotonTargets.All, "Door_01");
		Engine.Frames(100);

		// past it the lift's button does nothing till the generator below runs
		Walk(KeyCode.W, 30);
		Transform cabin = GameObject.Find("LiftCabin_01").transform;
		Game.Press(KeyCode.E, 150);
		Assert.Equal(0, cabin.position.y, 2);
		Turn(-50, "Mouse Y");
		Game.Press(KeyCode.E, 60);
		Assert.True(GameObject.Find("Generator_01").GetComponent<LiftSystem>().isGeneratorOn);
		Turn(50, "Mouse Y");
		Game.Press(KeyCode.E, 150);
		Assert.True(cabin.position.y > 9);

		// the car driven into the way out of the location it is in: the level is not loaded again
		CarSystem car = GameObject.Find("_VEHICLE_UAZ_01").GetComponent<CarSystem>();
		Turn(90);
		Player.position = car.transform.Find("DriverDoor").position - new Vector3(0, 0.9f, 1.5f);
		Engine.Frames(2);
		Game.Press(KeyCode.E, 60);
		Assert.True(car._control);
		car.transform.position = GameObject.Find("LocationTrigger_Wood").transform.position;
		Engine.Frames(150);
		Assert.True(car && car._control);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheWaterAndTheUndergroundLetThePlayerOutWhenHeLeavesOrDies()
	{
		Game.Spawn();
		AudioSource ambient = GameObject.Find("AMBIENT_SOUND").GetComponent<AudioSource>();
		// the underground's entrance west of the spawn row: A walks in
		Input.Set(KeyCode.A, true);
		Assert.True(Game.Until(() => !ambient.enabled, 800));
		Input.Set(KeyCode.A, false);
		Player.position = new Vector3(0, 1.1f, -10);
		Engine.Frames(5);
		Assert.True(ambient.enabled);
		Player.position = GameObject.Find("_UNDERGROUND").transform.position;
		Engine.Frames(5);
		Assert.False(ambient.enabled);
		Player.position = GameObject.Find("!Water Zone Trigger").transform.position;
		Engine.Frames(5);
		Assert.True(BaseLogic.INWATER);
		BaseLogic._player.SendMessage("ApplyDamage", 200);
		Assert.False(BaseLogic.INWATER);
		Assert.False(Player.GetComponent<FPSRigidBodyWalker>().holdingBreath);
		Assert.True(ambient.enabled);
	}

	[Fact]
	public void BuildsRequestsAreSignedWithTheKeyAndKeptByTheServerNumberOfTheRoomsName()
	{
		Game.Spawn();
		Quaternion turned = Quaternion.Euler(0, 90, 0);
		BuildsLoaderOperation set = BuildsLoader.Set("Server_42", "steam", 3, 7, 2, new Vector3(1, 2, 3), turned);
		Assert.True(Game.Until(() => set.IsDone()));
		BuildsDataResponse b = set.Result();
		Assert.Equal(new object[] { 42, 3, 7, 2, new Vector3(1, 2, 3) }, new object[] { b.server_id, b.map_id, b.build_id, b.type, b.pos });
		Assert.Equal(90, b.rot_y, 3);
		// another room of the same number, another platform, another map
		Assert.Single(Stored("Alpha_42", 3, "steam"));
		Assert.Empty(Stored("Server_42", 3, "vk.com"));
		Assert.Empty(Stored("Server_42", 4, "steam"));
		Assert.Empty(Stored("Server_43", 3, "steam"));
		// a name without a number is server 0
		BuildsLoaderOperation zero = BuildsLoader.Set("Server", "steam", 3, 8, 0, Vector3.zero, Quaternion.identity);
		Assert.True(Game.Until(() => zero.IsDone()));
		Assert.Equal(0, zero.Result().server_id);

		// a request signed with another key is refused
		BuildsLoaderOperation forged = new BuildsLoaderOperationPost("other", Scenes.BuildsUrl, 42, "st", 3);
		Assert.True(Game.Until(() => forged.IsDone()));
		Assert.Null(forged.Results());
		BuildsLoaderOperation del = BuildsLoader.Remove("Server_42", "steam", 3, 7);
		Assert.True(Game.Until(() => del.IsDone()));
		Assert.Empty(Stored("Server_42", 3, "steam"));
		// removing it again: the back end's refusal is the operation's error
		BuildsLoaderOperation again = BuildsLoader.Remove("Server_42", "steam", 3, 7);
		Assert.True(Game.Until(() => again.IsDone()));
		Assert.Equal("no build 7 on map 3", again.Error());
	}

	[Fact]
	public void TheTutorialsQuestsComeInOrderTheWolfAndTheBearDieForTheirQuestsAndTheLastLeavesForTheMenu()
	{
		Game.Spawn(() => BaseLogic.GAME_MODE = 2);
		GameObject logic = GameObject.Find("_missionLogic");
		MissionScenario scenario = logic.GetComponent<MissionScenario>();
		GameObject hint = scenario.HINT_LABEL;
		string[] texts = new string[30];
		bool[] hints = new bool[30];
		for (int q = 1; q <= 28; q++)
		{
			logic.SendMessage("CompleteQuest");
			hints[scenario.ID_QUEST] = hint.activeSelf;
			texts[scenario.ID_QUEST] = TargetGUI.TARGET_TEXT;
			hint.SetActive(false);
			if (scenario.ID_QUEST == 6 || scenario.ID_QUEST == 16)
			{
				// the wolf and the bear: the target till it is killed
				int next = scenario.ID_QUEST + 1;
				Assert.Equal(next == 7 ? "_ANIMAL_WOLF_03" : "_ANIMAL_BEAR_01", TargetGUI.target.name);
				// no place of its own: walking through where it would be leaves the quest to the beast
				Player.position = new Vector3(-1, 1.1f, -7 + 3 * scenario.ID_QUEST);
				Engine.Frames(5);
				Assert.Equal(next - 1, scenario.ID_QUEST);
				TargetGUI.target.SendMessage("ApplyDamage", 1000f);
				texts[next] = TargetGUI.TARGET_TEXT;
				Assert.Equal("Quest" + next, TargetGUI.target.name);
			}
			else if (scenario.ID_QUEST < 29)
				Assert.Equal("Quest" + scenario.ID_QUEST, TargetGUI.target.name);
			if (scenario.ID_QUEST >= 28)
				break;
		}
		Assert.Equal(28, scenario.ID_QUEST);
		Assert.Equal("УНИЧТОЖИТЬ", texts[6]);
		Assert.Equal("УНИЧТОЖИТЬ", texts[16]);
		Assert.Equal(new[] { 1, 2, 4, 5, 6, 12, 14, 15, 16, 21, 27, 28 }, Enumerable.Range(0, 30).Where(i => hints[i]));
		Assert.Equal(new[] { "ВЗЯТЬ ПРЕДМЕТ", "НАЙТИ ТРАНСПОРТ", "СЕСТЬ В ВЕРТОЛЕТ", "ДВИЖЕНИЕ" }, new[] { texts[3], texts[11], texts[27], texts[28] });

		Assert.Empty(Engine.errors);
		// the last: congratulations, then the room is left and the menu loads
		logic.SendMessage("CompleteQuest");
		Assert.Contains("ПОЗДРАВЛЯЕМ", GameObject.Find("RESPAWN_LABEL").GetComponent<UILabel>().text);
		Assert.True(Game.Until(() => Application.loadedLevel == 0, 400));
		Assert.Null(PhotonNetwork.room);
	}
}
