// The survival map's weapons and targets: ahead of the survival start's spawn row (the inventory's racks stand behind it) a rack of
// weapons and their magazines at eye height, a low plank wall (a building piece), farther a bird circling and the
// waypoints of the wood's bot; the car gets damage zones at its front.
using UnityEngine;

public static partial class Scenes
{
	static void Combat()
	{
		// nearest first: "use" takes one at a time, the next behind it comes into reach; the weapons are new (no jams
		// until worn below 1100)
		Rack("Rack_GLOCK", "_WEAPON_GLOCK", -8.6f);
		Rack("Rack_AXE", "_WEAPON_AXE", -8.4f);
		Magazines("Magazines_GLOCK", 14, 15, -8.2f);
		Magazines("Magazines_AK74", 13, 30, -8.0f);
		Rack("Rack_AK74", "_WEAPON_AK74", -7.8f);
		// the shotgun (weapon 3, loaded a shell at a time: a profile's weapon, no pickup of its own)
		GameObject weapons = GameObject.Find("!!!FPS Weapons");
		weapons.GetComponent<PlayerWeapons>().weaponOrder[3] = Weapon("R_SHOTGUN", weapons, w => w.playerObj = GameObject.Find("!!!FPS Player"));
		// the firearms' magazines (the one a reload swaps goes back into the inventory); no cartridge belts
		foreach (WeaponBehavior w in weapons.GetComponentsInChildren<WeaponBehavior>())
		{
			w.bullets = new Renderer[0];
			if (!w.unarmed && w.meleeSwingDelay == 0)
				w.MAGAZINE = Obj("Magazine", w.weaponMesh).AddComponent<MeshRenderer>();
		}

		GameObject wall = Obj("BuildWall_1", null, -1, 0.6f, -16);
		wall.tag = "Wood";
		Box(wall, new Vector3(22, 1.2f, 0.3f), false);
		wall.AddComponent<MeshRenderer>();
		RigidBodyExplore planks = wall.AddComponent<RigidBodyExplore>();
		planks.isDestroyedObject = true;
		planks.hp = 45;

		GameObject bird = Obj("_BIRD_01", null, -60, 12, -10);
		bird.tag = "armAnimal";
		Box(bird, new Vector3(0.4f, 0.3f, 0.6f), false);
		bird.AddComponent<MeshRenderer>();
		bird.AddComponent<Bird>();

		// the wood's bot walks between these two (HeroBase.SetTargetAnimal finds them by the bot's name)
		Obj("_BOT_WOOD_WP00", null, -30, 0, -60);
		Obj("_BOT_WOOD_WP01", null, -30, 0, -80);

		GameObject car = GameObject.Find("_VEHICLE_UAZ_01");
		// the front's damage zones: a round passes through the bumper and hurts the car in the grille behind it
		foreach (string zone in new[] { "Bumper", "Grille" })
		{
			GameObject part = Obj(zone, car, 0, -0.2f, zone == "Bumper" ? 2.4f : 2.15f);
			part.tag = "Usable";
			Box(part, new Vector3(1.6f, 0.5f, 0.1f), false);
			part.AddComponent<DamageZone>().BaseVehicle = car;
		}
	}

	static void Rack(string name, string prefab, float z)
	{
		GameObject rack = (GameObject)Object.Instantiate(Resources.Load(prefab));
		rack.name = name;
		rack.transform.position = new Vector3(-1, 2, z);
		rack.GetComponent<Rigidbody>().isKinematic = true;
		rack.GetComponent<BoxCollider>().size = new Vector3(22, 0.3f, 0.1f);
		rack.GetComponent<WeaponPickup>()._repair = 1500;
	}

	static void Magazines(string name, int item, int rounds, float z)
	{
		GameObject box = (GameObject)Object.Instantiate(Resources.Load("_ITEM_BS"));
		box.name = name;
		box.transform.position = new Vector3(-1, 2, z);
		box.GetComponent<Rigidbody>().isKinematic = true;
		box.GetComponent<BoxCollider>().size = new Vector3(22, 0.3f, 0.1f);
		box.SendMessage("ShowItem", item);
		box.GetComponent<ItemPickup>().ITEM_COUNT = rounds;
	}
}
