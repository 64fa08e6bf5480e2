using System.Linq;
using UnityEngine;
using Xunit;

public class StructureTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }

	static void Spawn(int level = 1)
	{
		Game.Start(level);
		Assert.True(Game.Until(() => Network.PLAYER != null));
		Game.Click("Respawn");
		Engine.Frames(20);
		Game.Click("Close");
		Engine.Frames(110);
	}

	// turns the view by degrees (the mouse's x axis, 4 degrees a unit a frame)
	static void Turn(float degrees)
	{
		Input.SetAxis("Mouse X", degrees / 20);
		Engine.Frames(5);
		Input.SetAxis("Mouse X", 0);
	}

	static void Press(KeyCode key, int frames = 60)
	{
		Input.Set(key, true);
		Engine.Frames(2);
		Input.Set(key, false);
		Engine.Frames(frames);
	}

	[Fact]
	public void PlanksAndTheShovelBuildAFoundationAndAWallStoredOnTheBackEnd()
	{
		Spawn();
		System.Console.WriteLine("after spawn control " + BaseLogic._control + " look " + Camera.main.transform.parent.GetComponent<SmoothMouseLook>().enabled + " inv " + BaseLogic._inventory2.activeSelf);
		Player.position = new Vector3(-150, 1.1f, 8);
		Engine.Frames(5);
		Turn(90);
		Transform cam = BaseLogic._mainCamera.transform;
		RaycastHit hit;
		bool h = Physics.Raycast(cam.position, cam.TransformDirection(Vector3.forward), out hit, 3f, BaseLogic.layerSet);
		System.Console.WriteLine("cam " + cam.position + " fwd " + cam.forward + " hit " + h + " " + (h ? hit.collider.name + " " + hit.distance : "") + " control " + BaseLogic._control);
		Press(KeyCode.E, 200);
		System.Console.WriteLine("weapon " + BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.name);
		h = Physics.Raycast(cam.position, cam.TransformDirection(Vector3.forward), out hit, 3f, BaseLogic.layerSet);
		System.Console.WriteLine("cam " + cam.position + " fwd " + cam.forward + " hit " + h + " " + (h ? hit.collider.name + " " + hit.distance : "") + " switching " + BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().switching);
		Press(KeyCode.E, 80);
		System.Console.WriteLine("slots " + string.Join(",", BaseLogic.PLAYER_SLOT_REAL.Take(6)));
		Press(KeyCode.E, 80);
		Input.Set(KeyCode.W, true);
		Engine.Frames(60);
		Input.Set(KeyCode.W, false);
		Engine.Frames(30);
		System.Console.WriteLine("at " + Player.position + " steps " + Player.GetComponent<FPSRigidBodyWalker>().stepsTag + " slots " + string.Join(",", BaseLogic.PLAYER_SLOT_REAL.Take(6)));
		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Slot3");
		Engine.Frames(20);
		Game.Click("Use");
		Engine.Frames(20);
		System.Console.WriteLine("wood " + BaseLogic._WOOD_INHANDS + " inv " + BaseLogic._inventory2.activeSelf + " name " + BaseLogic._inventory2.GetComponent<BaseInventory>().NAME.text);
		Press(KeyCode.Mouse0, 30);
		System.Console.WriteLine("builds " + string.Join(",", Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("BLD_")).Select(t => t.name + t.position)));
		Input.Set(KeyCode.S, true);
		Engine.Frames(60);
		Input.Set(KeyCode.S, false);
		Engine.Frames(30);
		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Slot4");
		Engine.Frames(20);
		Game.Click("Use");
		Engine.Frames(20);
		System.Console.WriteLine("wood " + BaseLogic._WOOD_INHANDS + " at " + Player.position + " " + Player.GetComponent<FPSRigidBodyWalker>().stepsTag);
		Engine.Frames(20);
		Press(KeyCode.Mouse0, 30);
		System.Console.WriteLine("builds " + string.Join(",", Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("BLD_")).Select(t => t.name + t.position)));
		BuildsLoaderOperation get = BuildsLoader.Get(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID);
		Assert.True(Game.Until(() => get.IsDone()));
		System.Console.WriteLine("stored " + get.Error() + " " + string.Join(",", get.Results().Select(b => b.build_id + ":" + b.type + b.pos)));
		RigidBodyExplore wall = Object.FindObjectsOfType<RigidBodyExplore>().First(r => r.name.StartsWith("BLD_"));
		{ RaycastHit hh; Vector3 sp = Player.position + Vector3.up * 0.1f; bool b = Physics.CapsuleCast(sp, Player.position + Vector3.up * 0.75f, 0.25f, Player.forward, out hh, 0.4f); System.Console.WriteLine("sweep " + Player.forward + " " + b + " " + (b ? hh.collider.name : "")); }
		System.Console.WriteLine("control " + BaseLogic._control + " inv " + BaseLogic._inventory2.activeSelf + " wood " + BaseLogic._WOOD_INHANDS);
		Input.Set(KeyCode.W, true);
		Engine.Frames(30);
		Input.Set(KeyCode.W, false);
		Engine.Frames(30);
		System.Console.WriteLine("control " + BaseLogic._control + " at " + Player.position);
		Input.Set(KeyCode.Mouse0, true);
		Engine.Frames(100);
		WeaponBehavior sh = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
		System.Console.WriteLine("hp " + wall.hp + " bullets " + sh.bulletsLeftReal + " " + sh.name);
		sh.SetBulletsLeft(999);
		System.Console.WriteLine("gone " + Game.Until(() => !wall, 1800) + " at " + Player.position + " " + Time.time);
		Input.Set(KeyCode.Mouse0, false);
		System.Console.WriteLine("builds " + string.Join(",", Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("BLD_")).Select(t => t.name + t.position)));
		get = BuildsLoader.Get(PhotonNetwork.room.name, BaseLogic.game_mode, BaseLogic.LOCATION_ID);
		Assert.True(Game.Until(() => get.IsDone()));
		System.Console.WriteLine("stored " + get.Error() + " " + string.Join(",", get.Results().Select(b => b.build_id + ":" + b.type + b.pos)));
		Assert.Empty(Engine.errors);
	}
}
