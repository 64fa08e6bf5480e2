// The tests' host: the web back end stand-in started once (from an empty data file), and for each test a fresh player running the example's
// levels, as `dotnet run --project example` does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static Process server;
	static Dictionary<FieldInfo, object> initial;
	static readonly ulong steamId = ManagedSteam.Steam.settingSteamId;
	public static int Port;

	public static void Start(int level = 0, Action settings = null)
	{
		if (server == null)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			System.IO.File.Delete(BackEnd.DataFile(Port));
			server = BackEnd.Start(Port, Scenes.KEY);
		}
		Engine.Reset();
		PhotonNetwork.Reset();
		// the game's statics start over, as in a new player
		if (initial == null)
			initial = typeof(BaseLogic).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> f in initial)
			f.Key.SetValue(null, f.Value is Array ? ((Array)f.Value).Clone() : f.Value);
		Scenes.Register(Port);
		ManagedSteam.Steam.settingSteamId = steamId;
		System.IO.File.Delete(PlayerPrefs.path);
		if (settings != null)
			settings();
		Application.LoadLevel(level);
		Engine.Frame();
	}

	/// <summary>The back end ended and started again on the same port and data file.</summary>
	public static void RestartBackEnd()
	{
		server.Kill();
		server.WaitForExit();
		server = BackEnd.Start(Port, Scenes.KEY);
	}

	/// <summary>From the menu into a new room (a player of his own, whose profile the back end keeps, where a Steam id is given).</summary>
	public static void Join(ulong steamId = 0)
	{
		Start(0, () => { if (steamId != 0) ManagedSteam.Steam.settingSteamId = steamId; });
		Assert.True(Until(() => BaseLogic.LOADING_COMPLETE));
		Frames(20);
		Click("Servers");
		Click("CreateRoom");
		Assert.True(Until(() => Network.PLAYER != null));
	}

	/// <summary>The survival map entered directly, the hero respawned, the inventory it opens closed again after the
	/// buttons' 0.3 s, the walker awake (2 s).</summary>
	public static void Spawn(Action settings = null)
	{
		Start(1, settings);
		Assert.True(Until(() => Network.PLAYER != null));
		Click("Respawn");
		Engine.Frames(20);
		Click("Close");
		Engine.Frames(100);
	}

	/// <summary>Runs frames until the condition holds (requests to the back end answer in real time).</summary>
	public static bool Until(Func<bool> condition, int maxFrames = 500)
	{
		for (int i = 0; i < maxFrames; i++)
		{
			if (condition())
				return true;
			Engine.Frame();
			System.Threading.Thread.Sleep(2);
		}
		return condition();
	}

	public static void Frames(int n) { Until(() => false, n); }

	/// <summary>A key pressed for two frames, then the frames it takes.</summary>
	public static void Press(KeyCode key, int frames = 60)
	{
		Input.Set(key, true);
		Engine.Frames(2);
		Input.Set(key, false);
		Engine.Frames(frames);
	}

	public static void Click(string name)
	{
		Assert.True(UIButton.Click(name), "no active button " + name);
		Engine.Frame();
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }
}
