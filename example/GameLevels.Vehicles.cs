// The survival start's vehicles (their prefabs, src/Resources): a T40 tank to the west of the spawn row, a Mi-8 at the
// east and one parked beside it (no pilot: HeliPropeller idles its rotors), a static mortar to the south-west; the
// vehicle list (AllVehicles, by _VEH_ID) the tank comes back from when destroyed. The UAZ is the level's Car(). Beside
// the car and the helicopter, at eye height, what starts them: a battery, a can of gasoline, a screwdriver; mortar shells.
using UnityEngine;

public static partial class Scenes
{
	static void Vehicles()
	{
		AllVehicles all = Obj("_ALL_VEHICLES").AddComponent<AllVehicles>();
		all._VEHICLES = new GameObject[7];
		all._VEHICLES[3] = Resources.Load<GameObject>("_VEHICLE_MI8");
		all._VEHICLES[4] = Resources.Load<GameObject>("_VEHICLE_T40");
		all._VEHICLES[6] = Resources.Load<GameObject>("_VEHICLE_UAZ");

		Vehicle(all._VEHICLES[4], "_VEHICLE_T40_01", -18, 1.2f, -6).GetComponent<TrackSystem>().StandartPrefab = all.gameObject;
		Vehicle(all._VEHICLES[3], "_VEHICLE_MI8_01", 16, 1.5f, -14);
		GameObject parked = Vehicle(all._VEHICLES[3], "_VEHICLE_MI8_02", 28, 1.5f, -14);
		parked.GetComponent<HeliSystem>().enabled = false;
		parked.GetComponent<HeliPropeller>().rotorPitch = 0.3f;
		Vehicle(Resources.Load<GameObject>("_STATIC_GUN_MORTAR"), "_STATIC_GUN_MORTAR_01", -14, 0.85f, -16);

		// item: 76 battery, 77 gasoline (its count in litres), 78 screwdriver (the starter), 102 a mortar shell
		foreach (float x in new[] { 23f, 10f })
		{
			Supply(76, 100, x, -4);
			Supply(77, 60, x + 1, -4);
			Supply(78, 100, x + 2, -4);
		}
		Supply(102, 100, -17, -16);
		Supply(102, 100, -18, -16);
	}

	// an item lying where a player picks it up with the use key (E), as HeroBase drops one ("_ITEM_BS" showing it)
	static void Supply(int id, int count, float x, float z)
	{
		GameObject item = (GameObject)Object.Instantiate(Resources.Load<GameObject>("_ITEM_BS"), new Vector3(x, 2, z), Quaternion.identity);
		item.GetComponent<Rigidbody>().isKinematic = true;
		item.SendMessage("ShowItem", id);
		item.GetComponent<ItemPickup>().ITEM_COUNT = count;
		item.name = "ITEM_SUPPLY_" + id + "_" + x + "_" + z;
	}

	static GameObject Vehicle(GameObject prefab, string name, float x, float y, float z)
	{
		GameObject v = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
		v.name = name;
		return v;
	}
}
