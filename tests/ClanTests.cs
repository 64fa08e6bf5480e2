using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Clan (the game's clan service client) against the back end stand-in's /clan on 127.0.0.1; viewers differ per test
public class ClanTests
{
	static JsonData got;
	static bool answered;

	static JsonData Call(Action<CallbackJsonData> call)
	{
		answered = false;
		call(d => { got = d; answered = true; });
		Assert.True(Game.Until(() => answered), "no answer");
		Assert.NotNull(got);
		return got;
	}

	static Dictionary<string, string> Row(Action<CallbackJsonData> call)
	{
		JsonData d = Call(call);
		Assert.Null(d.error);
		return d.response.row;
	}

	static Dictionary<string, string>[] Rows(Action<CallbackJsonData> call) { return Call(call).response.rows; }

	static Clan Owner(long viewer, string clan)
	{
		Game.Start();
		Clan c = new Clan(viewer, Clan.Social.vk);
		Row(cb => c.CreateMeClan(cb, clan));
		return c;
	}

	[Fact]
	public void ConstructAsksForTheViewersClan()
	{
		Clan owner = Owner(7101, "Clan7101");
		Clan again = new Clan("7101", "vk");
		Assert.True(Game.Until(() => again.ID != 0), "the viewer's clan was not found");
		Assert.Equal(owner.ID, again.ID);
		Assert.True(again.IsOwner);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CreateSetInfoAndRemove()
	{
		Clan c = Owner(7201, "Clan7201");
		Assert.NotEqual(0, c.ID);
		Assert.Equal(7201, c.Owner);
		Assert.True(c.IsOwner);
		Row(cb => c.SetClanInfo(cb, "motto", "Hunt"));
		Row(cb => c.SetClanInfo(cb, new Dictionary<string, object> { { "emblem", 3 }, { "name", "Grey7201" } }));
		Dictionary<string, string> info = Row(cb => c.GetClanInfo(cb));
		Assert.Equal(new[] { "Hunt", "3", "Grey7201", "7201" }, new[] { info["motto"], info["emblem"], info["name"], info["owner_id"] });
		int id = c.ID;
		Assert.Equal("1", Row(cb => c.RemoveMeClan(cb))["deleted"]);
		Assert.Equal(0, c.ID);
		Assert.False(c.IsOwner);
		Assert.Equal(2, Call(cb => c.GetClanInfo(cb, id)).error.code);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ListsAtRandomAndTop()
	{
		Clan a = Owner(7301, "Clan7301"), b = new Clan(7302, Clan.Social.vk);
		Row(cb => b.CreateMeClan(cb, "Clan7302"));
		Row(cb => b.SetClanAchievement(cb, "fame", 5));
		Dictionary<string, string>[] top = Rows(cb => a.GetClansTop(cb, 2, "fame"));
		Assert.Equal(2, top.Length);
		Assert.Equal(new[] { b.ID.ToString(), "5" }, new[] { top[0]["id"], top[0]["fame"] });
		string[] rand = Rows(cb => a.GetClansRand(cb, 30)).Select(r => r["id"]).ToArray();
		Assert.Contains(a.ID.ToString(), rand);
		Assert.Contains(b.ID.ToString(), rand);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void MembersInviteRoleRemoveAndJoinRequest()
	{
		Clan owner = Owner(7401, "Clan7401");
		Row(cb => owner.InviteClanUser(cb, 7402));
		Row(cb => owner.SetClanUserRole(cb, 7402, 2));
		Assert.Equal("7401:1 7402:2", string.Join(" ", Rows(cb => owner.GetClanUsers(cb)).Select(r => r["user_id"] + ":" + r["clan_role"])));
		Row(cb => owner.RemoveClanUser(cb, 7402));
		Assert.Single(Rows(cb => owner.GetClanUsers(cb)));
		Clan joiner = new Clan(7403, Clan.Social.vk);
		Row(cb => joiner.CreateMeInviteRequest(cb, owner.ID));
		Assert.Equal("7403", Rows(cb => owner.GetClanInviteRequests(cb)).Single()["user_id"]);
		Assert.Equal("1", Row(cb => owner.SetClanInviteRequests(cb, 7403, true))["status"]);
		Assert.Contains("7403", Rows(cb => owner.GetClanUsers(cb)).Select(r => r["user_id"]));
		Assert.Empty(Rows(cb => owner.GetClanInviteRequests(cb)));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AchievementsReadSetAddAndBatch()
	{
		Clan owner = Owner(7501, "Clan7501");
		Row(cb => owner.SetClanAchievement(cb, "kills", 10));
		Assert.Equal("4", Row(cb => owner.SetClanAchievements(cb, new Dictionary<string, object> { { "kills", 4 }, { "wins", 2 } }))["kills"]);
		Row(cb => owner.AddClanAchievement(cb, "kills", 5));
		Row(cb => owner.AddClanAchievements(cb, new Dictionary<string, object> { { "kills", 1 }, { "wins", 1 } }));
		owner.AddClanAchievementsAsync("kills", 2);
		owner.AddClanAchievementsAsync("kills", 3);
		Game.Frames(400);	// the batch goes every 6 s
		Assert.Equal("15", Row(cb => owner.GetClanAchievement(cb, "kills"))["kills"]);
		Dictionary<string, string> all = Row(cb => owner.GetClanAchievements(cb, new[] { "kills", "wins" }));
		Assert.Equal(new[] { "15", "3" }, new[] { all["kills"], all["wins"] });
		Assert.Equal("15", Row(cb => owner.GetAchievements(cb))["kills"]);
		// added before and after the clan's id has come, within one batch
		Clan again = new Clan(7501, Clan.Social.vk);
		again.AddClanAchievementsAsync("kills", 2);
		Assert.True(Game.Until(() => again.ID != 0));
		again.AddClanAchievementsAsync("kills", 3);
		Game.Frames(400);
		Assert.Equal("20", Row(cb => owner.GetClanAchievement(cb, "kills"))["kills"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EachCallbackFormGetsTheAnswer()
	{
		Clan owner = Owner(7601, "Clan7601");
		string text = null, allText = null;
		JsonData allData = null;
		owner.GetClanInfo((string t) => text = t);
		owner.GetClanInfo((JsonData d, string t) => { allData = d; allText = t; });
		Assert.True(Game.Until(() => text != null && allText != null));
		Assert.Contains("\"name\":\"Clan7601\"", text);
		Assert.Equal(text, allText);
		Assert.Equal("Clan7601", allData.response.row["name"]);
		Assert.Equal("Clan7601", Row(cb => owner.GetClanInfo(cb))["name"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OwnersCallsFromANonOwnerAndAMissingClanAreRefused()
	{
		Clan owner = Owner(7701, "Clan7701");
		Row(cb => owner.InviteClanUser(cb, 7702));
		Clan member = new Clan(7702, Clan.Social.vk), stranger = new Clan(7703, Clan.Social.vk);
		Row(cb => stranger.CreateMeInviteRequest(cb, owner.ID));
		Assert.Equal(3, Call(cb => member.SetClanInfo(cb, "motto", "mine")).error.code);
		Assert.Equal(3, Call(cb => member.InviteClanUser(cb, 7704)).error.code);
		Assert.Equal(3, Call(cb => member.SetClanUserRole(cb, 7701, 2)).error.code);
		Assert.Equal(3, Call(cb => member.RemoveClanUser(cb, 7701)).error.code);
		Assert.Equal(3, Call(cb => member.SetClanInviteRequests(cb, 7703, true)).error.code);
		Assert.Equal(3, Call(cb => stranger.SetClanInfo(cb, "motto", "mine", owner.ID)).error.code);
		Assert.Equal("Clan7701", Row(cb => owner.GetClanInfo(cb))["name"]);
		Assert.Equal(2, Rows(cb => owner.GetClanUsers(cb)).Length);
		Assert.Equal(2, Call(cb => owner.GetClanInfo(cb, 999999)).error.code);
		Assert.Equal(2, Call(cb => owner.GetClanUsers(cb, 999999)).error.code);
		Assert.Equal(2, Call(cb => owner.SetClanAchievement(cb, "kills", 1, 999999)).error.code);
		Assert.Equal(2, Call(cb => stranger.GetAchievements(cb)).error.code);
		Assert.Equal(2, Call(cb => stranger.RemoveMeClan(cb)).error.code);
	}
}
