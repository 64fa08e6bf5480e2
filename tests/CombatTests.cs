using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static PlayerWeapons Weapons { get { return BaseLogic._playerWeapon.GetComponent<PlayerWeapons>(); } }
	static WeaponBehavior InHands { get { return Weapons.weaponInHands.GetComponent<WeaponBehavior>(); } }

	static void Press(KeyCode key, int frames = 60)
	{
		Input.Set(key, true);
		Engine.Frames(2);
		Input.Set(key, false);
		Engine.Frames(frames);
	}

	static int Slot(int item) { return System.Array.IndexOf(BaseLogic.PLAYER_SLOT_REAL, item); }

	// from the menu into a room (another player in it too), spawned and turned round to the rack behind the spawn row
	static GameObject Spawn()
	{
		Game.Start();
		Game.Frames(20);
		Game.Click("Servers");
		Game.Click("CreateRoom");
		Assert.True(Game.Until(() => Network.PLAYER != null));
		GameObject other = Program.Other("Bob", 100, 100);
		Game.Click("Respawn");
		Game.Click("Close");
		Engine.Frames(110);
		Input.SetAxis("Mouse X", 9);
		Engine.Frames(5);
		Input.SetAxis("Mouse X", 0);
		Engine.Frames(5);
		return other;
	}

	[Fact]
	public void WeaponsPickSelectFireReloadHolsterAndDrop()
	{
		Spawn();
		Press(KeyCode.E, 120);
		Press(KeyCode.E, 120);
		Press(KeyCode.E, 120);
		Assert.Equal("M_AXE", Weapons.weaponInHands.name);
		Assert.Equal(new[] { 1, 0, 8 }, new[] { BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponSlot3_real });
		Assert.Equal(15, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(14)]);
		Press(KeyCode.Alpha2);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Assert.Equal(0, InHands.bulletsLeftReal);
		Press(KeyCode.R, 200);
		Assert.Equal(15, InHands.bulletsLeftReal);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(14)]);
		int repair = InHands._weaponRepair;
		Press(KeyCode.Mouse0, 10);
		Press(KeyCode.Mouse0, 10);
		Assert.Equal(13, InHands.bulletsLeftReal);
		Assert.Equal(repair - 10, InHands._weaponRepair);
		Assert.Equal(2, PhotonNetwork.sentToOthers.Count(s => s.Contains("FireEffect")));
		Input.Set(KeyCode.Mouse1, true);
		Engine.Frames(20);
		Assert.True(BaseLogic._player.GetComponent<FPSPlayer>().zoomed);
		Input.Set(KeyCode.Mouse1, false);
		Engine.Frames(20);
		Assert.False(BaseLogic._player.GetComponent<FPSPlayer>().zoomed);
		Press(KeyCode.H);
		Assert.Equal("!Unarmed", Weapons.weaponInHands.name);
		Press(KeyCode.H);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Press(KeyCode.RightBracket);
		Assert.Equal("M_AXE", Weapons.weaponInHands.name);
		Press(KeyCode.LeftBracket);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Press(KeyCode.G);
		Assert.Equal("!Unarmed", Weapons.weaponInHands.name);
		Assert.Equal(0, BaseLogic._weaponSlot3_real);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("CreateWeapon((8.0, "));
		Assert.Contains(Object.FindObjectsOfType<WeaponPickup>(), w => w.weaponNumber == 8 && w.name != "Rack_GLOCK");
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}
}
