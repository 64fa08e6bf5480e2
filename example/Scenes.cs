// The levels' scenes, built in code as the Unity editor would hold them: the objects the game finds by name, with
// their components and the inspector's field values. Settings (back end URLs, the lobby's rooms) point at this machine.
using System;
using System.Collections;
using UnityEngine;

public static partial class Scenes
{
	public const string KEY = "key";

	public static void Register(int port)
	{
		string url = "http://127.0.0.1:" + port + "/";
		BaseLogic.secretKey = KEY;
		BaseLogic.updateScoreURL = url + "profile/save?";
		BaseLogic.loadProfileURL = url + "profile/load?";
		ClanConfig.URL = url + "clan";
		BuildsUrl = url + "builds";
		PlayerPrefs.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "survival-playerprefs-" + port + ".json");
		Engine.RegisterLevel(0, "MainMenu", MainMenu);
		// other players' rooms on the stand-in Photon server
		PhotonNetwork.AddLobbyRoom("Server_Alpha", 5, 20, new Hashtable { { "mode", 0 }, { "gametime", 3 } });
		PhotonNetwork.AddLobbyRoom("Server_Bravo", 2, 20, new Hashtable { { "mode", 1 }, { "gametime", 1 } });
		PhotonNetwork.AddLobbyRoom("Server_Full", 19, 20, new Hashtable { { "mode", 0 }, { "gametime", 7 } });
		RegisterGameLevels();
	}

	static partial void RegisterGameLevels();

	// ---- helpers
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static MainMenuButton Button(string name, GameObject parent, int id, GameObject target = null, GameObject target2 = null, string roomName = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		UIButton button = go.AddComponent<UIButton>();
		MainMenuButton mmb = go.AddComponent<MainMenuButton>();
		mmb.ID_BUTTON = id;
		mmb.TARGET = target;
		mmb.TARGET2 = target2;
		mmb.roomName = roomName;
		EventDelegate.Add(button.onClick, mmb.ClickButton);
		return mmb;
	}

	// ---- level 0: the main menu
	static void MainMenu()
	{
		GameObject steam = Obj("Steamworks");
		steam.AddComponent<Steamworks>();
		Obj("Localization").AddComponent<Localization>();

		GameObject gui = Obj("!!!FPS MainMenu GUI");
		MainMenuGUI menu = gui.AddComponent<MainMenuGUI>();
		menu.MUSIC = gui.AddComponent<AudioSource>();
		GameObject network = Obj("!!!Network");
		MainMenuNetwork mmn = network.AddComponent<MainMenuNetwork>();

		GameObject vk = Obj("VkConnect");
		vk.AddComponent<VkConnect>();
		vk.AddComponent<ProfileLoader>();

		GameObject hero = Obj("HeroPreview");
		HeroRotate rotate = hero.AddComponent<HeroRotate>();
		rotate.MALE = Obj("HeroMale", hero);
		rotate.MALE.AddComponent<Animator>();
		rotate.FEMALE = Obj("HeroFemale", hero);
		rotate.FEMALE.SetActive(false);

		// main panel
		GameObject main = menu.MainMenu = Obj("MainMenu", gui);
		TextReplacer title = Label("Title", main, "Выживание").gameObject.AddComponent<TextReplacer>();
		title.ENGLISH_TEXT = "Survival"; title.PTBR_TEXT = "Sobrevivência"; title.ES_TEXT = "Supervivencia"; title.FR_TEXT = "Survie";
		Button("Servers", main, 2, network);
		Button("Shop", main, 3, gui, null);
		Button("Help", main, 76);
		Button("Clans", main, 6);
		Button("Group", main, 4);
		Button("HelpTopic", main, 5);
		Button("English", main, 400);
		Button("German", main, 401);
		Button("Russian", main, 402);
		Button("Shadows", main, 600, gui);
		Button("Music", main, 601, gui);
		Button("CustomServer", main, 5000, vk);
		Button("Quit", main, 100);

		// server browser
		GameObject servers = menu.ServerMenu = Obj("ServerMenu", gui);
		mmn._parent = Obj("ServerList", servers);
		mmn._atlas = mmn._parent.AddComponent<UIAtlas>();
		UILabel mode = Label("ModeLabel", servers, "Mode: DM Classic");
		Button("ModeNext", servers, 504, network, mode.gameObject);
		Button("ModePrev", servers, 505, network, mode.gameObject);
		Button("Refresh", servers, 502, network);
		Button("CreateRoom", servers, 501, network);
		Button("Back", servers, 503, network);

		// TDM side choice
		GameObject fraction = menu.FractionMenu = Obj("FractionMenu", gui);
		Button("SideA", fraction, 1012, network);
		Button("SideB", fraction, 1013, network);

		// shop: the offer (1001 carries the order), the price label, the other payments
		GameObject shop = menu.ShopMenu = Obj("ShopMenu", gui);
		UILabel price = Label("PriceLabel", shop, "");
		MainMenuButton buy = Button("Buy", shop, 1001, gui, null, "order2");
		main.transform.Find("Shop").GetComponent<MainMenuButton>().TARGET2 = buy.gameObject;
		Button("OfferNext", shop, 1002, price.gameObject, buy.gameObject);
		Button("OfferBack", shop, 1003, price.gameObject, buy.gameObject);
		Button("Gold", shop, 1000, gui);
		Button("Gold100", shop, 8888, gui);
		Button("Gold101", shop, 8889, gui);
		Button("Gold102", shop, 8890, gui);
		Button("BuyCamp", shop, 1600, gui);
		Button("BuyArena", shop, 1601, gui);
		Button("BuySummer", shop, 1602, gui);
		Button("Market1", shop, 1111, gui);
		Button("Market2", shop, 1112, gui);
		Button("Market3", shop, 1113, gui);
		Button("Market4", shop, 1114, gui);
		Button("GameMode1", shop, 1115, gui);
		Button("GameMode2", shop, 1116, gui);
		Button("GameMode3", shop, 1117, gui);
		Button("ShopBack", shop, 503, network);

		menu.MarketMenus = new GameObject[4];
		for (int i = 0; i < 4; i++)
			Button("MarketBack", menu.MarketMenus[i] = Obj("MarketMenu" + (i + 1), gui), 503, network);
		menu.GameModeMenus = new GameObject[3];
		for (int i = 0; i < 3; i++)
			Button("GameModeBack", menu.GameModeMenus[i] = Obj("GameMode" + (i + 1) + "Menu", gui), 503, network);
		Button("DonateBack", menu.DonateBackMenu = Obj("DonateBackMenu", gui), 503, network);
		Button("HelpBack", menu.HelpMenu = Obj("HelpMenu", gui), 503, network);
		Button("ClanBack", menu.ClanMenu = Obj("ClanMenu", gui), 503, network);
	}
}
