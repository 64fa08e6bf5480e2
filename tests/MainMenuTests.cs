using System;
using System.IO;
using System.Linq;
using ManagedSteam.SteamTypes;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	static void Loaded()
	{
		Game.Start();
		Assert.True(Game.Until(() => BaseLogic.LOADING_COMPLETE), "the profile did not load");
		Game.Frames(15);
	}

	static bool Shown(string panel) { return GameObject.Find(panel) != null; }

	static string Output(Action act)
	{
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(was); }
		return w.ToString();
	}

	[Fact]
	public void StartSignsInLoadsTheProfileAndConnectsTheLobby()
	{
		Loaded();
		Assert.Equal(UserHasLicenseForAppResult.DoesNotHaveLicense, Steamworks.SteamLicense);
		Assert.Equal(ManagedSteam.Steam.settingSteamId.ToString(), BaseLogic.viewer_id);
		Assert.Equal("steam", BaseLogic.game_mode);
		Assert.Equal(0, BaseLogic.LICENSE);
		Assert.Equal(0, BaseLogic.PLAYER_GOLD2);
		Assert.True(PhotonNetwork.insideLobby);
		Assert.True(Shown("MainMenu"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LanguageButtonsSwitchLocalizationAndStoreIt()
	{
		Loaded();
		Game.Click("German");
		Assert.Equal("German", Localization.instance.currentLanguage);
		Assert.Equal(2, PlayerPrefs.GetInt("local"));
		Assert.StartsWith("Sonderangebot", Localization.instance.Get("Special_offer"));
		Game.Click("Russian");
		Assert.Equal(3, BaseLogic.LANGUAGE);
	}

	[Fact]
	public void ServerBrowserListsTheModesRoomsAndJoinsOne()
	{
		Loaded();
		Game.Click("Servers");
		Assert.True(Shown("ServerMenu"));
		Assert.Equal("1. Server_Alpha (5/20), Time: 3h", GameObject.Find("MyButton").GetComponentInChildren<UILabel>().text);
		Game.Click("ModeNext");
		Assert.Equal(1, BaseLogic.GAME_MODE);
		Assert.Equal("Mode: TDM Classic", Game.Text("ModeLabel"));
		Assert.StartsWith("1. Server_Bravo", GameObject.Find("MyButton").GetComponentInChildren<UILabel>().text);
		Game.Frames(10);
		Game.Click("MyButton");
		Assert.True(Shown("FractionMenu"));
		Game.Click("SideB");
		Game.Frames(2);
		Assert.Equal(2, BaseLogic.SideReal);
		Assert.Equal("Server_Bravo", BaseLogic.ROOM_NAME);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RefreshingAfterTheListedRoomsClosedListsNone()
	{
		Loaded();
		Game.Click("Servers");
		Assert.True(Shown("MyButton"));
		foreach (RoomInfo r in PhotonNetwork.GetRoomList())
			r.visible = false;
		Game.Frames(110);
		Game.Click("Refresh");
		Assert.False(Shown("MyButton"));
	}

	[Fact]
	public void CreatingARoomInDeathmatchLoadsTheGameLevel()
	{
		Loaded();
		Game.Click("Servers");
		Game.Click("CreateRoom");
		Game.Frames(2);
		Assert.StartsWith("Server_", BaseLogic.ROOM_NAME);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ShopStepsOffersAndPaymentsGrantNothing()
	{
		Loaded();
		Game.Click("Shop");
		Assert.True(Shown("ShopMenu"));
		Game.Click("OfferNext");
		Assert.Equal("Special offer: 0.2 USD", Game.Text("PriceLabel"));
		Assert.Equal("order3", GameObject.Find("Buy").GetComponent<MainMenuButton>().roomName);
		string said = Output(() => Game.Click("Buy"));
		Assert.Contains("ExternalCall order3()", said);
		Assert.True(Shown("DonateBackMenu"));
		Game.Click("DonateBack");
		Game.Click("Shop");
		Assert.Contains("ExternalCall order100()", Output(() => Game.Click("Gold100")));
		Assert.Equal(0, BaseLogic.PLAYER_VIP2);
		Assert.Equal(0, BaseLogic.PLAYER_GOLD2);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL.Count(id => id != 0));
	}

	[Fact]
	public void AnAdminsBuyGrantsThePack()
	{
		Loaded();
		BaseLogic.ADMIN = 25;
		Game.Click("Shop");
		Game.Click("OfferNext");
		Game.Click("Buy");
		Assert.Equal(2, BaseLogic.PLAYER_VIP2);
		Assert.Equal(12, BaseLogic._weaponSlot1_real);
		Assert.Contains(41, BaseLogic.PLAYER_SLOT_REAL);
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void OtherButtonsReachTheirReceivers()
	{
		Loaded();
		Game.Click("Help");
		Assert.True(Shown("HelpMenu"));
		Game.Click("HelpBack");
		Game.Click("Clans");
		Assert.True(Shown("ClanMenu"));
		Game.Click("ClanBack");
		int quality = QualitySettings.GetQualityLevel();
		Game.Click("Shadows");
		Assert.NotEqual(quality, QualitySettings.GetQualityLevel());
		Game.Click("Music");
		Assert.False(GameObject.Find("!!!FPS MainMenu GUI").GetComponent<AudioSource>().enabled);
		Assert.Contains("OpenVKURL", Output(() => Game.Click("Group")));
		Game.Click("Shop");
		Game.Click("Market2");
		Assert.True(Shown("MarketMenu2"));
		Assert.Equal(99, BaseLogic.tempPlayerVip);
		Game.Click("MarketBack");
		Game.Click("Shop");
		Game.Click("GameMode3");
		Assert.True(Shown("GameMode3Menu"));
		Game.Click("GameModeBack");
		BaseLogic.LOADING_COMPLETE = false;
		Game.Click("CustomServer");
		Assert.False(Shown("MainMenu"));
		Assert.True(Game.Until(() => BaseLogic.LOADING_COMPLETE));
		Assert.Empty(Engine.errors);
		Game.Start();
		Game.Frames(15);
		Game.Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ABannedPlayersClicksAreRefused()
	{
		Loaded();
		BaseLogic.BAN2 = 1;
		Game.Click("Servers");
		Assert.False(Shown("ServerMenu"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void TheShopStaysClosedUntilTheProfileLoaded()
	{
		Game.Start(0, () => BaseLogic.loadProfileURL = "http://127.0.0.1:1/profile/load?");
		Game.Frames(50);
		Assert.False(BaseLogic.LOADING_COMPLETE);
		Game.Click("Shop");
		Assert.False(Shown("ShopMenu"));
	}
}
