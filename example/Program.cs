// The host's part (what the Unity player does): starts the web back end stand-in, registers the levels' objects,
// loads level 0 and runs frames, reading one command a line from standard input or from the file named as argument.
//   frames N | key K | release K | mouse N | unmouse N | axis NAME VALUE | click NAME | other NAME X Z | rpc NAME METHOD ID | look | quit
// Options: --port N (the back end's port on 127.0.0.1, default 18765); --mode N (the game mode the menu starts with, as
// BaseLogic.GAME_MODE: 2 is the tutorial, which the menu does not offer); --clans runs the clans example instead.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = 18765;
		string script = null;
		bool clans = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--port")
				port = int.Parse(args[++i]);
			else if (args[i] == "--clans")
				clans = true;
			else if (args[i] == "--mode")
				BaseLogic.GAME_MODE = int.Parse(args[++i]);
			else
				script = args[i];
		}
		BackEnd.Start(port, Scenes.KEY);
		Scenes.Register(port);
		if (clans)
		{
			ClanExample.Run();
			return 0;
		}
		Application.LoadLevel(0);
		Engine.Frames(2);
		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
			Run(line.Trim());
		return 0;
	}

	public static void Run(string line)
	{
		if (line == "" || line.StartsWith("#"))
			return;
		Console.WriteLine("> " + line);
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
		case "frames": Frames(int.Parse(rest)); break;
		case "key": Input.Set(Key(rest), true); break;
		case "release": Input.Set(Key(rest), false); break;
		case "mouse": Input.Set(KeyCode.Mouse0 + int.Parse(rest), true); break;
		case "unmouse": Input.Set(KeyCode.Mouse0 + int.Parse(rest), false); break;
		case "axis":
			string[] a = rest.Split(' ');
			Input.SetAxis(string.Join(" ", a.Take(a.Length - 1)), float.Parse(a[a.Length - 1], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "click":
			if (!UIButton.Click(rest))
				Console.WriteLine("no active button " + rest);
			Engine.Frame();
			break;
		case "other":
			string[] o = rest.Split(' ');
			Other(o[0], float.Parse(o[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(o[2], System.Globalization.CultureInfo.InvariantCulture));
			break;
		case "rpc":
			string[] r = rest.Split(' ');
			int id;
			Rpc(r[0], r[1], int.TryParse(r[2], out id) ? (object)id : r[2].Replace('|', '\n'));
			break;
		case "look": Look(); break;
		case "quit": Engine.quit = true; break;
		default: Console.WriteLine("unknown command " + words[0]); break;
		}
	}

	// frames run at the player's pace: a request to the back end is answered within the frames that wait for it
	static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++)
		{
			Engine.Frame();
			System.Threading.Thread.Sleep(2);
		}
	}

	/// <summary>Another client joins the room and his hero (Network's prefab) appears at (x, z) on his side, as his
	/// Network would send it; his later RPCs arrive through the hero's PhotonView.RpcFrom.</summary>
	public static GameObject Other(string name, float x, float z)
	{
		PhotonPlayer other = PhotonNetwork.AddRemotePlayer(name);
		GameObject hero = PhotonNetwork.InstantiateFor(other, "HeroMaleBT", new Vector3(x, 0, z), Quaternion.identity);
		hero.GetComponent<PhotonView>().RpcFrom(other, "SetSide", new Vector3(BaseLogic.SideReal, BaseLogic.LOCATION_ID, 0));
		return hero;
	}

	/// <summary>The other client NAME sends METHOD(ID) on his hero (an admin's Kill, Ban, Cheater; a text argument, '|'
	/// for its new lines, e.g. InCar CAR|SEAT|VEHICLE_ID): it arrives here.</summary>
	public static void Rpc(string name, string method, object id)
	{
		PhotonView hero = UnityEngine.Object.FindObjectsOfType<HeroBase>().Select(h => h.GetComponent<PhotonView>()).FirstOrDefault(v => v.owner.name == name);
		if (hero)
			hero.RpcFrom(hero.owner, method, id);
		else
			Console.WriteLine("no other player " + name);
	}

	static KeyCode Key(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
	}

	static void Look()
	{
		Console.WriteLine("level " + Application.loadedLevel + " (" + Application.loadedLevelName + "), time " + Time.time.ToString("F2"));
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
			if (label.enabled && !string.IsNullOrEmpty(label.text))
				Console.WriteLine("[" + label.name + "] " + label.text.Replace("\n", " / "));
		foreach (UISprite sprite in UnityEngine.Object.FindObjectsOfType<UISprite>())
			if (sprite.alpha > 0 && !string.IsNullOrEmpty(sprite.spriteName))
				Console.WriteLine("[" + sprite.name + "] " + sprite.spriteName);
		if (BaseLogic._player)
		{
			Transform p = BaseLogic._player.transform;
			// what UnderGround switches: the ambient sound is off underground
			Console.WriteLine(string.Format("player at ({0:F2}, {1:F2}, {2:F2}), eyes {3:F2} over it, {4}", p.position.x, p.position.y, p.position.z,
				Camera.main.transform.position.y - p.position.y, GameObject.Find("AMBIENT_SOUND").GetComponent<AudioSource>().enabled ? "above ground" : "underground (ambient sound off)"));
		}
		Scenes.LookUpkeep();
		Scenes.LookStructures();

		if (BaseLogic._playerWeapon && BaseLogic._playerWeapon.activeInHierarchy)
		{
			WeaponBehavior w = BaseLogic._playerWeapon.GetComponent<PlayerWeapons>().weaponInHands.GetComponent<WeaponBehavior>();
			Console.WriteLine("in hands " + w.name + (w.unarmed || w.meleeSwingDelay > 0 ? "" : ", " + w.bulletsLeftReal + " rounds" + (w.semiAuto ? ", single shots" : ", automatic"))
				+ (BaseLogic._player.GetComponent<FPSPlayer>().zoomed ? ", aiming" : "") + "; health " + FPSPlayer.hitPointsReal + "; inventory "
				+ string.Join(" ", Enumerable.Range(0, BaseLogic.PLAYER_ALLSLOTS).Where(i => BaseLogic.PLAYER_SLOT_REAL[i] != 0).Select(i => BaseLogic.PLAYER_SLOT_REAL[i] + "x" + BaseLogic.PLAYER_SLOT_COUNT_REAL[i])));
		}
		foreach (string d in GUI.drawn)
			Console.WriteLine(d);
	}
}
