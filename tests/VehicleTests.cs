using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }

	static void Spawn()
	{
		Game.Start(1);
		Assert.True(Game.Until(() => Network.PLAYER != null));
		Game.Click("Respawn");
		Engine.Frames(20);
		Game.Click("Close");
		Engine.Frames(250);
	}

	// the player stands 1.5 m before the point, looking along +z at it, and presses the use key
	static void Use(Vector3 at)
	{
		Player.position = at - new Vector3(0, 0.9f, 1.5f);
		Engine.Frames(2);
		Input.Set(KeyCode.E, true);
		Engine.Frame();
		Input.Set(KeyCode.E, false);
	}

	[Fact]
	public void ECarDrivesWithTheAxesAndGetsOutAtTheExit()
	{
		Spawn();
		CarSystem car = GameObject.Find("_VEHICLE_UAZ_01").GetComponent<CarSystem>();
		Use(car.transform.Find("DriverDoor").position);
		System.Console.WriteLine("control " + car._control + " slot0 " + car.allow_slot[0] + " walker " + BaseLogic._player.GetComponent<FPSRigidBodyWalker>().inputY+ " errors " + string.Join("\n", Engine.errors));
		Engine.Frames(60);
		System.Console.WriteLine("control " + car._control + " slot0 " + car.allow_slot[0] + " errors " + string.Join("\n", Engine.errors));
		Assert.True(car._control);
		Assert.Equal(car.transform, Network.PLAYER.transform.parent);
		Assert.Equal(car.transform, Player.parent);
		Assert.True(Camera.main.GetComponent<MouseOrb>().enabled);
		car.FUEL = 50;
		car.detail_accuma = true;
		car.SendMessage("SetEngine");
		Vector3 start = car.transform.position;
		Input.SetAxis("Vertical", 1);
		Engine.Frames(150);
		System.Console.WriteLine("car at " + car.transform.position + " speed " + car.speedcar);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(100);
		System.Console.WriteLine("car at " + car.transform.position + " rot " + car.transform.eulerAngles + " speed " + car.speedcar);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Input.Set(KeyCode.Space, true);
		Engine.Frames(150);
		Input.Set(KeyCode.Space, false);
		System.Console.WriteLine("car at " + car.transform.position + " rot " + car.transform.eulerAngles + " speed " + car.speedcar);
		Input.Set(KeyCode.E, true);
		Engine.Frame();
		Input.Set(KeyCode.E, false);
		Engine.Frames(50);
		Assert.False(car._control);
		System.Console.WriteLine("player at " + Player.position + " exit " + car.EXIT_POS.position);
		System.Console.WriteLine(string.Join("\n", Engine.errors));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ProbeTank()
	{
		Spawn();
		TrackSystem tank = GameObject.Find("_VEHICLE_T40_01").GetComponent<TrackSystem>();
		Use(tank.transform.Find("Hatch").position);
		Engine.Frames(60);
		System.Console.WriteLine("tank control " + tank._control + " at " + tank.transform.position + " parent " + Player.parent.name);
		Vector3 start = tank.transform.position;
		Input.SetAxis("Vertical", 1);
		Engine.Frames(150);
		System.Console.WriteLine("tank at " + tank.transform.position + " speed " + tank.speedcar);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(100);
		System.Console.WriteLine("tank at " + tank.transform.position + " rot " + tank.transform.eulerAngles + " speed " + tank.speedcar);
		Input.SetAxis("Horizontal", 0);
		Engine.Frames(100);
		System.Console.WriteLine("tank at " + tank.transform.position + " rot " + tank.transform.eulerAngles + " speed " + tank.speedcar);
		System.Console.WriteLine(string.Join("\n", Engine.errors));
	}

	[Fact]
	public void ProbeHeli()
	{
		Spawn();
		HeliSystem heli = GameObject.Find("_VEHICLE_MI8_01").GetComponent<HeliSystem>();
		Use(heli.transform.Find("Door").position);
		Engine.Frames(60);
		System.Console.WriteLine("heli control " + heli._control + " at " + heli.transform.position);
		heli.FUEL = 50; heli.detail_accuma = true; heli.thrustInput = 0.3f;
		heli.SendMessage("SetEngine");
		Input.Set(KeyCode.LeftShift, true);
		Engine.Frames(600);
		System.Console.WriteLine("heli at " + heli.transform.position + " thrust " + heli.thrustInput);
		Input.Set(KeyCode.LeftShift, false);
		Input.SetAxis("Vertical", 0.5f);
		Engine.Frames(100);
		System.Console.WriteLine("heli at " + heli.transform.position + " rot " + heli.transform.eulerAngles);
		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 1);
		Engine.Frames(100);
		System.Console.WriteLine("heli at " + heli.transform.position + " rot " + heli.transform.eulerAngles);
		Input.SetAxis("Horizontal", 0);
		Input.Set(KeyCode.Mouse0, true);
		Engine.Frame();
		Input.Set(KeyCode.Mouse0, false);
		Engine.Frame();
		System.Console.WriteLine("rockets " + GameObject.FindObjectsOfType<Ballistic>().Length + " expl " + GameObject.FindObjectsOfType<Explosion>().Length);
		Engine.Frames(10);
		System.Console.WriteLine("rockets " + GameObject.FindObjectsOfType<Ballistic>().Length + " expl " + GameObject.FindObjectsOfType<Explosion>().Length + " hp " + heli.hitPoints);
		System.Console.WriteLine(string.Join("\n", Engine.errors));
	}

	[Fact]
	public void ProbeMortar()
	{
		Spawn();
		MortarSystem mortar = GameObject.Find("_STATIC_GUN_MORTAR_01").GetComponent<MortarSystem>();
		Use(mortar.transform.Find("Body").position);
		Engine.Frames(20);
		System.Console.WriteLine("mortar control " + mortar._control + " hero parent " + Network.PLAYER.transform.parent.name + " label " + Game.Text("CHAT_LABEL"));
		BaseLogic._player.SendMessage("ShowInventory");
		BaseLogic.AddItem(102, 100);
		BaseLogic.AddItem(102, 100);
		int slot = System.Array.IndexOf(BaseLogic.PLAYER_SLOT_REAL, 102);
		System.Console.WriteLine("slot " + slot + " count " + BaseLogic.PLAYER_SLOT_COUNT_REAL[slot]);
		Game.Click("Slot" + slot);
		Game.Click("Use");
		Engine.Frames(20);
		Game.Click("Slot" + (slot + 1));
		Game.Click("Use");
		System.Console.WriteLine("ammo " + mortar.ammo + " label " + Game.Text("CHAT_LABEL") + " count " + BaseLogic.PLAYER_SLOT_COUNT_REAL[slot] + " mortarbtn " + GameObject.Find("Mortar"));
		Game.Click("Close");
		Engine.Frames(20);
		Quaternion r = mortar._stvol.rotation;
		Input.Set(KeyCode.W, true);
		Input.Set(KeyCode.D, true);
		Engine.Frames(50);
		Input.Set(KeyCode.W, false);
		Input.Set(KeyCode.D, false);
		System.Console.WriteLine("barrel " + mortar._stvol.eulerAngles + " base " + mortar.baseMortat.eulerAngles);
		Input.Set(KeyCode.Mouse0, true);
		Engine.Frame();
		Input.Set(KeyCode.Mouse0, false);
		Engine.Frame();
		System.Console.WriteLine("ammo " + mortar.ammo + " shells " + GameObject.FindObjectsOfType<Ballistic>().Length);
		Engine.Frames(300);
		System.Console.WriteLine("shells " + GameObject.FindObjectsOfType<Ballistic>().Length + " expl " + GameObject.FindObjectsOfType<Explosion>().Length);
		BaseLogic._player.SendMessage("ShowInventory");
		System.Console.WriteLine("mortarbtn " + GameObject.Find("Mortar"));
		Engine.Frames(300);
		Game.Click("Mortar");
		Engine.Frames(5);
		System.Console.WriteLine("mortar gone " + (mortar == null) + " backpack " + BaseLogic._backpack + " player parent " + Player.parent.name + " hero parent " + Network.PLAYER.transform.parent.name + " walker " + Player.GetComponent<FPSRigidBodyWalker>().enabled);
		BaseLogic._player.SendMessage("ShowInventory");
		Engine.Frames(300);
		Game.Click("Mortar");
		System.Console.WriteLine("mortars " + string.Join(",", GameObject.FindObjectsOfType<MortarSystem>().Select(m => m.name + m.transform.position)) + " backpack " + BaseLogic._backpack);
		System.Console.WriteLine(string.Join("\n", Engine.errors));
	}
}
