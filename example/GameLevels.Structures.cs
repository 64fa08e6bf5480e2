// The game levels' building site, the tutorial's quests, the ways into the locations, a door, a lift and its generator.
// Every level shares them (one builder); the site and the door/lift rows stand by the way out of the wood (SPWAN0..4,
// x = -150, z = 0..16), the tutorial's quests (GAME_MODE 2) in front of the survival start (SPWAN10..19, z = -10).
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// the builds back end (BuildsLoader's m_Url), set by Register
	public static string BuildsUrl;

	static void Structures()
	{
		// the builds back end, as the inspector holds it
		BuildsLoader loader = Obj("BuildsLoader").AddComponent<BuildsLoader>();
		typeof(BuildsLoader).GetField("m_Url", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, BuildsUrl);
		typeof(BuildsLoader).GetField("m_Key", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loader, KEY);

		// the builder's pieces (ConstructSystem) and the shovel (weapon 7, a number no firearm has) that builds them
		GameObject player = GameObject.Find("!!!FPS Player");
		ConstructSystem build = player.GetComponent<ConstructSystem>();
		build.fundament = Resources.Load<GameObject>("BUILD_FOUNDATION");
		build.fundament_new = Resources.Load<GameObject>("BUILD_FOUNDATION_NEW");
		build.wall = Resources.Load<GameObject>("BUILD_WALL");
		build.wall_window = Resources.Load<GameObject>("BUILD_WALL_WINDOW");
		build.wall_door = Resources.Load<GameObject>("BUILD_WALL_DOOR");
		build._diffuse = Resources.Load<Material>("build_wood");
		build._green = Resources.Load<Material>("build_green");
		GameObject weapons = GameObject.Find("!!!FPS Weapons");
		GameObject shovel = weapons.GetComponent<PlayerWeapons>().weaponOrder[7] = Weapon("M_SHOVEL", weapons, w => w.meleeSwingDelay = 0.5f);
		shovel.GetComponent<WeaponBehavior>().playerObj = player;

		// facing +x from the wood's way out: a shelf with the shovel and three planks, then snow, where a foundation may stand
		WeaponPickup tool = Row("Shovel", -148.7f, 1.9f, 8, 0.4f).AddComponent<WeaponPickup>();
		tool.weaponNumber = 7;
		tool.pickupSound = Clip("pickup");
		for (int i = 0; i < 3; i++)
		{
			GameObject plank = Row("Planks" + i, -148.4f + i * 0.3f, 1.9f, 8, 0.4f);
			ItemPickup planks = plank.AddComponent<ItemPickup>();
			planks.ITEM_ID = 32;
			planks.ITEM_COUNT = 100;
			planks.ITEM = new Renderer[33];
			planks.ITEM[32] = plank.GetComponent<Renderer>();
			planks.pickupSound = Clip("pickup");
		}
		GameObject snow = Obj("BuildingSite", null, -143.5f, -0.23f, 8);
		snow.tag = "Snow";
		Box(snow, new Vector3(7, 0.5f, 24), false);

		// facing -x: a door (it slides up), past it the lift's button at eye height and its generator on the ground below
		// (in the bunker: no fuel needed), the lift's cabin beyond
		GameObject door = Row("Door_01", -151.3f, 1.2f, 8, 2.4f);
		door.AddComponent<DynamicDoor>();
		DoorInteractive doorway = door.AddComponent<DoorInteractive>();
		doorway.Rotating = false;
		doorway.openOffset = new Vector3(0, 2.6f, 0);
		LiftSystem generator = Row("Generator_01", -152.8f, 0.45f, 8, 0.9f).AddComponent<LiftSystem>();
		generator.isGenerator = generator.isGeneratorInBunker = true;
		generator.sound = Clip("generator");
		LiftSystem lift = Row("LiftButton_01", -153.6f, 1.9f, 8, 0.4f).AddComponent<LiftSystem>();
		lift.generator = generator;
		lift.cabin = Obj("LiftCabin_01", null, -156, 0, 8).transform;
		lift.sound = Clip("lift");

		// the ways out: 2 m behind the survival start into the wood; behind the wood's way out to the village; 3 m to the
		// left of the village's (SPWAN5..9, x = 150) back to the wood
		Location("LocationTrigger_Wood", -1, -12.5f, 0, 24, 1, 1);
		Location("LocationTrigger_Village", -150, -6, 0, 24, 2, 2);
		Location("LocationTrigger_WoodBack", 147, 8, 90, 60, 1, 1);

		if (BaseLogic.GAME_MODE == 2)
			Tutorial();
	}

	// look: the trees, the buildings, doors, lifts and generators
	public static void LookStructures()
	{
		if (Terrain.activeTerrain)
			System.Console.WriteLine("trees " + Object.FindObjectsOfType<DestroyableTree>().Length + ", buildings: " + string.Join(", ", Object.FindObjectsOfType<Transform>()
				.Where(t => t.name.StartsWith("BLD_")).Select(t => string.Format("{0} at ({1:F1}, {2:F1}, {3:F1})", t.name, t.position.x, t.position.y, t.position.z))));
		foreach (DoorInteractive door in Object.FindObjectsOfType<DoorInteractive>())
			System.Console.WriteLine(door.name + (door.isOpen ? " open" : " closed"));
		foreach (LiftSystem lift in Object.FindObjectsOfType<LiftSystem>())
			System.Console.WriteLine(lift.name + (lift.isGenerator ? (lift.isGeneratorOn ? " on" : " off") : ", cabin at " + lift.cabin.position.y.ToString("F1") + " m"));
	}

	// a usable thing as wide as the row of spawn points it faces (the player comes out at one of them)
	static GameObject Row(string name, float x, float y, float z, float height)
	{
		GameObject go = Obj(name, null, x, y, z);
		go.tag = "Usable";
		go.AddComponent<MeshRenderer>();
		Box(go, new Vector3(0.2f, height, 24), false);
		return go;
	}

	static void Location(string name, float x, float z, float turn, float length, int location, int exit)
	{
		GameObject go = Obj(name, null, x, 1, z);
		go.transform.rotation = Quaternion.Euler(0, turn, 0);
		Box(go, new Vector3(length, 10, 1), true);
		LocationTrigger trigger = go.AddComponent<LocationTrigger>();
		trigger.location_id = location;
		trigger.ExitID = exit;
	}

	// the tutorial (MissionScenario's mission -1): a quest's target every 3 m ahead of the survival start, a place to
	// reach or a thing to pick up (E) as the quest asks; quests 6 and 16 have no place: their targets are the wolf and the bear
	static readonly int[] pickQuests = { 2, 3, 4, 8, 9, 10, 13, 14, 19, 20, 25, 26 };

	static void Tutorial()
	{
		MissionScenario scenario = GameObject.Find("_missionLogic").GetComponent<MissionScenario>();
		scenario.ID_MISSION = -1;
		scenario.QUEST_TARGET = new GameObject[29];
		for (int q = 0; q < 29; q++)
		{
			if (q == 6 || q == 16)
				continue;
			GameObject target;
			if (pickQuests.Contains(q))
			{
				target = Obj("Quest" + q, null, -1, 1.9f, -7 + q * 3);
				target.tag = "Usable";
				Box(target, new Vector3(24, 0.4f, 0.2f), false);
				ItemPickup item = target.AddComponent<ItemPickup>();
				item.ITEM_ID = 43;
				item.ITEM_COUNT = 100;
				item.ITEM = new Renderer[44];
				item.ITEM[43] = target.AddComponent<MeshRenderer>();
			}
			else
			{
				target = Obj("Quest" + q, null, -1, 1, -7 + q * 3);
				target.layer = 2;
				Box(target, new Vector3(24, 4, 1), true);
			}
			target.AddComponent<MissionObject>().QUEST_ID = q;
			scenario.QUEST_TARGET[q] = target;
		}
		// two more boars: the wolf of quest 6 and the bear of quest 16
		foreach (int q in new[] { 6, 16 })
		{
			Animal(GameObject.Find("_BASEPARENTSYNC"));
			GameObject beast = Object.FindObjectsOfType<AnimalAI>().Last(a => a.name == "_ANIMAL_BOAR_01").gameObject;
			beast.name = q == 6 ? "_ANIMAL_WOLF_03" : "_ANIMAL_BEAR_01";
			beast.transform.position = new Vector3(q == 6 ? -20 : -25, 0, 30);
			beast.AddComponent<MissionObject>().QUEST_ID = q;
		}
	}
}
