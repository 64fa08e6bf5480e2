using System.Linq;
using UnityEngine;
using Xunit;

public class GameLevelTests
{
	static Transform Player { get { return BaseLogic._player.transform; } }

	[Fact]
	public void FromTheMenuTheHeroSpawnsWithTheVipPackAndTheHud()
	{
		Game.Join();
		Assert.Equal(BaseLogic._player.transform, Network.PLAYER.transform.parent);
		Assert.Contains(Enumerable.Range(10, 10), i => Vector3.Distance(GameObject.Find("SPWAN" + i).transform.position, Player.position) < 0.2f);
		Game.Click("Respawn");
		Assert.Equal(new[] { 1, 59, 44, 0 }, BaseLogic.PLAYER_SLOT_REAL.Take(4));
		Assert.Contains(PhotonNetwork.room.name, Game.Text("ServerName"));
		Assert.Equal("Healthy", Game.Text("Health"));
		Assert.Equal("$ 0", Game.Text("Money"));
		Assert.Equal("36.6 C", Game.Text("Temperature"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void WasdWalksAndControlCrouches()
	{
		Game.Spawn();
		Vector3 start = Player.position;
		Input.Set(KeyCode.W, true);
		Engine.Frames(100);
		Input.Set(KeyCode.W, false);
		Assert.InRange(Player.position.z - start.z, 4f, 7f);
		Input.Set(KeyCode.LeftControl, true);
		Engine.Frames(60);
		Assert.True(Player.GetComponent<FPSRigidBodyWalker>().crouched);
		Assert.InRange(Camera.main.transform.position.y - Player.position.y, 0.4f, 0.5f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FallsHurtFromFiveAndAHalfMetresUpSevenAMetre()
	{
		Game.Spawn();
		Player.position += Vector3.up * 5;
		Assert.True(Game.Until(() => Player.GetComponent<FPSRigidBodyWalker>().groundedProtected == 1 && Player.position.y < 1.2f));
		Assert.Equal(100, FPSPlayer.hitPointsReal);
		Player.position += Vector3.up * 10;
		Assert.True(Game.Until(() => FPSPlayer.hitPointsReal < 100));
		Assert.InRange(FPSPlayer.hitPointsReal, 100 - 72, 100 - 68);
	}

	[Fact]
	public void UnderWaterTheBreathLastsFifteenSecondsThenDrowningHurts()
	{
		Game.Spawn();
		Player.position = GameObject.Find("!Water Zone Trigger").transform.position;
		Engine.Frames(5);
		Assert.True(Player.GetComponent<FPSRigidBodyWalker>().holdingBreath);
		Engine.Frames(740);
		Assert.Equal(100, FPSPlayer.hitPointsReal);
		Engine.Frames(20);
		Assert.Equal(93, FPSPlayer.hitPointsReal);
	}

	[Fact]
	public void HungerThirstAndColdRiseEverySevenSecondsAndABandageHeals()
	{
		Game.Spawn();
		int hunger = FPSPlayer.hungerPoints, thirst = FPSPlayer.thirstPoints, cold = FPSPlayer.temperaturePoints;
		Engine.Frames(350);
		Assert.Equal(new[] { hunger + 1, thirst + 1, cold + 1 }, new[] { FPSPlayer.hungerPoints, FPSPlayer.thirstPoints, FPSPlayer.temperaturePoints });
		BaseLogic._player.SendMessage("ApplyDamage", 30);
		Assert.Equal(70, FPSPlayer.hitPointsReal);
		BaseLogic._player.SendMessage("ShowInventory");
		Game.Click("Slot2");
		Game.Click("Use");
		Assert.Equal(90, FPSPlayer.hitPointsReal);
		Assert.Equal(50, BaseLogic.PLAYER_SLOT_COUNT_REAL[2]);
	}

	[Theory]
	[InlineData("hunger")]
	[InlineData("thirst")]
	[InlineData("temperature")]
	public void AtOneHundredAVitalHurtsFivePointsAtATime(string vital)
	{
		Game.Spawn();
		if (vital == "hunger")
			FPSPlayer.SetHungerPoints(99);
		else if (vital == "thirst")
			FPSPlayer.SetThirstPoints(99);
		else
			FPSPlayer.SetTemperaturePoints(99);
		Assert.True(Game.Until(() => FPSPlayer.hitPointsReal < 100, 800));
		Assert.Equal(95, FPSPlayer.hitPointsReal);
	}

	[Fact]
	public void DeathDropsTheInventoryShowsTheKillerAndAMinuteLaterTheHeroRespawns()
	{
		Game.Spawn();
		BaseLogic._player.SendMessage("ApplyDamage", 200);
		Assert.True(BaseLogic.PLAYER_DEATH);
		Assert.Equal(0, BaseLogic.PLAYER_SLOT_REAL.Sum());
		Assert.Equal(3, GameObject.FindObjectsOfType<ItemPickup>().Count(i => i.name.StartsWith("ITEM_1_")));
		Engine.Frames(200);
		Assert.True(Camera.main.GetComponent<MouseOrb>().enabled);
		Assert.Contains("dead", Game.Text("SpectatorLabel"));
		Engine.Frames(2850);
		Assert.False(BaseLogic.PLAYER_DEATH);
		Assert.Equal(100, FPSPlayer.hitPointsReal);
		Assert.Equal(new[] { 1, 59, 44 }, BaseLogic.PLAYER_SLOT_REAL.Take(3));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheSavedProfileLoadsBackTheSameInventoryAndMoney()
	{
		// a player of his own: the other tests' players keep an empty profile on the shared back end
		Game.Join(76561190000000077UL);
		Game.Click("Respawn");
		Game.Click("Slot2");
		Game.Click("Use");
		BaseLogic.SetMoney(750);
		int[] slots = BaseLogic.PLAYER_SLOT_REAL.ToArray(), counts = BaseLogic.PLAYER_SLOT_COUNT_REAL.ToArray();
		Game.Click("Exit");
		Assert.True(Game.Until(() => Application.loadedLevel == 0));
		Game.Frames(20);
		BaseLogic.ClearLoot();
		BaseLogic.SetMoney(0);
		BaseLogic.LOADING_COMPLETE = false;
		Game.Click("CustomServer");
		Assert.True(Game.Until(() => GameObject.Find("MainMenu") != null));
		Assert.True(BaseLogic.LOADING_COMPLETE);
		Assert.Equal(slots, BaseLogic.PLAYER_SLOT_REAL);
		Assert.Equal(counts, BaseLogic.PLAYER_SLOT_COUNT_REAL);
		Assert.Equal(750, BaseLogic.PLAYER_MONEY);
	}
}
