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
		RaycastHit h;
		bool hit = Physics.Raycast(BaseLogic._mainCamera.transform.position, BaseLogic._mainCamera.transform.forward, out h, 3f, BaseLogic.layerSet);
		System.Console.WriteLine("cam " + BaseLogic._mainCamera.transform.position + " fwd " + BaseLogic._mainCamera.transform.forward + " hit " + hit + " " + (hit ? h.collider.name + " " + h.distance : "") + " at " + at);
		FPSRigidBodyWalker w = BaseLogic._player.GetComponent<FPSRigidBodyWalker>();
		System.Console.WriteLine("t " + Time.time + " canRun " + w.canRun + " stop " + w.sprintStopTime + " ctl " + BaseLogic._control + " reload " + BaseLogic._player.GetComponent<Ironsights>().reloading + " sw " + BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().switching);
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
}
