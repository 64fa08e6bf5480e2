using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class AdminTests
{
	// the survival map entered directly (the settings as the menu or the profile would leave them), the hero in, a moment later
	static void Enter(System.Action settings = null)
	{
		Game.Start(1, settings);
		Assert.True(Game.Until(() => Network.PLAYER != null));
		Engine.Frames(20);
	}

	static void SetSide(GameObject hero, int side, int location)
	{
		PhotonView v = hero.GetComponent<PhotonView>();
		v.RpcFrom(v.owner, "SetSide", new Vector3(side, location, 0));
	}

	static void Hold(KeyCode key, string button)
	{
		Input.Set(key, true);
		Engine.Frame();
		Game.Click(button);
		Input.Set(key, false);
	}

	static string[] AdminRpcs() { return PhotonNetwork.sentToOthers.Select(s => s.Split(' ')[1]).Where(s => s.StartsWith("Kill") || s.StartsWith("Ban") || s.StartsWith("Cheater")).ToArray(); }

	[Fact]
	public void TheAdminsCodeOpensSpectatingTheHeroesStepAndKillBanCheaterGoToTheTarget()
	{
		Enter(() => BaseLogic.ADMIN = 25);
		Game.Click("Respawn");
		Game.Click("Close");
		GameObject bob = Program.Other("Bob", 3, -10);
		GameObject.Find("AdminCode").GetComponent<UILabel>().text = "ADMIN_CODE";
		Game.Click("Admin");
		Assert.True(BaseLogic.RECON);
		MouseOrb orb = Camera.main.GetComponent<MouseOrb>();
		Assert.True(orb.enabled);
		Game.Click("NextPlayer");
		Assert.Equal("Bob / HP: 100", Game.Text("ReconLabel"));
		Assert.Equal(bob.transform, orb.target);
		Game.Click("Kill");
		Game.Click("Ban");
		Assert.Empty(AdminRpcs());
		Hold(KeyCode.K, "Kill");
		Hold(KeyCode.B, "Ban");
		Game.Click("Cheater");
		Assert.Equal(new[] { "Kill(2)", "Ban(2)", "Cheater(2)" }, AdminRpcs());
		// this client's copy of his own hero ran them too: not the target, nothing happens here
		Assert.False(BaseLogic.PLAYER_DEATH);
		Assert.Equal(0, BaseLogic.BAN2);
		Assert.Equal(0, BaseLogic.PLAYER_GOLD2);
		Assert.NotNull(PhotonNetwork.room);
		Game.Click("Back");
		Assert.False(BaseLogic.RECON);
		Assert.False(orb.enabled);
		Assert.NotNull(GameObject.Find("PanelBase"));
		Assert.Null(GameObject.Find("PanelAdmin"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OnlyAnAdminsCheaterKillAndBanAreCarriedOutHereAndTheBanOutlivesARestartOfTheBackEnd()
	{
		// a player of his own: the ban stays in his profile on the shared back end
		Game.Join(76561190000000091UL);
		Game.Click("Respawn");
		// Bob's profile on the back end is an admin's, Ann's is not: hers are refused (answered before his)
		IEnumerator save = SaveProfile.UpdateScores("Bob", 0, 0, 25, 0, 0, "", "", "", "", 0, 0, 0, 0);
		save.MoveNext();
		Assert.True(Game.Until(() => ((WWW)save.Current).isDone));
		PhotonView admin = Program.Other("Bob", 3, -10).GetComponent<PhotonView>(), ann = Program.Other("Ann", -5, -12).GetComponent<PhotonView>();
		foreach (string call in new[] { "Cheater", "Kill", "Ban" })
			ann.RpcFrom(ann.owner, call, PhotonNetwork.player.ID);
		admin.RpcFrom(admin.owner, "Cheater", PhotonNetwork.player.ID);
		Assert.True(Game.Until(() => BaseLogic.PLAYER_GOLD2 > 0));
		Assert.Equal(1, BaseLogic.PLAYER_GOLD2);
		Assert.False(BaseLogic.PLAYER_DEATH);
		Assert.NotNull(PhotonNetwork.room);
		admin.RpcFrom(admin.owner, "Kill", PhotonNetwork.player.ID);
		Assert.True(Game.Until(() => BaseLogic.PLAYER_DEATH));
		Game.Frames(20);
		admin.RpcFrom(admin.owner, "Ban", PhotonNetwork.player.ID);
		Assert.True(Game.Until(() => PhotonNetwork.room == null));
		Assert.True(Game.Until(() => Application.loadedLevel == 0));
		Assert.Empty(Engine.errors);

		// the back end ends and starts again on its data file; he comes back: his profile holds the ban and the menu
		// refuses his clicks
		Game.Frames(20);
		Game.RestartBackEnd();
		Game.Start(0, () => ManagedSteam.Steam.settingSteamId = 76561190000000091UL);
		Assert.True(Game.Until(() => BaseLogic.LOADING_COMPLETE));
		Assert.Equal(3, BaseLogic.BAN2);
		Assert.Equal(1, BaseLogic.PLAYER_GOLD2);
		Game.Frames(20);
		Game.Click("Servers");
		Assert.Null(GameObject.Find("ServerMenu"));
	}

	[Fact]
	public void SuicideKillsAndTheDeadStepsThroughTheOtherHeroes()
	{
		Enter();
		Game.Click("Respawn");
		Program.Other("Bob", 3, -10);
		Program.Other("Ann", -5, -12);
		Game.Click("Suicide");
		Assert.True(BaseLogic.PLAYER_DEATH);
		Engine.Frames(200);
		Assert.NotNull(GameObject.Find("PanelAdmin"));
		Game.Click("NextPlayer");
		Assert.Equal("Bob / HP: 100", Game.Text("ReconLabel"));
		Game.Click("NextPlayer");
		Assert.Equal("Ann / HP: 100", Game.Text("ReconLabel"));
		Game.Click("PrevPlayer");
		Assert.Equal("Bob / HP: 100", Game.Text("ReconLabel"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void QualityStepsTheLevelEffectsAndTreesAndFullscreenToggles()
	{
		Enter();
		Camera cam = Camera.main;
		Terrain terrain = Terrain.activeTerrain;
		Assert.Equal("Quality: 50%", Game.Text("QualityLabel"));
		Game.Click("Quality");
		Assert.Equal(new object[] { 4, "Quality: 75%", 25 }, new object[] { QualitySettings.GetQualityLevel(), Game.Text("QualityLabel"), terrain.treeMaximumFullLODCount });
		Game.Click("Quality");
		Game.Click("Quality");
		Assert.Equal(new object[] { 0, 40f, 5 }, new object[] { QualitySettings.GetQualityLevel(), terrain.treeBillboardDistance, terrain.treeMaximumFullLODCount });
		Game.Click("Quality");
		Game.Click("Quality");
		Assert.True(cam.GetComponent<AmplifyColorEffect>().enabled);
		Assert.False(cam.GetComponent<FastBloom>().enabled);
		Game.Click("Quality");
		Assert.Equal(new object[] { 3, "Quality: 50%", 80f, 20, true }, new object[] { QualitySettings.GetQualityLevel(), Game.Text("QualityLabel"),
			terrain.treeBillboardDistance, terrain.treeMaximumFullLODCount, cam.GetComponent<FastBloom>().enabled });

		Game.Click("Respawn");
		bool full = Screen.fullScreen;
		Game.Click("Fullscreen");
		Assert.Equal(!full, Screen.fullScreen);
		Engine.Frames(20);
		Game.Click("Fullscreen");
		Assert.Equal(full, Screen.fullScreen);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void InTeamDeathmatchASideButtonSwitchesAndRespawnsAndTheBattalionPanelListsTheForces()
	{
		Enter(() => { BaseLogic.GAME_MODE = 1; BaseLogic.SetSide(1); });
		Assert.Equal("Команда А (1/10)", Game.Text("TeamALabel"));
		Assert.Equal("Команда B (0/10)", Game.Text("TeamBLabel"));
		BaseLogic._player.SendMessage("ApplyDamage", 200);
		Game.Click("TeamB");
		Assert.Equal(2, BaseLogic.SideReal);
		Assert.Equal(2, Network.PLAYER.GetComponent<HeroBase>().SIDE);
		Assert.False(BaseLogic.PLAYER_DEATH);
		Assert.Equal(100, FPSPlayer.hitPointsReal);
		BaseLogic.FORCES = 2;
		Engine.Frames(60);
		Assert.StartsWith("Подкреплений осталось: 2", Game.Text("ForcesLabel"));
		Assert.NotNull(GameObject.Find("ForcesRespawn"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ASideTakesThePlayerUntilMoreThanHalfTheRoomIsOnIt()
	{
		Enter(() => { BaseLogic.GAME_MODE = 1; BaseLogic.SetSide(1); });
		PhotonNetwork.room.maxPlayers = 2;
		SetSide(Program.Other("Bob", 3, -10), 2, BaseLogic.LOCATION_ID);
		SetSide(Program.Other("Ann", -5, -12), 2, BaseLogic.LOCATION_ID);
		Game.Click("TeamB");
		Assert.Equal(1, BaseLogic.SideReal);
		PhotonNetwork.room.maxPlayers = 4;
		Game.Click("TeamB");
		Assert.Equal(2, BaseLogic.SideReal);
	}

	[Fact]
	public void OnlyTheAdminGetsTheCodeTheRightCodeOpensAndHeAloneSeesOtherLocations()
	{
		// a new profile: no admin button; dead, he spectates without the admin's buttons, and only his location
		Enter();
		Assert.Null(GameObject.Find("Admin"));
		Assert.Null(GameObject.Find("AdminCode"));
		Game.Click("Respawn");
		GameObject bob = Program.Other("Bob", 3, -10);
		SetSide(bob, 1, 5);
		Game.Click("Suicide");
		Engine.Frames(200);
		Assert.NotNull(GameObject.Find("PanelAdmin"));
		Assert.Null(GameObject.Find("Kill"));
		Game.Click("NextPlayer");
		Assert.Equal("", Game.Text("ReconLabel"));
		// his hero is hidden while he is elsewhere, shown and synced again when he comes into this location
		HeroBase hero = bob.GetComponent<HeroBase>();
		Assert.True(Game.Until(() => !hero.SMD_Root.activeSelf, 700));
		SetSide(bob, 1, BaseLogic.LOCATION_ID);
		Assert.True(Game.Until(() => hero.SMD_Root.activeSelf && bob.GetComponent<Heroserialize>().enabled, 700));

		// the admin: a wrong code leaves him out; with the code he steps to a hero elsewhere too
		Enter(() => BaseLogic.ADMIN = 25);
		Game.Click("Respawn");
		Game.Click("Close");
		SetSide(Program.Other("Bob", 3, -10), 1, 5);
		GameObject.Find("AdminCode").GetComponent<UILabel>().text = "1234";
		Game.Click("Admin");
		Assert.False(BaseLogic.RECON);
		GameObject.Find("AdminCode").GetComponent<UILabel>().text = "ADMIN_CODE";
		Game.Click("Admin");
		Game.Click("NextPlayer");
		Assert.Equal("Bob / HP: 100", Game.Text("ReconLabel"));

		// admin level 89, dead: only his location as well
		Enter(() => BaseLogic.ADMIN = 89);
		Game.Click("Respawn");
		SetSide(Program.Other("Bob", 3, -10), 1, 5);
		Game.Click("Suicide");
		Engine.Frames(200);
		Game.Click("NextPlayer");
		Assert.Equal("", Game.Text("ReconLabel"));
	}

	[Fact]
	public void LampsSwitchByTheCamerasDistanceAndTheTerrainKeepsItsDistances()
	{
		Enter();
		Terrain terrain = Terrain.activeTerrain;
		Assert.Equal(new object[] { 400f, 30, 100f, 0.75f }, new object[] { terrain.treeDistance, terrain.treeMaximumFullLODCount, terrain.detailObjectDistance, terrain.detailObjectDensity });
		Light lamp = GameObject.Find("Lamp").GetComponent<Light>(), shadows = GameObject.Find("LampShadows").GetComponent<Light>();
		BaseLogic._player.transform.position = new Vector3(0, 1, -20);
		Engine.Frames(100);
		Assert.False(lamp.enabled);
		Assert.Equal(LightShadows.None, shadows.shadows);
		BaseLogic._player.transform.position = new Vector3(0, 1, 2);
		Engine.Frames(100);
		Assert.True(lamp.enabled);
		Assert.Equal(LightShadows.Soft, shadows.shadows);
		Assert.True(shadows.enabled);
		BaseLogic._player.transform.position = new Vector3(2000, 1, 0);
		Engine.Frames(550);
		Assert.False(terrain.enabled);
	}

	[Fact]
	public void TheMenusTitleFollowsTheLanguageAndItsHeroTurnsWithTheMouse()
	{
		Game.Start();
		Assert.True(Game.Until(() => BaseLogic.LOADING_COMPLETE));
		Game.Frames(15);
		Assert.Equal("Выживание", Game.Text("Title"));
		Game.Click("English");
		Engine.Frame();
		Assert.Equal("Survival", Game.Text("Title"));
		Transform hero = GameObject.Find("HeroPreview").transform;
		Assert.True(GameObject.Find("HeroMale") != null);
		Input.SetAxis("Mouse X", 1.5f);
		Engine.Frames(6);
		Assert.Equal(0, hero.eulerAngles.y, 1);
		Input.Set(KeyCode.Mouse0, true);
		Engine.Frames(6);
		Input.Set(KeyCode.Mouse0, false);
		Input.SetAxis("Mouse X", 0);
		Assert.Equal(270, hero.eulerAngles.y, 1);
	}
}
