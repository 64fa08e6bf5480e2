using System.Linq;
using Xunit;

public class BaseLogicTests
{
	[Fact]
	public void InventoryAddsIntoTheFirstFreeOpenSlotAndRemovesByCount()
	{
		Game.Start();
		BaseLogic.SetAllSlots(2);
		BaseLogic.AddItem(44, 100);
		BaseLogic.AddItem(13, 30);
		BaseLogic.AddItem(59, 100);
		Assert.Equal(new[] { 44, 13, 0 }, BaseLogic.PLAYER_SLOT_REAL.Take(3));
		BaseLogic.RemoveItem(1, 10);
		Assert.Equal(20, BaseLogic.PLAYER_SLOT_COUNT_REAL[1]);
		BaseLogic.RemoveItem(1, 25);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL[1]);
		BaseLogic.AddItem(13, 300);
		BaseLogic.RemoveItem(1, 100);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL[1]);
		BaseLogic.AddItem(13, 1500);
		BaseLogic.RemoveItem(1, 990);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_COUNT_REAL[1]);
		Assert.Equal(44, BaseLogic.PLAYER_SLOT_REAL[0]);
	}

	[Fact]
	public void AVipPackGivesItsWeaponToAFreeSlotAndItsItems()
	{
		Game.Start();
		BaseLogic.SetVIP(4);
		BaseLogic.AddVipLoot();
		BaseLogic.SetVIP(8);
		BaseLogic.AddVipLoot();
		Assert.Equal(23, BaseLogic._weaponSlot1_real);
		Assert.Equal(10, BaseLogic._weaponSlot2_real);
		Assert.Equal(new[] { 13, 13, 13, 23, 37, 54 }, BaseLogic.PLAYER_SLOT_REAL.Take(6));
		Assert.Equal(new[] { 30, 30, 30, 90, 50, 100 }, BaseLogic.PLAYER_SLOT_COUNT_REAL.Take(6));
	}

	[Fact]
	public void TheSavedProfileStringsReadBackTheSameHeroAndADeadHeroSavesEmpty()
	{
		Game.Start();
		BaseLogic.AddItem(44, 100);
		BaseLogic.AddItem(13, 30);
		BaseLogic.SetWeaponSlot1(12);
		BaseLogic.SetWeaponSlotAmmo1(7);
		BaseLogic.SetClothShirt(3);
		string slots = BaseLogic.item_slot, counts = BaseLogic.item_count, status = BaseLogic.hero_status;
		BaseLogic.ClearLoot();
		BaseLogic.SetWeaponSlot1(0);
		BaseLogic.SetDataBase(slots, counts, status);
		Assert.Equal(new[] { 44, 13 }, BaseLogic.PLAYER_SLOT_REAL.Take(2));
		Assert.Equal(30, BaseLogic.PLAYER_SLOT_COUNT_REAL[1]);
		Assert.Equal(12, BaseLogic._weaponSlot1_real);
		Assert.Equal(7, BaseLogic._weaponAmmo1);
		Assert.Equal(3, BaseLogic._ClothShirt);
		BaseLogic.PLAYER_DEATH = true;
		BaseLogic.ClearDataBase();
		Assert.Equal("", BaseLogic.item_slot);
		Assert.Equal("", BaseLogic.hero_status);
	}
}
