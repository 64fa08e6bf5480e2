// The clans example (`--clans`): the game's Clan library against the back end stand-in's /clan, each answer printed.
// Clan runs its requests as coroutines (ClanConfig's object); frames run until each answer arrives.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ClanExample
{
	static string answer;

	// runs frames until the call's callback has answered
	public static string Ask(string what, Action call)
	{
		answer = null;
		call();
		Frames(2000, () => answer != null);
		Console.WriteLine(what + ": " + (answer ?? "(no answer)"));
		return answer;
	}

	// the three callback forms
	public static void Text(string text) { answer = text ?? "null"; }
	public static void Data(JsonData data) { answer = Show(data); }
	public static void All(JsonData data, string text) { answer = Show(data) + "  (text " + text + ")"; }

	public static string Show(JsonData d)
	{
		if (d == null)
			return "null";
		if (d.error != null)
			return "refused " + d.error.code + " " + d.error.message;
		if (d.response.row != null)
			return Row(d.response.row);
		return d.response.rows.Length + " rows " + string.Join(" ", d.response.rows.Select(Row));
	}

	static string Row(Dictionary<string, string> row)
	{
		return "{" + string.Join(", ", row.Select(p => p.Key + "=" + p.Value)) + "}";
	}

	// the constructor asks for the viewer's clan
	static void Wait(Clan c)
	{
		Frames(100, () => c.ID != 0);
	}

	static void Frames(int n, Func<bool> done = null)
	{
		for (int i = 0; i < n && (done == null || !done()); i++)
		{
			Engine.Frame();
			System.Threading.Thread.Sleep(1);
		}
	}

	public static void Run()
	{
		long idBase = 100;
		Clan owner = new Clan(idBase + 1, Clan.Social.vk);
		Ask("GetMeClanInfo", () => owner.GetMeClanInfo(Text));
		Ask("CreateMeClan", () => owner.CreateMeClan(Data, "Wolves"));
		Console.WriteLine("ID " + owner.ID + ", Owner " + owner.Owner + ", IsOwner " + owner.IsOwner);
		Clan again = new Clan((idBase + 1).ToString(), "vk");
		Wait(again);
		Console.WriteLine("new Clan(\"" + (idBase + 1) + "\", \"vk\"): ID " + again.ID + ", IsOwner " + again.IsOwner);
		Ask("SetClanInfo motto", () => owner.SetClanInfo(Data, "motto", "Hunt together"));
		Ask("SetClanInfo several", () => owner.SetClanInfo(Data, new Dictionary<string, object> { { "emblem", 3 }, { "name", "Grey Wolves" } }));
		Ask("GetClanInfo", () => owner.GetClanInfo(All));

		Clan other = new Clan(idBase + 2, Clan.Social.vk);
		Ask("other CreateMeClan", () => other.CreateMeClan(Data, "Bears"));
		Ask("SetClanAchievement kills 10", () => owner.SetClanAchievement(Data, "kills", 10));
		Ask("SetClanAchievements kills 4 wins 2", () => owner.SetClanAchievements(Data, new Dictionary<string, object> { { "kills", 4 }, { "wins", 2 } }));
		Ask("other AddClanAchievement kills 7", () => other.AddClanAchievement(Data, "kills", 7));
		Ask("AddClanAchievements kills 5 wins 1", () => owner.AddClanAchievements(Data, new Dictionary<string, object> { { "kills", 5 }, { "wins", 1 } }));
		Ask("GetClanAchievement kills", () => owner.GetClanAchievement(Data, "kills"));
		Ask("GetClanAchievements kills wins", () => owner.GetClanAchievements(Data, new[] { "kills", "wins" }));
		owner.AddClanAchievementsAsync("kills", 2);
		owner.AddClanAchievementsAsync("kills", 3);
		owner.AddClanAchievementsAsync("wins", 1, other.ID);
		Frames(400);	// the batch goes every 6 s
		Ask("GetAchievements after AddClanAchievementsAsync kills 2, 3", () => owner.GetAchievements(Data));
		Ask("other GetAchievements after AddClanAchievementsAsync wins 1", () => other.GetAchievements(Data));
		Ask("GetClansRand 5", () => owner.GetClansRand(Data, 5));
		Ask("GetClansTop kills", () => owner.GetClansTop(Data, 5, "kills"));

		Ask("InviteClanUser " + (idBase + 3), () => owner.InviteClanUser(Data, idBase + 3));
		Ask("SetClanUserRole 2", () => owner.SetClanUserRole(Data, idBase + 3, 2));
		Ask("GetClanUsers", () => owner.GetClanUsers(Data));
		Ask("RemoveClanUser", () => owner.RemoveClanUser(Data, idBase + 3));
		Clan joiner = new Clan(idBase + 4, Clan.Social.vk);
		Ask("joiner CreateMeInviteRequest", () => joiner.CreateMeInviteRequest(Data, owner.ID));
		Ask("joiner GetMeInviteRequest", () => joiner.GetMeInviteRequest(Data));
		Ask("GetClanInviteRequests", () => owner.GetClanInviteRequests(Data));
		Ask("SetClanInviteRequests yes", () => owner.SetClanInviteRequests(Data, idBase + 4, true));
		Ask("GetClanUsers", () => owner.GetClanUsers(Text));

		Clan member = new Clan((idBase + 4).ToString(), Clan.Social.vk);
		Wait(member);
		Console.WriteLine("new Clan(\"" + (idBase + 4) + "\", vk): ID " + member.ID + ", IsOwner " + member.IsOwner);
		Ask("member SetClanInfo", () => member.SetClanInfo(Data, "motto", "mine now"));
		Ask("member RemoveClanUser", () => member.RemoveClanUser(Data, idBase + 1));
		Ask("GetClanInfo 999999", () => owner.GetClanInfo(All, 999999));
		int id = owner.ID;
		Ask("RemoveMeClan", () => owner.RemoveMeClan(Data));
		Console.WriteLine("ID " + owner.ID + ", IsOwner " + owner.IsOwner);
		Ask("GetClanInfo " + id, () => owner.GetClanInfo(Text, id));
	}
}
