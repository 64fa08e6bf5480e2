// The survival map's loot, pickups and weapon shop: a loot yard whose spots draw their loot when the level starts (past
// the 40 m the game keeps loot away from the player), a rack of dropped gear at eye height behind each survival start
// spawn point (E picks the nearest up) and the buy zone a few metres ahead of them.
using UnityEngine;

public static partial class Scenes
{
	static void Loot()
	{
		// the yard, south-east of the start (40 m and more from where the player may stand): item spots of each kind
		// (1039: a lighter, always), weapon crates, clothes, helmets, backpacks, masks and an AK74 whose condition is drawn
		GameObject yard = Obj("Loot_Yard", null, 44, 0, -40);
		int[] itemTypes = { 0, 1, 3, 4, 5, 7, 1039 };
		for (int i = 0; i < itemTypes.Length; i++)
		{
			GameObject spot = Obj("LootItem" + i, yard, i, 0.3f, 0);
			spot.tag = "Usable";
			spot.AddComponent<MeshRenderer>();
			ItemPickup item = spot.AddComponent<ItemPickup>();
			item.inSceneObj = item.isLoot = true;
			item.lootType = itemTypes[i];
		}
		for (int i = 0; i < 8; i++)
		{
			ItemMilitary crate = Obj("LootWeapons" + i, yard, i, 0.3f, 2).AddComponent<ItemMilitary>();
			crate.inSceneObj = true;
			crate.WEAPON_TYPE = i;
		}
		for (int i = 0; i < 2; i++)
		{
			ClothPickup cloth = Obj("LootCloth" + i, yard, i, 0.3f, 4).AddComponent<ClothPickup>();
			cloth.inSceneObj = cloth.isLoot = true;
			HelmetPickup helmet = Obj("LootHelmet" + i, yard, i + 2, 0.3f, 4).AddComponent<HelmetPickup>();
			helmet.inSceneObj = helmet.isLoot = true;
			BackPackPickup backpack = Obj("LootBackpack" + i, yard, i + 4, 0.3f, 4).AddComponent<BackPackPickup>();
			backpack.inSceneObj = backpack.isLoot = true;
			MaskPickup mask = Obj("LootMask" + i, yard, i + 6, 0.3f, 4).AddComponent<MaskPickup>();
			mask.inSceneObj = mask.isLoot = true;
		}
		Gear("_WEAPON_AK74", yard, 0, 0.3f, 6);

		// the rack: behind each survival start spawn point (SPWAN10..19, x = -10..8, z = -10; the hero turns round to it),
		// at the eyes' height, nearest first: 9x19 cartridges (20, then 15 that top the stack up), a Glock, a shirt, a cap,
		// a backpack, a gas mask
		for (int i = 10; i < 20; i++)
		{
			GameObject rack = Obj("Rack" + i, null, (i - 15) * 2, 2, -10);
			Item(rack, -0.8f, 26, 20);
			Item(rack, -1.1f, 26, 15);
			Gear("_WEAPON_GLOCK", rack, 0, 0, -1.55f);
			Gear("_ITEM_CLOTH_BS", rack, 0, 0, -1.85f).GetComponent<ClothPickup>().CLOTH_ID = 30;
			Gear("_ITEM_HELMETS_BS", rack, 0, 0, -2f).GetComponent<HelmetPickup>().HELMET_ID = 1;
			Gear("_ITEM_BACKPACK_BS", rack, 0, 0, -2.2f).GetComponent<BackPackPickup>().BACKPACK_ID = 1;
			Gear("_ITEM_MASKS_BS", rack, 0, 0, -2.4f).GetComponent<MaskPickup>().MASK_ID = 1;
		}

		// the weapons' attachments (a scope, a rail or a flashlight; a silencer), shown when fitted from the inventory; no
		// belt of bullets to show (an empty list, as the inspector keeps it)
		foreach (WeaponBehavior w in GameObject.Find("!!!FPS Weapons").GetComponentsInChildren<WeaponBehavior>(true))
		{
			w.MOD = Obj("Mod", w.gameObject);
			w.MOD.AddComponent<MeshRenderer>();
			w.MOD_SIL = Obj("Silencer", w.gameObject);
			w.MOD_SIL.AddComponent<MeshRenderer>();
			w.bullets = new Renderer[0];
		}

		// walking in opens the weapon shop in the inventory; Close leaves it
		GameObject zone = Obj("BuyZone", null, -1, 2, 3);
		zone.layer = 2;
		Box(zone, new Vector3(26, 4, 4), true);
		zone.AddComponent<BuyZone>();
	}

	// a dropped item (as HeroBase drops one: "_ITEM_BS" showing the item), held where the rack puts it
	static void Item(GameObject rack, float z, int id, int count)
	{
		GameObject item = Gear("_ITEM_BS", rack, 0, 0, z);
		item.SendMessage("ShowItem", id);
		item.GetComponent<ItemPickup>().ITEM_COUNT = count;
		item.name = "ITEM_" + rack.name + "_" + id + "_" + count;
	}

	static GameObject Gear(string prefab, GameObject parent, float x, float y, float z)
	{
		GameObject gear = (GameObject)Object.Instantiate(Resources.Load<GameObject>(prefab));
		gear.transform.parent = parent.transform;
		gear.transform.localPosition = new Vector3(x, y, z);
		Rigidbody body = gear.GetComponent<Rigidbody>();
		if (body)
			body.isKinematic = true;
		return gear;
	}
}
