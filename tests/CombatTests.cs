using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	static PlayerWeapons Weapons { get { return BaseLogic._playerWeapon.GetComponent<PlayerWeapons>(); } }
	static WeaponBehavior InHands { get { return Weapons.weaponInHands.GetComponent<WeaponBehavior>(); } }

	// turns the view (the mouse, a frame at a time) until the weapon in hands points at a point: a firearm's muzzle
	// (its rounds leave half a degree up), else the eyes
	static void Aim(Vector3 at)
	{
		for (int i = 0; i < 3; i++)
		{
			bool gun = InHands.meleeSwingDelay == 0 && !InHands.unarmed;
			Transform from = gun ? InHands.muzzleFlash : BaseLogic._mainCamera.transform;
			Vector3 d = at - from.position, f = from.forward;
			float yaw = Mathf.DeltaAngle(Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg);
			float pitch = Mathf.Asin(d.normalized.y) * Mathf.Rad2Deg - Mathf.Asin(f.y) * Mathf.Rad2Deg - (gun ? 0.5f : 0);
			Input.SetAxis("Mouse X", yaw / 4);
			Input.SetAxis("Mouse Y", pitch / 4);
			Engine.Frames(1);
			Input.SetAxis("Mouse X", 0);
			Input.SetAxis("Mouse Y", 0);
			Engine.Frames(1);
		}
	}

	// stands the player at (x, z) and fires one round (aiming down the sights) or swings at the point
	static void Shoot(float x, float z, Vector3 at)
	{
		BaseLogic._player.transform.position = new Vector3(x, 1.1f, z);
		Input.Set(KeyCode.Mouse1, true);
		Engine.Frames(30);
		Aim(at);
		Game.Press(KeyCode.Mouse0, 40);
		Input.Set(KeyCode.Mouse1, false);
		Engine.Frames(10);
	}

	// the rack's Glock and axe and the Glock's magazine; the Glock loaded in hands
	static GameObject Armed(ulong steamId = 0)
	{
		GameObject other = Spawn(steamId);
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.Alpha2);
		Game.Press(KeyCode.R, 200);
		Assert.Equal(15, InHands.bulletsLeftReal);
		return other;
	}

	static Vector3 Part(GameObject go, string name) { return go.GetComponentsInChildren<Transform>().First(t => t.name == name).position; }

	// a round of this damage fired 6.3 m before a part: it flies a frame and hits it once
	static void Round(GameObject target, string part, int damage)
	{
		GameObject round = (GameObject)Object.Instantiate(Resources.Load("_BULLET"), Part(target, part) + new Vector3(0, 0, 6.3f), Quaternion.LookRotation(Vector3.back));
		round.GetComponent<Ballistic>().weaponObj = BaseLogic._playerWeapon;
		round.GetComponent<Ballistic>().SetDamage(damage);
		Engine.Frames(3);
	}

	static int Slot(int item) { return System.Array.IndexOf(BaseLogic.PLAYER_SLOT_REAL, item); }

	// from the menu into a room (another player in it too), spawned facing the rack ahead of the spawn row
	static GameObject Spawn(ulong steamId = 0)
	{
		Game.Join(steamId);
		GameObject other = Program.Other("Bob", 0, 0);
		Game.Click("Respawn");
		Engine.Frames(20);
		Game.Click("Close");
		Engine.Frames(100);
		return other;
	}

	[Fact]
	public void WeaponsPickSelectFireReloadHolsterAndDrop()
	{
		Spawn();
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.E, 120);
		Assert.Equal("M_AXE", Weapons.weaponInHands.name);
		Assert.Equal(new[] { 1, 0, 8 }, new[] { BaseLogic._weaponSlot1_real, BaseLogic._weaponSlot2_real, BaseLogic._weaponSlot3_real });
		Assert.Equal(15, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(14)]);
		// the hero shows them to the others (every 10 s); Bob's hero shows what his client says he holds and carries
		Assert.True(Game.Until(() => PhotonNetwork.sentToOthers.Any(x => x.EndsWith(" SetWeapons((1.0, 0.0, 0.0, 8.0))")), 600));
		PhotonView bob = GameObject.FindObjectsOfType<HeroBase>().First(h => h.gameObject != Network.PLAYER).photonView;
		bob.RpcFrom(bob.owner, "SetWeapons", new Quaternion(5, 0, 0, 8));
		Engine.Frames(1);
		Assert.Equal(new[] { "W5", "W8" }, bob.GetComponentsInChildren<Transform>().Where(t => t.name[0] == 'W' && t.name.Length == 2 && t.gameObject.activeSelf).Select(t => t.name).OrderBy(n => n));
		Game.Press(KeyCode.Alpha2);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Assert.Equal(0, InHands.bulletsLeftReal);
		Game.Press(KeyCode.R, 200);
		Assert.Equal(15, InHands.bulletsLeftReal);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(14)]);
		int repair = InHands._weaponRepair;
		Game.Press(KeyCode.Mouse0, 10);
		Game.Press(KeyCode.Mouse0, 10);
		Assert.Equal(13, InHands.bulletsLeftReal);
		Assert.Equal(repair - 10, InHands._weaponRepair);
		Assert.Equal(2, PhotonNetwork.sentToOthers.Count(s => s.Contains("FireEffect")));
		Input.Set(KeyCode.Mouse1, true);
		Engine.Frames(20);
		Assert.True(BaseLogic._player.GetComponent<FPSPlayer>().zoomed);
		Input.Set(KeyCode.Mouse1, false);
		Engine.Frames(20);
		Assert.False(BaseLogic._player.GetComponent<FPSPlayer>().zoomed);
		Game.Press(KeyCode.H);
		Assert.Equal("!Unarmed", Weapons.weaponInHands.name);
		Game.Press(KeyCode.H);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Game.Press(KeyCode.RightBracket);
		Assert.Equal("M_AXE", Weapons.weaponInHands.name);
		Game.Press(KeyCode.LeftBracket);
		Assert.Equal("P_GLOCK", Weapons.weaponInHands.name);
		Game.Press(KeyCode.G);
		Assert.Equal("!Unarmed", Weapons.weaponInHands.name);
		Assert.Equal(0, BaseLogic._weaponSlot3_real);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("CreateWeapon((8.0, "));
		Assert.Contains(Object.FindObjectsOfType<WeaponPickup>(), w => w.weaponNumber == 8 && w.name != "Rack_GLOCK");
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void FiredRoundsHurtAnAnimalAnotherPlayerAndTheCar()
	{
		GameObject bob = Armed();
		AnimalAI boar = GameObject.Find("_ANIMAL_BOAR_01").GetComponent<AnimalAI>();
		Shoot(-40, 36, Part(boar.gameObject, "spine1_loResSpine2"));
		// (a round checks its hits as it starts and as it flies the frame after: a close one can hit twice)
		Assert.InRange(120 - boar.HP, 34.5f, 69f);
		Assert.Equal(0, (120 - boar.HP) % 34.5f);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("SetTargetAnimal(_ANIMAL_BOAR_01:"));

		// Bob (his position never synced: where the game's own sync keeps him), of the other side, 3 m off: a round in his chest (body armour 10: no less) less 1 a 20 m
		bob.GetComponent<PhotonView>().RpcFrom(bob.GetComponent<PhotonView>().owner, "SetSide", new Vector3(2, BaseLogic.LOCATION_ID, 0));
		Engine.Frames(100);
		HeroBase hero = bob.GetComponent<HeroBase>();
		Shoot(0, -3, Part(bob, "mixamorig:Spine2"));
		Assert.InRange(100 - hero.hitPointsReal, 23, 46);
		Assert.Equal(0, (100 - hero.hitPointsReal) % 23);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("Attack(23)"));

		Vector3 bumper = GameObject.Find("Bumper").transform.position;
		Shoot(bumper.x, bumper.z + 3, bumper);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("ApplyVehicleDamage(_VEHICLE_UAZ_01\n23)"));
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void TheAxeBreaksAPlankWallChopsATreeForFirewoodAndHurtsAPlayer()
	{
		GameObject bob = Spawn();
		Game.Press(KeyCode.E, 120);
		Game.Press(KeyCode.E, 120);
		Assert.Equal("M_AXE", Weapons.weaponInHands.name);
		RigidBodyExplore wall = GameObject.Find("BuildWall_1").GetComponent<RigidBodyExplore>();
		Shoot(0, -14.8f, new Vector3(0, 0.9f, -15.85f));
		Assert.Equal(45 - 15, wall.hp);
		Shoot(0, -14.8f, new Vector3(0, 0.9f, -15.85f));
		Shoot(0, -14.8f, new Vector3(0, 0.9f, -15.85f));
		Assert.True(wall == null);
		Assert.Equal(100, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(33)]);

		// crouched by a tree, the axe on the ground at its foot: five blows fell it
		Input.Set(KeyCode.LeftControl, true);
		Engine.Frames(60);
		DestroyableTree tree = Object.FindObjectsOfType<DestroyableTree>()[0];
		Vector3 foot = tree.transform.position;
		BaseLogic.RemoveItem(Slot(33), 100);
		for (int i = 0; i < 5; i++)
			Shoot(foot.x + 1.5f, foot.z, foot + new Vector3(0.8f, 0, 0));
		Assert.True(tree == null);
		Assert.Equal(100, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(33)]);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("DestroyTree("));
		Input.Set(KeyCode.LeftControl, false);
		Engine.Frames(60);

		// Bob, of the other side: a blow in the chest (15, x1)
		PhotonView view = bob.GetComponent<PhotonView>();
		view.RpcFrom(view.owner, "SetSide", new Vector3(2, BaseLogic.LOCATION_ID, 0));
		Shoot(0, -1.2f, Part(bob, "mixamorig:Spine2"));
		Assert.Equal(85, bob.GetComponent<HeroBase>().hitPointsReal);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.EndsWith(" Attack(15)"));
		// 10 left: hurt, not dead
		view.RpcFrom(view.owner, "SetHP", 25);
		Shoot(0, -1.2f, Part(bob, "mixamorig:Spine2"));
		Assert.Equal(10, bob.GetComponent<HeroBase>().hitPointsReal);
		Assert.False(bob.GetComponent<HeroBase>()._syncDead);
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void TheBoarNoticesChasesAndBitesThenDiesToRoundsAndLeavesMeat()
	{
		Armed();
		AnimalAI boar = GameObject.Find("_ANIMAL_BOAR_01").GetComponent<AnimalAI>();
		BaseLogic._player.transform.position = new Vector3(-40, 1.1f, 45.5f);
		Assert.True(Game.Until(() => boar.target == Network.PLAYER, 250));
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("SetTargetAnimal(_ANIMAL_BOAR_01:"));
		Assert.True(Game.Until(() => FPSPlayer.hitPointsReal < 100, 400));
		Assert.Equal(88, FPSPlayer.hitPointsReal);
		Assert.InRange(Vector3.Distance(boar.transform.position, BaseLogic._player.transform.position), 0, 2);
		for (int i = 0; i < 6 && !boar.isDead; i++)
			Shoot(BaseLogic._player.transform.position.x, BaseLogic._player.transform.position.z, Part(boar.gameObject, "spine1_loResSpine2"));
		Assert.True(boar.isDead);
		ItemPickup meat = GameObject.Find("ITEM: _ANIMAL_BOAR_01. Meat").GetComponent<ItemPickup>();
		Assert.Equal(55, meat.ITEM_ID);
		Assert.Contains(PhotonNetwork.sentToOthers, s => s.Contains("DeadAnimal(_ANIMAL_BOAR_01)"));
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void TheWoodsBotWalksAttacksAndDiesAndABirdFalls()
	{
		GameObject bob = Armed();
		PhotonView view = bob.GetComponent<PhotonView>();
		// Bob's client found the wood's bot (type 100) and tells the room: here it is made, his hero its target
		view.RpcFrom(view.owner, "SetTargetAnimal", "_BOT_WOOD:-30:0:-60:100");
		SoldierAI bot = GameObject.Find("_BOT_WOOD").GetComponent<SoldierAI>();
		Assert.Equal(bob.transform, bot.fireTarget);
		Engine.Frames(150);
		Assert.InRange(bot.transform.position.z, -80, -62);

		// a round in him: he turns on the shooter, who takes his fire
		Shoot(-30, bot.transform.position.z + 5, Part(bot.gameObject, "mixamorig:Spine2"));
		Assert.Equal(BaseLogic._player.transform, bot.fireTarget);
		Assert.InRange(bot.GetComponent<HeroBase>().hitPointsReal, 54, 77);
		// 30 hit points, a round in his middle (19): hurt, his death not told
		bot.GetComponent<PhotonView>().RpcFrom(view.owner, "SetHP", 30);
		Round(bot.gameObject, "mixamorig:Spine2", 23);
		Assert.Equal(11, bot.GetComponent<HeroBase>().hitPointsReal);
		Assert.DoesNotContain(PhotonNetwork.sentToOthers, x => x.EndsWith(" DeadAnimal(_BOT_WOOD)"));
		Assert.True(Game.Until(() => FPSPlayer.hitPointsReal < 100, 500));
		Assert.Equal(0, (100 - FPSPlayer.hitPointsReal) % 12);
		for (int i = 0; i < 4 && !bot.dead; i++)
			Shoot(BaseLogic._player.transform.position.x, BaseLogic._player.transform.position.z, Part(bot.gameObject, "mixamorig:Head"));
		Assert.True(bot.dead);
		Assert.Contains(Object.FindObjectsOfType<WeaponPickup>(), w => w.weaponNumber == 5 && w.name != "Rack_AK74");

		// a round in the bird (no hitboxes: it takes the damage itself): it falls, the others hear of it
		Bird bird = GameObject.Find("_BIRD_01").GetComponent<Bird>();
		Round(bird.gameObject, "_BIRD_01", 23);
		Assert.True(bird.dead);
		Assert.Contains(PhotonNetwork.sentToOthers, x => x.EndsWith(" DeadAnimal(_BIRD_01)"));
		Engine.Frames(100);
		Assert.InRange(bird.transform.position.y, 0, 2);
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void HitsOnAPlayerFollowMultipliersArmourSidesAndModesAndAKillPays()
	{
		// his death saves the money earned with his profile
		HitsAndKills(76561190000000067UL);
	}

	static void HitsAndKills(ulong steamId)
	{
		GameObject bob = Spawn(steamId);
		PhotonView view = bob.GetComponent<PhotonView>();
		HeroBase hero = bob.GetComponent<HeroBase>();
		Assert.True(Game.Until(() => !hero._godMode));
		// his side is ours (survival: side 0): no damage
		Round(bob, "mixamorig:Spine2", 23);
		Assert.Equal(100, hero.hitPointsReal);
		view.RpcFrom(view.owner, "SetSide", new Vector3(2, BaseLogic.LOCATION_ID, 0));
		// chest x1, thigh x0.85 (both over the body armour coefficient, 10: no less), arm x0.7; less 1 a 20 m flown
		Round(bob, "mixamorig:Spine2", 23);
		Assert.Equal(77, hero.hitPointsReal);
		Round(bob, "mixamorig:LeftUpLeg", 23);
		Assert.Equal(77 - 19, hero.hitPointsReal);
		Round(bob, "mixamorig:LeftArm", 23);
		Assert.Equal(58 - 16, hero.hitPointsReal);
		Assert.Contains(PhotonNetwork.sentToOthers, x => x.EndsWith(" Attack(16)"));
		// 19 left: hurt, not dead
		Round(bob, "mixamorig:Spine2", 23);
		Assert.Equal(42 - 23, hero.hitPointsReal);
		Assert.False(hero._syncDead);
		// the head x4, halved by his helmet 14
		view.RpcFrom(view.owner, "SetHP", 100);
		view.RpcFrom(view.owner, "SetHelmet", 14);
		Round(bob, "mixamorig:Head", 23);
		Assert.Equal(100 - 46, hero.hitPointsReal);
		// mode 2 (no fights between players): no damage
		BaseLogic.GAME_MODE = 2;
		Round(bob, "mixamorig:Spine2", 23);
		Assert.Equal(54, hero.hitPointsReal);
		BaseLogic.GAME_MODE = 0;
		// the kill: armed, shot in the head: 50 and 25 for the head; his death to everyone
		view.RpcFrom(view.owner, "SetWeapons", new Quaternion(5, 0, 0, 0));
		Round(bob, "mixamorig:Head", 30);
		Assert.Equal(75, BaseLogic.PLAYER_MONEY);
		Assert.Contains(PhotonNetwork.sentToOthers, x => x.EndsWith(" Death(" + PhotonNetwork.player.ID + ")"));
		Assert.True(hero._syncDead);

		// his client's side: he hits this player (30), then kills him; the dead player's view turns to his killer
		PhotonView mine = Network.PLAYER.GetComponent<PhotonView>();
		mine.RpcFrom(view.owner, "Attack", 30);
		Assert.Equal(70, FPSPlayer.hitPointsReal);
		mine.RpcFrom(view.owner, "Death", view.owner.ID);
		Assert.True(BaseLogic.PLAYER_DEATH);
		Engine.Frames(200);
		Assert.Equal("Bob", BaseLogic.target_playerID);
		Assert.Equal(bob.transform, Camera.main.GetComponent<MouseOrb>().target);
		Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors));
	}

	[Fact]
	public void ReloadSwapsMagazinesAWornGunJamsAndTamperingBans()
	{
		// a player of his own: the ban is saved with his profile on the shared back end
		ReloadJamAndBan(76561190000000066UL);
	}

	static void ReloadJamAndBan(ulong steamId)
	{
		Armed(steamId);
		// the first reload put the empty magazine it swapped out into the inventory
		int empty = Slot(14);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_COUNT_REAL[empty]);
		Game.Press(KeyCode.Mouse0, 10);
		Game.Press(KeyCode.Mouse0, 10);
		BaseLogic.AddItem(14, 15);
		Game.Press(KeyCode.R, 200);
		Assert.Equal(15, InHands.bulletsLeftReal);
		Assert.Equal(new[] { 0, 13 }, Enumerable.Range(0, BaseLogic.PLAYER_MAXSLOTS).Where(i => BaseLogic.PLAYER_SLOT_REAL[i] == 14).Select(i => BaseLogic.PLAYER_SLOT_COUNT_REAL[i]).OrderBy(c => c));
		// no magazine fuller than the clip: R does nothing
		Game.Press(KeyCode.R, 200);
		Assert.Equal(new[] { 0, 13 }, Enumerable.Range(0, BaseLogic.PLAYER_MAXSLOTS).Where(i => BaseLogic.PLAYER_SLOT_REAL[i] == 14).Select(i => BaseLogic.PLAYER_SLOT_COUNT_REAL[i]).OrderBy(c => c));
		// the shotgun (a saved profile's second weapon) takes a shell from the inventory a reload
		BaseLogic.SetWeaponSlot2(3);
		BaseLogic.CheckWeapons();
		Game.Press(KeyCode.Alpha1);
		Assert.Equal("R_SHOTGUN", Weapons.weaponInHands.name);
		BaseLogic.AddItem(16, 3);
		Game.Press(KeyCode.R, 100);
		Game.Press(KeyCode.R, 100);
		Assert.Equal(2, InHands.bulletsLeftReal);
		Assert.Equal(1, BaseLogic.PLAYER_SLOT_COUNT_REAL[Slot(16)]);
		// worn out, it jams: a click, no round
		InHands._weaponRepair = 0;
		Game.Press(KeyCode.Mouse0, 10);
		Assert.Equal(2, InHands.bulletsLeftReal);
		// a clip changed behind the anti-cheat's back: emptied, the player banned and out of the room
		InHands.bulletsLeftReal = 99;
		Engine.Frames(2);
		Assert.Equal(0, InHands.bulletsLeftReal);
		Assert.Equal(9999, BaseLogic.BAN2);
		Assert.Null(PhotonNetwork.room);
	}

	[Fact]
	public void TheAk74NeedsClothesAndSwitchesItsFireMode()
	{
		Spawn();
		for (int i = 0; i < 5; i++)
			Game.Press(KeyCode.E, 120);
		// no shirt, no trousers: the rifle in hands kills
		Assert.True(BaseLogic.PLAYER_DEATH);
		Spawn();
		BaseLogic.SetClothShirt(30);
		for (int i = 0; i < 5; i++)
			Game.Press(KeyCode.E, 120);
		Assert.Equal("R_AK74", Weapons.weaponInHands.name);
		Assert.False(BaseLogic.PLAYER_DEATH);
		Assert.False(InHands.semiAuto);
		Game.Press(KeyCode.F);
		Assert.True(InHands.semiAuto);
		Game.Press(KeyCode.F);
		Assert.False(InHands.semiAuto);
	}

	[Fact]
	public void TheBoarNoticesWithinSixAndAHalfMetresBitesWithinOneAndAHalfAndPaysInDeathmatch()
	{
		Spawn();
		AnimalAI boar = GameObject.Find("_ANIMAL_BOAR_01").GetComponent<AnimalAI>();
		BaseLogic._player.transform.position = new Vector3(-40, 1.1f, 47);
		Engine.Frames(250);
		Assert.Null(boar.target);
		BaseLogic._player.transform.position = new Vector3(-40, 1.1f, 46);
		Assert.True(Game.Until(() => boar.target == Network.PLAYER, 250));
		Assert.True(Game.Until(() => FPSPlayer.hitPointsReal < 100, 400));
		Assert.InRange((Network.PLAYER.transform.position - boar.transform.position).sqrMagnitude, 0, 2.5f);
		// stepped away: it runs after him again, no bite from there
		int hp = FPSPlayer.hitPointsReal;
		BaseLogic._player.transform.position += new Vector3(0, 0, 4);
		Engine.Frames(2);
		Assert.True(Game.Until(() => boar.status == "Run", 200));
		Assert.Equal(hp, FPSPlayer.hitPointsReal);
		// hurt, it hunts from 200 m; in deathmatch its death pays 50
		BaseLogic.GAME_MODE = 6;
		boar.SendMessage("ApplyDamage", 100f);
		Assert.Equal(40000, boar.AttackRadius);
		boar.SendMessage("ApplyDamage", 100f);
		Assert.True(boar.isDead);
		Assert.Equal(50, BaseLogic.PLAYER_MONEY);
	}
}
