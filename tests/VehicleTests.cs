// The vehicles of the survival start (example/GameLevels.Vehicles.cs and the level's car): one test a job through the
// game's own code (the use key at a door, the axes, the inventory's buttons), then the seat rules and the thresholds.
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }

	// the survival map, the hero in; FPSPlayer lets the use key into a vehicle 5 s into the level
	static void Spawn(System.Action settings = null)
	{
		Game.Spawn(settings);
		Engine.Frames(150);
	}

	// the player stands 1.5 m before the point, looking along +z at it, and presses the use key
	static void Use(Vector3 at)
	{
		Player.position = at - new Vector3(0, 0.9f, 1.5f);
		Engine.Frames(2);
		Key(KeyCode.E);
	}

	static void Key(KeyCode key)
	{
		Input.Set(key, true);
		Engine.Frame();
		Input.Set(key, false);
		Engine.Frame();
	}

	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	// the inventory opened, the item put in a slot (as a pickup does), picked and used
	static void UseItem(int id)
	{
		BaseLogic._player.SendMessage("ShowInventory");
		BaseLogic.AddItem(id, 100);
		int slot = System.Array.IndexOf(BaseLogic.PLAYER_SLOT_REAL, id);
		if (slot != BaseLogic.PLAYER_ACTIVE_SLOT_REAL)
			Game.Click("Slot" + slot);
		Game.Click("Use");
		Game.Click("Close");
		Engine.Frames(20);
	}

	static CarSystem EnterCar()
	{
		CarSystem car = Find<CarSystem>("_VEHICLE_UAZ_01");
		Use(car.transform.Find("DriverDoor").position);
		Engine.Frames(60);
		return car;
	}

	[Fact]
	public void TheCarIsEnteredAtItsDoorDrivenWithTheAxesAndLeftAtItsExit()
	{
		Spawn();
		CarSystem car = EnterCar();
		Assert.True(car._control);
		Assert.True(car.allow_slot[0]);
		Assert.Equal(car.transform, Player.parent);
		Assert.Equal(car.transform, Network.PLAYER.transform.parent);
		Assert.True(Camera.main.GetComponent<MouseOrb>().enabled);
		Assert.Equal(car.transform, Camera.main.GetComponent<MouseOrb>().target);
		car.FUEL = 50;
		car.SendMessage("SetEngine");
		Vector3 start = car.transform.position;
		Input.SetAxis("Vertical", 1);
		Engine.Frames(150);
		Assert.InRange(car.transform.position.z - start.z, 10, 40);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(100);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(car.transform.eulerAngles.y, 20, 120);
		Input.Set(KeyCode.Space, true);
		Engine.Frames(150);
		Input.Set(KeyCode.Space, false);
		Assert.Equal(0, car.speedcar, 1);
		Key(KeyCode.E);
		Engine.Frames(50);
		Assert.False(car._control);
		Assert.Equal(car.EXIT_POS.position.x, Player.position.x, 1);
		Assert.Equal(car.EXIT_POS.position.z, Player.position.z, 1);
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
		Assert.True(Player.GetComponent<FPSRigidBodyWalker>().enabled);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ABatteryGasolineAndTheStarterFromTheInventoryRunTheCarItsLightsAndHorn()
	{
		Spawn();
		CarSystem car = EnterCar();
		Key(KeyCode.L);
		Assert.False(car.fars_light.enabled);
		UseItem(76);
		Assert.True(car.detail_accuma);
		UseItem(78);
		Assert.False(car.engine_start);
		UseItem(77);
		Assert.Equal(100, car.FUEL);
		UseItem(78);
		Assert.True(car.engine_start);
		Key(KeyCode.L);
		Assert.True(car.fars_light.enabled);
		Engine.Frames(60);
		Key(KeyCode.Mouse0);
		Assert.True(car._signal.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("car_horn", car._signal.GetComponent<AudioSource>().clip.name);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AShotWheelSlowsTheSteeringUntilRepairedAndHardBrakingLeavesSkidMarks()
	{
		Spawn();
		CarSystem car = EnterCar();
		GameObject wheel = car.transform.Find("Wheels/Wheel0").gameObject;
		wheel.SendMessage("DeadWheel");
		Assert.True(car.WDead[0]);
		Assert.True(wheel.GetComponent<FCarWheel>().damaged);
		Assert.Equal(0.25f, wheel.GetComponent<WheelCollider>().radius);
		wheel.SendMessage("RepairWheel");
		Assert.False(car.WDead[0]);
		Assert.False(wheel.GetComponent<FCarWheel>().damaged);
		car.FUEL = 50;
		car.SendMessage("SetEngine");
		Input.SetAxis("Vertical", 1);
		Engine.Frames(100);
		Input.SetAxis("Vertical", 0);
		Assert.Equal(-1, Skid(wheel));
		Input.Set(KeyCode.Space, true);
		Engine.Frames(5);
		Assert.NotEqual(-1, Skid(wheel));
		// the skid puffs smoke (its emit time), the next puff no sooner than 0.2 s later
		float puff = Smoke(wheel);
		Assert.NotEqual(0, puff);
		Engine.Frames(4);
		Assert.Equal(puff, Smoke(wheel));
		Input.Set(KeyCode.Space, false);
		Assert.True(car.smoke_small.isPlaying);
		Assert.Empty(Engine.errors);
	}

	static int Skid(GameObject wheel)
	{
		return (int)typeof(FCarWheel).GetField("lastSkidmark", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(wheel.GetComponent<FCarWheel>());
	}

	static float Smoke(GameObject wheel)
	{
		return (float)typeof(FCarWheel).GetField("_emitTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(wheel.GetComponent<FCarWheel>());
	}

	[Fact]
	public void AtAThousandHitPointsTheCarBlowsUpEightSecondsLaterAndThrowsTheDriverOut()
	{
		Spawn();
		CarSystem car = EnterCar();
		car.SendMessage("ApplyDamage", 1499);
		Engine.Frames(450);
		Assert.True(car.enabled);
		car.SendMessage("ApplyDamage", 1);
		Engine.Frames(380);
		Assert.True(car._control);
		Engine.Frames(50);
		Assert.False(car.enabled);
		Assert.False(car._control);
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
		Assert.Single(Object.FindObjectsOfType<Explosion>());
		Assert.True(FPSPlayer.hitPointsReal < 100);
	}

	[Fact]
	public void TheDriverRunsOverAHeroOfTheOtherSideAtFifteenKilometresAnHourNotSlower()
	{
		// team deathmatch: Bob, on the other side, stands at the origin (his position is never synced); the car 5 m behind him
		Spawn(() => { BaseLogic.GAME_MODE = 1; BaseLogic.SetSide(1); });
		PhotonView bob = Program.Other("Bob", 0, 0).GetComponent<PhotonView>();
		bob.RpcFrom(bob.owner, "SetSide", new Vector3(2, BaseLogic.LOCATION_ID, 0));
		HeroBase hero = bob.GetComponent<HeroBase>();
		Find<CarSystem>("_VEHICLE_UAZ_01").transform.position = new Vector3(0, 1.2f, -5);
		CarSystem car = EnterCar();
		car.FUEL = 50;
		car.SendMessage("SetEngine");
		Input.SetAxis("Vertical", 1);
		Assert.True(Game.Until(() => car.transform.position.z > 5, 200));
		Assert.False(hero._syncDead);
		Input.SetAxis("Vertical", 0);
		Input.Set(KeyCode.Space, true);
		Engine.Frames(150);
		Input.Set(KeyCode.Space, false);

		// from 9 m he is met at over 15 km/h
		car.transform.position = new Vector3(0, 1.2f, -9);
		Input.SetAxis("Vertical", 1);
		Assert.True(Game.Until(() => car.transform.position.z > 2, 200));
		Input.SetAxis("Vertical", 0);
		Assert.True(hero._syncDead);
		Assert.False(bob.GetComponent<Heroserialize>().enabled);
		Assert.Contains(bob.viewID + " Death(1)", PhotonNetwork.sentToOthers);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ThePlayersOwnCarComesBackWithItsFuelAndHimAtTheWheel()
	{
		Spawn(() => { BaseLogic._playerVehicleId = 6; BaseLogic._playerVehicleFuel = 40; });
		CarSystem car = Object.FindObjectsOfType<CarSystem>().Single(c => c.name.StartsWith("_Vehicle_owner_"));
		Assert.EndsWith("_id_6", car.name);
		Assert.Equal(40, car.FUEL);
		Assert.True(car.detail_accuma);
		Assert.True(car.engine_start);
		Assert.True(car._control);
		Assert.Equal(car.transform, Network.PLAYER.transform.parent);
		Assert.Equal(6, BaseLogic._playerVehicleId);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheTankDrivesOnItsTracksAndItsGunnerTurnsTheTurretAndFiresShellsAndRockets()
	{
		Spawn();
		TrackSystem tank = Find<TrackSystem>("_VEHICLE_T40_01");
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		Assert.True(tank._control);
		Vector3 start = tank.transform.position;
		Input.SetAxis("Vertical", 1);
		Engine.Frames(100);
		Input.SetAxis("Vertical", 0);
		Assert.InRange(tank.transform.position.z - start.z, 3, 30);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(50);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(tank.transform.eulerAngles.y, 5, 180);
		Engine.Frames(100);
		Key(KeyCode.E);
		Engine.Frames(300);
		Assert.False(tank._control);

		// another player takes the driver's seat: the next one in is the gunner
		GameObject driver = Program.Other("Driver", tank.transform.position.x, tank.transform.position.z);
		driver.GetComponent<PhotonView>().RpcFrom(driver.GetComponent<PhotonView>().owner, "InCar", tank.name + "\n0\n4");
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		Assert.True(tank._GunControl);
		Quaternion turret = tank._TURRET.transform.localRotation;
		Input.Set(KeyCode.D, true);
		Engine.Frames(50);
		Input.Set(KeyCode.D, false);
		Assert.Equal(5, Quaternion.Angle(turret, tank._TURRET.transform.localRotation), 0);
		Input.Set(KeyCode.Mouse0, true);
		Engine.Frame();
		Input.Set(KeyCode.Mouse0, false);
		Assert.Single(Object.FindObjectsOfType<Ballistic>(), b => b.name.StartsWith("_TANK_SHELL"));
		Input.Set(KeyCode.Mouse1, true);
		Engine.Frame();
		Input.Set(KeyCode.Mouse1, false);
		Assert.Single(Object.FindObjectsOfType<Ballistic>(), b => b.name.StartsWith("_ROCKET"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ADestroyedTankComesBackAtItsPlaceFromTheVehicleList()
	{
		Spawn();
		TrackSystem tank = Find<TrackSystem>("_VEHICLE_T40_01");
		Vector3 place = tank.transform.position;
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		tank.SendMessage("ApplyDamage", 4000);
		Engine.Frames(450);
		Assert.Equal("DESTROY_VEH", tank.name);
		Assert.False(tank._control);
		TrackSystem again = Find<TrackSystem>("_VEHICLE_T40_01");
		Assert.NotSame(tank, again);
		Assert.Equal(5000, again.hitPoints);
		Assert.Equal(place.x, again.transform.position.x, 1);
		Assert.Equal(place.z, again.transform.position.z, 1);
		Engine.Frames(3000);
		Assert.True(tank == null);
	}

	[Fact]
	public void WhoGetsIntoABurningTankTwoSecondsBeforeItBlowsUpIsThrownOut()
	{
		Spawn();
		TrackSystem tank = Find<TrackSystem>("_VEHICLE_T40_01");
		tank.SendMessage("ApplyDamage", 4000);
		Engine.Frames(300);
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		Assert.True(tank._control);
		Assert.True(Game.Until(() => tank.name == "DESTROY_VEH", 100));
		Assert.False(tank._control);
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
	}

	[Fact]
	public void TheHelicopterLiftsOnItsFuelPitchesYawsFiresRocketsAndCrashes()
	{
		Spawn();
		HeliSystem heli = Find<HeliSystem>("_VEHICLE_MI8_01");
		Use(heli.transform.Find("Door").position);
		Engine.Frames(60);
		Assert.True(heli._control);
		UseItem(76);
		UseItem(77);
		UseItem(78);
		Assert.True(heli.engine_start);
		Input.Set(KeyCode.LeftShift, true);
		Engine.Frames(800);
		Input.Set(KeyCode.LeftShift, false);
		Assert.InRange(heli.transform.position.y, 3, 30);
		Vector3 at = heli.transform.position;
		Input.SetAxis("Vertical", 0.5f);
		Engine.Frames(100);
		Input.SetAxis("Vertical", 0);
		Assert.InRange(heli.transform.position.z - at.z, 2, 30);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(25);
		Input.SetAxis("Horizontal", 0);
		Assert.InRange(heli.transform.eulerAngles.y, 5, 180);
		Key(KeyCode.Mouse0);
		Assert.Single(Object.FindObjectsOfType<Explosion>().Concat<Component>(Object.FindObjectsOfType<Ballistic>()));

		// the engine stops at 0 fuel: the helicopter falls and breaks
		heli.transform.position += Vector3.up * 30;
		heli.FUEL = 0;
		Assert.True(Game.Until(() => !heli.enabled, 400));
		Assert.False(heli._control);
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
	}

	[Fact]
	public void AHelicopterHittingTheGroundAtThirteenMetresASecondBurnsEightSecondsBeforeItBreaks()
	{
		Spawn();
		HeliSystem heli = Find<HeliSystem>("_VEHICLE_MI8_01");
		Use(heli.transform.Find("Door").position);
		Engine.Frames(60);
		heli.transform.position += Vector3.up;
		heli.GetComponent<Rigidbody>().velocity = Vector3.down * 13;
		Assert.True(Game.Until(() => heli._damaged == 1, 20));
		Engine.Frames(300);
		Assert.True(heli.enabled);
		Assert.True(Game.Until(() => !heli.enabled, 150));
		Assert.False(heli._control);
	}

	[Fact]
	public void AHelicopterKnockedOnAnotherClientBurnsEightSecondsHereToo()
	{
		Spawn();
		Engine.Frames(200);
		HeliSystem heli = Find<HeliSystem>("_VEHICLE_MI8_01");
		PhotonView bob = Program.Other("Bob", 0, 0).GetComponent<PhotonView>();
		bob.RpcFrom(bob.owner, "DamagedVehicle", heli.name);
		Engine.Frames(300);
		Assert.True(heli.enabled);
		Assert.True(Game.Until(() => !heli.enabled, 150));
	}

	[Fact]
	public void AParkedHelicoptersRotorsIdle()
	{
		Spawn();
		HeliPropeller parked = Find<HeliPropeller>("_VEHICLE_MI8_02");
		Quaternion rotor = parked.mainRotor.localRotation;
		Engine.Frames(3);
		Assert.NotEqual(rotor, parked.mainRotor.localRotation);
	}

	[Fact]
	public void TheMortarIsManLoadedAimedFiredTakenDownAndSetUpAgain()
	{
		Spawn();
		MortarSystem mortar = Find<MortarSystem>("_STATIC_GUN_MORTAR_01");
		Use(mortar.transform.Find("Body").position);
		Engine.Frames(20);
		Assert.True(mortar._control);
		Assert.Equal(mortar.transform, Network.PLAYER.transform.parent);
		UseItem(102);
		UseItem(102);
		Assert.Equal(2, mortar.ammo);
		Assert.Equal("Mortar: 2", Game.Text("CHAT_LABEL"));
		Quaternion barrel = mortar._stvol.localRotation, turn = mortar.baseMortat.rotation;
		Input.Set(KeyCode.W, true);
		Input.Set(KeyCode.A, true);
		Engine.Frames(50);
		Input.Set(KeyCode.W, false);
		Input.Set(KeyCode.A, false);
		Assert.Equal(20, Quaternion.Angle(barrel, mortar._stvol.localRotation), 0);
		Assert.Equal(20, Quaternion.Angle(turn, mortar.baseMortat.rotation), 0);
		Key(KeyCode.Mouse0);
		Assert.Equal(1, mortar.ammo);
		Ballistic shell = Object.FindObjectsOfType<Ballistic>().Single();
		Assert.True(Game.Until(() => shell == null, 600));
		Assert.Single(Object.FindObjectsOfType<Explosion>());

		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Mortar");
		Engine.Frames(5);
		Assert.True(mortar == null);
		Assert.Equal(15, BaseLogic._backpack);
		Assert.True(Player.GetComponent<FPSRigidBodyWalker>().enabled);
		Engine.Frames(300);
		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Mortar");
		Assert.Single(Object.FindObjectsOfType<MortarSystem>());
		Assert.Equal(0, BaseLogic._backpack);
		Assert.Empty(Engine.errors);
	}

	// ---- the rules

	[Fact]
	public void SeatsGoToTheFirstFreeOneAndAFullVehicleTakesNobody()
	{
		Spawn();
		GameObject other = Program.Other("Driver", 0, 0);
		PhotonView view = other.GetComponent<PhotonView>();
		CarSystem car = Find<CarSystem>("_VEHICLE_UAZ_01");
		view.RpcFrom(view.owner, "InCar", car.name + "\n0\n6");
		Assert.True(car.allow_slot[0]);
		Use(car.transform.Find("DriverDoor").position);
		Engine.Frames(60);
		Assert.False(car._control);
		Assert.True(car._passenger);
		Assert.Equal(1, car._choiceSlot);
		Engine.Frames(200);
		Key(KeyCode.E);
		Engine.Frames(50);
		Assert.False(car._passenger);
		Assert.False(car.allow_slot[1]);

		// the tank has three seats: driver, gunner, passenger; a fourth finds none
		TrackSystem tank = Find<TrackSystem>("_VEHICLE_T40_01");
		tank.allow_slot[0] = tank.allow_slot[1] = tank.allow_slot[2] = true;
		Engine.Frames(300);
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		Assert.False(tank._control || tank._passenger);
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
	}

	[Fact]
	public void FuelBurnsAUnitEachTenSecondsOfThrottleAndTheEngineStopsAtNoneAndTheProfileKeepsTheCar()
	{
		Spawn();
		CarSystem car = EnterCar();
		car.FUEL = 2;
		car.detail_accuma = true;
		car.SendMessage("SetEngine");
		Input.SetAxis("Vertical", 0.2f);
		Assert.True(Game.Until(() => car.FUEL == 1));
		Engine.Frames(490);
		Assert.Equal(1, car.FUEL);
		Assert.True(car.engine_start);
		Engine.Frames(20);
		Assert.Equal(0, car.FUEL);
		Assert.False(car.engine_start);
		Input.SetAxis("Vertical", 0);
		Engine.Frames(100);

		// the car he drives is saved with his profile; none is -1
		Assert.Equal(6, BaseLogic._playerVehicleId);
		string status = BaseLogic.hero_status;
		BaseLogic._playerVehicleId = -1;
		BaseLogic.SetDataBase(BaseLogic.item_slot, BaseLogic.item_count, status);
		Assert.Equal(6, BaseLogic._playerVehicleId);
		Assert.Equal(0, BaseLogic._playerVehicleFuel);
		BaseLogic.SetDataBase("", "", "");
		Assert.Equal(-1, BaseLogic._playerVehicleId);
	}
}
