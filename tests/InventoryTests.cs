using System.Linq;
using UnityEngine;
using Xunit;

// Loot, pickups, the inventory panel, crafting and the weapon shop on the survival map (example/GameLevels.Loot.cs)
public class InventoryTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }
	static BaseInventory Panel { get { return BaseLogic._inventory2.GetComponent<BaseInventory>(); } }

	// the hero faces the rack behind him (the mouse turns him 180 degrees)
	static void TurnRound()
	{
		Input.SetAxis("Mouse X", 45);
		Engine.Frame();
		Input.SetAxis("Mouse X", 0);
		Engine.Frames(10);
	}

	static int Slot(int id) { return System.Array.IndexOf(BaseLogic.PLAYER_SLOT_REAL, id); }

	static int Count(int id) { return BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(id)]; }

	static void Hold(int weapon)
	{
		BaseLogic.SetWeaponSlot1(weapon);
		BaseLogic.CheckWeapons();
		Engine.Frames(40);
	}

	// the rack of gear behind the spawn point the hero stands on
	static Transform Rack { get { return GameObject.Find("Rack" + (15 + (int)System.Math.Round(Player.position.x / 2))).transform; } }

	static void Combine(int id, int with)
	{
		Engine.Frames(30);
		Game.Click("Slot" + Slot(id));
		Game.Click("Combine");
		Game.Click("Slot" + Slot(with));
	}

	[Fact]
	public void TheLootSpotsDrawTheirLootWhenTheLevelStarts()
	{
		Game.Start(1);
		Engine.Frames(5);
		int[] table0 = { 39, 16, 26, 14, 42, 41, 27, 63, 64, 78, 35, 68, 83, 84, 37, 66, 36, 106, 108 };
		ItemPickup[] items = Object.FindObjectsOfType<ItemPickup>().Where(i => i.name.StartsWith("ITEM_LOOT_ID")).ToArray();
		ItemPickup lighter = items.Single(i => Vector3.Distance(i.transform.position, GameObject.Find("LootItem6").transform.position) < 0.1f);
		Assert.Equal(new[] { 38, 84 }, new[] { lighter.ITEM_ID, lighter.ITEM_COUNT });
		ItemPickup first = items.SingleOrDefault(i => Vector3.Distance(i.transform.position, GameObject.Find("LootItem0").transform.position) < 0.1f);
		if (first)
			Assert.Contains(first.ITEM_ID + 1, table0);
		Assert.All(items, i => Assert.True(i.ITEM[i.ITEM_ID].enabled && i.ITEM.Count(r => r) == 1));
		Assert.False(GameObject.Find("LootItem0").GetComponent<Renderer>().enabled);
		// the gear spots leave their place to what they drew, a piece of their kind or nothing
		Assert.Null(GameObject.Find("LootCloth0"));
		Assert.All(Object.FindObjectsOfType<ClothPickup>().Where(c => c.isLoot), c => Assert.InRange(c.CLOTH_TYPE, 1, 3));
		Assert.All(Object.FindObjectsOfType<HelmetPickup>().Where(h => h.isLoot), h => Assert.InRange(h.HELMET_ID, 1, 24));
		Assert.All(Object.FindObjectsOfType<ItemMilitary>(), m => Assert.Single(m.WEAPON, w => w && w.activeSelf));
		Assert.InRange(GameObject.Find("Loot_Yard").GetComponentInChildren<WeaponPickup>()._repair, 750, 1500);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EPicksUpTheRackNearestFirstAndTheGearWornBeforeDrops()
	{
		Game.Spawn();
		BaseLogic._helmet = 5;
		BaseLogic._backpack = 3;
		Network.PLAYER.GetComponent<PhotonView>().RPC("SetCloth_Shirt_RPC", PhotonTargets.All, 10);
		TurnRound();
		Game.Press(KeyCode.E, 60);
		Assert.Equal(20, Count(26));
		Game.Press(KeyCode.E, 60);
		Assert.Equal(35, Count(26));
		Game.Press(KeyCode.E, 100);
		Assert.Equal(8, BaseLogic._weaponSlot1_real);
		Assert.Equal("P_GLOCK", BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name);
		for (int i = 0; i < 4; i++)
			Game.Press(KeyCode.E, 60);
		Assert.Equal(new[] { 30, 1, 1, 1 }, new[] { BaseLogic._ClothShirt, BaseLogic._helmet, BaseLogic._backpack, BaseLogic._ClothMask });
		Assert.Equal(10, Object.FindObjectsOfType<ClothPickup>().Single(c => c.name.StartsWith("CLOTH_SHIRT_ITEM")).CLOTH_ID);
		Assert.Equal(5, Object.FindObjectsOfType<HelmetPickup>().Single(h => h.name.StartsWith("HELMET_ITEM")).HELMET_ID);
		Assert.Equal(3, Object.FindObjectsOfType<BackPackPickup>().Single(b => b.name.StartsWith("BACKPACK_ITEM")).BACKPACK_ID);
		Assert.Empty(Rack.GetComponentsInChildren<Collider>());
		Game.Press(KeyCode.Q, 2);
		Assert.Equal(20, BaseLogic.PLAYER_ALLSLOTS);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ThePanelSelectsUsesDropsAndGivesThePartsBack()
	{
		Game.Spawn();
		Hold(8);
		BaseLogic.AddItem(14, 15);
		BaseLogic.AddItem(104, 100);
		BaseLogic.AddItem(19, 60);
		FPSPlayer.SetHungerPoints(40);
		FPSPlayer.SetThirstPoints(40);
		Game.Press(KeyCode.Q, 2);
		Assert.True(BaseLogic._inventory2.activeSelf);
		Game.Click("Slot1");
		Assert.Equal("Mineral water (100%)", Game.Text("ItemName"));
		int thirst = FPSPlayer.thirstPoints;
		Game.Click("Slot1");
		Assert.Equal(new[] { 70, thirst - 25 }, new[] { Count(59), FPSPlayer.thirstPoints });
		// a magazine loads the Glock in hands, the silencer goes on it
		WeaponBehavior glock = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
		Game.Click("Slot" + Slot(14));
		Game.Click("Use");
		Assert.True(Game.Until(() => glock.bulletsLeftReal == 15));
		// the empty magazine it held comes back
		Assert.Equal(0, Count(14));
		BaseLogic.RemoveItem(Slot(14), 100);
		Game.Click("Slot" + Slot(104));
		Game.Click("Use");
		Assert.True(glock.MOD_SIL.activeSelf);
		Engine.Frames(20);
		Game.Click("RemoveScope");
		Assert.False(glock.MOD_SIL.activeSelf);
		Assert.Equal(100, Count(104));
		Game.Click("UnloadWeapon");
		Assert.Equal(new[] { 0, 15 }, new[] { glock.bulletsLeftReal, Count(14) });
		Game.Click("Slot" + Slot(14));
		Game.Click("UnloadMagazine");
		Assert.Equal(new[] { 0, 15 }, new[] { Count(14), Count(26) });
		// the food, then the can is dropped into the world
		Engine.Frames(30);
		int hunger = FPSPlayer.hungerPoints;
		Game.Click("Slot" + Slot(19));
		Game.Click("Use");
		Assert.Equal(new[] { hunger - 20, 40 }, new[] { FPSPlayer.hungerPoints, Count(19) });
		Engine.Frames(20);
		Game.Click("Slot0");
		Game.Click("Drop");
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL[0]);
		Assert.Single(Object.FindObjectsOfType<ItemPickup>(), i => i.name == "ITEM_1_1_100");
		Game.Press(KeyCode.Q, 2);
		Assert.False(BaseLogic._inventory2.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void InTheBuyZoneTheShopPagesAndSellsAWeaponWithItsAmmo()
	{
		Game.Spawn();
		BaseLogic.SetMoney(500);
		Input.Set(KeyCode.W, true);
		Assert.True(Game.Until(() => BaseLogic.inBuyZone, 600));
		Input.Set(KeyCode.W, false);
		Assert.True(GameObject.Find("WeaponsShop") && !GameObject.Find("Slots"));
		Game.Click("PackNext");
		Assert.Equal("weapon_AK47", Panel.SLOT_WEAPON[0].spriteName);
		Game.Click("PackPrev");
		Game.Click("ShopSlot3");
		Assert.StartsWith("Glock\n", Game.Text("ItemName"));
		Game.Click("ShopSlot3");
		Assert.Equal(new[] { 8, 200, 3 }, new[] { BaseLogic._weaponSlot1_real, BaseLogic.PLAYER_MONEY, BaseLogic.PLAYER_SLOT_REAL.Count(i => i == 14) });
		Assert.Equal(45, Count(26));
		Engine.Frames(20);
		Game.Click("Close");
		Assert.False(BaseLogic.inBuyZone || BaseLogic._inventory2.activeSelf);
		Assert.True(Game.Until(() => BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name == "P_GLOCK"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheHudFollowsMoneyWeaponConditionHealthHungerThirstAndCold()
	{
		Game.Spawn();
		Hold(8);
		BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>()._weaponRepair = 650;
		BaseLogic.SetMoney(750);
		BaseLogic._player.SendMessage("ApplyDamage", 35);
		FPSPlayer.SetHungerPoints(45);
		FPSPlayer.SetThirstPoints(35);
		FPSPlayer.SetTemperaturePoints(30);
		Game.Press(KeyCode.Q, 2);
		string[] hud = { "Money", "WeaponInfo", "Health", "Hunger", "Thirst", "Temperature" };
		Assert.Equal(new[] { "$ 750", "Weapon: Glock 17, condition: poor", "Wounded", "Hungry", "Thirsty" }, hud.Take(5).Select(Game.Text));
		Assert.Equal(FPSPlayer.temperaturePoints == 30 ? "33.2 C" : "33.1 C", Game.Text("Temperature"));
		BaseLogic.SetMoney(100);
		FPSPlayer.SetHitPoints(95);
		FPSPlayer.SetHungerPoints(0);
		Engine.Frames(260);
		Assert.Equal(new[] { "$ 100", "Healthy", "None" }, new[] { "Money", "Health", "Hunger" }.Select(Game.Text));
	}

	[Fact]
	public void TheLanguageChosenInTheMenuNamesTheItemsAndTheHealth()
	{
		Game.Start();
		Assert.True(Game.Until(() => BaseLogic.LOADING_COMPLETE));
		Game.Frames(20);
		Game.Click("German");
		Game.Click("Servers");
		Game.Click("CreateRoom");
		Assert.True(Game.Until(() => Network.PLAYER != null));
		Game.Click("Respawn");
		Game.Click("Slot1");
		Assert.Equal(new[] { "Mineralwasser (100%)", "Gesund" }, new[] { Game.Text("ItemName"), Game.Text("Health") });
	}

	[Fact]
	public void CombineMakesMagazinesOpensCansLightsFireAndArmsAmmonal()
	{
		Game.Spawn();
		BaseLogic.ClearLoot();
		BaseLogic._backpack = 1;
		BaseLogic.SetAllSlots(20);
		int[] items = { 26, 40, 14, 5, 3, 100, 2, 100, 33, 100, 35, 60, 39, 80, 45, 100, 48, 100, 43, 100, 63, 100, 64, 100 };
		for (int i = 0; i < items.Length; i += 2)
			BaseLogic.AddItem(items[i], items[i + 1]);
		Game.Press(KeyCode.Q, 2);
		Combine(26, 14);
		Assert.Equal(new[] { 15, 30 }, new[] { Count(14), Count(26) });
		Combine(3, 2);
		Assert.InRange(Count(18), 90, 98);
		Assert.Equal(100, Count(3));
		Combine(35, 33);
		Assert.Equal(new[] { 100, 10 }, new[] { Count(34), Count(35) });
		Combine(39, 34);
		Assert.Equal(new[] { -1, 70 }, new[] { Slot(34), Count(39) });
		Assert.NotNull(GameObject.Find("_FIRE_OBJECT1"));
		Combine(48, 45);
		Combine(43, 46);
		Assert.Equal(new[] { -1, -1, -1, 100 }, new[] { Slot(45), Slot(48), Slot(43), Count(47) });
		Combine(63, 64);
		Assert.Equal(100, Count(65));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AnItemWhoseSlotIsTakenWhileItIsPickedUpFallsToTheGround()
	{
		Game.Spawn();
		while (BaseLogic.PLAYER_SLOT_REAL.Take(BaseLogic.PLAYER_ALLSLOTS).Count(id => id == 0) > 1)
			BaseLogic.AddItem(11, 100);
		TurnRound();
		Game.Press(KeyCode.E, 5);
		BaseLogic.AddItem(11, 100);
		Engine.Frames(60);
		Assert.Single(Object.FindObjectsOfType<ItemPickup>(), i => i.name == "ITEM_1_26_20");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AFullInventoryAWrongPairAndATakenSlotAreRefused()
	{
		Game.Spawn();
		// full: the rack's cartridges stay where they are
		for (int i = 0; i < BaseLogic.PLAYER_ALLSLOTS; i++)
			if (BaseLogic.PLAYER_SLOT_REAL[i] == 0)
				BaseLogic.AddItem(11, 100);
		int[] slots = BaseLogic.PLAYER_SLOT_REAL.ToArray();
		TurnRound();
		Game.Press(KeyCode.E, 60);
		Assert.Equal(slots, BaseLogic.PLAYER_SLOT_REAL);
		Assert.True(Rack.GetComponentsInChildren<ItemPickup>()[0].GetComponent<Collider>().enabled);
		// water on cartridges: nothing made, the choice dropped
		BaseLogic.RemoveItem(3, 100);
		BaseLogic.AddItem(26, 40);
		int[] counts = BaseLogic.PLAYER_SLOT_COUNT_REAL.ToArray();
		Game.Press(KeyCode.Q, 2);
		Combine(59, 26);
		Assert.Equal(counts, BaseLogic.PLAYER_SLOT_COUNT_REAL);
		Assert.Equal(new[] { -1, -1 }, new[] { BaseLogic.INVENTORY_COMBINED, BaseLogic.PLAYER_ACTIVE_SLOT_REAL });
		Game.Press(KeyCode.Q, 2);
		// an AK-74 in the second slot: the yard's AK-74 is left
		BaseLogic.SetWeaponSlot2(5);
		Hold(8);
		WeaponPickup ak = Object.FindObjectsOfType<WeaponPickup>().First(w => w.name.StartsWith("_WEAPON_AK74"));
		ak.SendMessage("PickUpItem");
		Engine.Frames(60);
		Assert.True(ak && ak.GetComponent<Collider>().enabled);
	}
}
