// Stands in for the clan API of the game's web back end (the unity-clans-asset server behind Clan.cs):
// POST /clan, form fields social, viewer_id, cmd and the command's fields; a user is social + viewer_id
// (user_id of another user: same social). "fields" is JSON text: ["a","b"] for the get commands,
// {"a":1} for set_clan_info / set_clan_achievements, {"CLAN_ID":{"a":1}} for add_clan_achievements_async.
// Every value in row / rows is a string. Answers ("response" is absent on error):
//   get_me_clan_info                    {"response":{"row":CLAN + "clan_role"}}
//   get_clan_info, set_clan_info        {"response":{"row":CLAN}}
//   create_me_clan                      {"response":{"row":CLAN + "clan_id"}}
//   remove_me_clan                      {"response":{"row":{"clan_id","deleted":"1" owner, "0" member left}}}
//   get_clan_users                      {"response":{"rows":[MEMBER, ...]}}
//   invite_clan_user, remove_clan_user, set_clan_user_role   {"response":{"row":MEMBER}}
//   get_clan_invite_requests            {"response":{"rows":[INVITE, ...]}}
//   get_me_invite_request, create_me_invite_request, remove_me_invite_request   {"response":{"row":INVITE}}
//   set_clan_invite_request             {"response":{"row":INVITE + "status"}}
//   get_achievements (viewer's clan, all), get_clan_achievements, set_clan_achievements   {"response":{"row":ACHIEV}}
//   add_clan_achievements_async         {"response":{"rows":[ACHIEV, ...]}}
//   get_clans_rand                      {"response":{"rows":[CLAN, ...]}}
//   get_clans_top_achievements          {"response":{"rows":[CLAN + the fields asked, ...]}}
//   error                               {"error":{"message":"...","code":N}}  1 bad field / cmd, 2 not found, 3 not allowed, 4 conflict
// CLAN {"id","name","social","owner_id","users_count", + fields set by set_clan_info}
// MEMBER and INVITE {"user_id","social","clan_id","clan_role"} (an invite's clan_role is "0")   ACHIEV {"clan_id", field: value, ...}
// Rules: set_clan_info, set_clan_invite_request (status 1 joins, 0 refuses), invite_clan_user (adds the user at once),
// remove_clan_user and set_clan_user_role are the owner's; the creator's clan_role is "1", a joiner's "0";
// remove_me_clan deletes the clan (members, requests) for its owner and leaves it for a member.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

class ClanRec
{
	public int Id;
	public long Owner;
	public string Name, Social;
	public Dictionary<string, string> Info = new Dictionary<string, string>();
	public Dictionary<string, long> Achievements = new Dictionary<string, long>();
}

class Member
{
	public string Social;
	public long User;
	public int Clan, Role;
}

class Clans
{
	public Dictionary<int, ClanRec> clans = new Dictionary<int, ClanRec>();
	public Dictionary<string, Member> members = new Dictionary<string, Member>();	// by social/user: membership
	public Dictionary<string, Member> invites = new Dictionary<string, Member>();	// by social/user: request to join Clan
	public int nextId = 1;

	public Reply Handle(Req r)
	{
		string cmd = r.Get("cmd"), social = r.Get("social");
		long viewer;
		if (!long.TryParse(r.Get("viewer_id"), out viewer) || viewer == 0)
			throw new Refused(1, "bad viewer_id");
		string me = social + "/" + viewer;
		Member mine = members.GetValueOrDefault(me), m, inv;
		ClanRec c;
		Dictionary<string, string> row;
		string[] names;
		switch (cmd)
		{
		case "get_me_clan_info":
			row = ClanRow(clans[Mine(mine).Clan]);
			row["clan_role"] = mine.Role.ToString();
			return Row(row);
		case "get_clan_info":
			return Row(ClanRow(Find(r)));
		case "set_clan_info":
			c = Find(r);
			if (!Owns(c, social, viewer))
				throw new Refused(3, "not the clan's owner");
			Dictionary<string, JsonElement> info = Json<Dictionary<string, JsonElement>>(r);
			foreach (KeyValuePair<string, JsonElement> f in info)
			{
				string v = f.Value.ValueKind == JsonValueKind.String ? f.Value.GetString() : f.Value.GetRawText();
				if (f.Key == "name")
					c.Name = v;
				else
					c.Info[f.Key] = v;
			}
			return Row(ClanRow(c));
		case "create_me_clan":
			string name = r.Get("clan_name").Trim();
			if (name == "")
				throw new Refused(1, "empty clan_name");
			if (mine != null)
				throw new Refused(4, "already in a clan");
			if (clans.Values.Any(o => o.Name == name))
				throw new Refused(4, "clan name taken");
			c = new ClanRec { Id = nextId++, Owner = viewer, Name = name, Social = social };
			clans[c.Id] = c;
			members[me] = new Member { Social = social, User = viewer, Clan = c.Id, Role = 1 };
			invites.Remove(me);
			row = ClanRow(c);
			row["clan_id"] = c.Id.ToString();
			return Row(row);
		case "remove_me_clan":
			c = clans[Mine(mine).Clan];
			bool owner = Owns(c, social, viewer);
			members.Remove(me);
			if (owner && clans.Remove(c.Id))
				foreach (Dictionary<string, Member> d in new[] { members, invites })
					foreach (string k in d.Where(p => p.Value.Clan == c.Id).Select(p => p.Key).ToList())
						d.Remove(k);
			return Row(new Dictionary<string, string> { { "clan_id", c.Id.ToString() }, { "deleted", owner ? "1" : "0" } });
		case "get_clan_users":
			c = Find(r);
			return Rows(members.Values.Where(o => o.Clan == c.Id).Select(MemberRow));
		case "get_clan_invite_requests":
			c = Find(r);
			return Rows(invites.Values.Where(o => o.Clan == c.Id).Select(MemberRow));
		case "set_clan_invite_request":
		case "invite_clan_user":
		case "remove_clan_user":
		case "set_clan_user_role":
			if (mine == null || !Owns(clans[mine.Clan], social, viewer))
				throw new Refused(3, "not a clan's owner");
			long user;
			if (!long.TryParse(r.Get("user_id"), out user) || user == 0)
				throw new Refused(1, "bad user_id");
			string key = social + "/" + user;
			m = members.GetValueOrDefault(key);
			if (cmd == "set_clan_invite_request")
			{
				if (!invites.TryGetValue(key, out inv) || inv.Clan != mine.Clan)
					throw new Refused(2, "no request from that user");
				invites.Remove(key);
				bool accept = r.Get("status") == "1";
				if (accept && m != null)
					throw new Refused(4, "user already in a clan");
				if (accept)
					members[key] = new Member { Social = social, User = user, Clan = mine.Clan };
				row = MemberRow(inv);
				row["status"] = accept ? "1" : "0";
				return Row(row);
			}
			if (cmd == "invite_clan_user")
			{
				if (m != null)
					throw new Refused(4, "user already in a clan");
				invites.Remove(key);
				members[key] = m = new Member { Social = social, User = user, Clan = mine.Clan };
				return Row(MemberRow(m));
			}
			if (m == null || m.Clan != mine.Clan)
				throw new Refused(2, "not a member of the clan");
			if (user == viewer)
				throw new Refused(3, "not for the owner");
			if (cmd == "remove_clan_user")
				members.Remove(key);
			else if (!int.TryParse(r.Get("clan_role"), out m.Role))
				throw new Refused(1, "bad clan_role");
			return Row(MemberRow(m));
		case "get_me_invite_request":
		case "remove_me_invite_request":
			if (!invites.TryGetValue(me, out inv))
				throw new Refused(2, "no request");
			if (cmd == "remove_me_invite_request")
				invites.Remove(me);
			return Row(MemberRow(inv));
		case "create_me_invite_request":
			if (mine != null)
				throw new Refused(4, "already in a clan");
			invites[me] = inv = new Member { Social = social, User = viewer, Clan = Find(r).Id };
			return Row(MemberRow(inv));
		case "get_achievements":
			c = clans[Mine(mine).Clan];
			return Row(AchievRow(c, c.Achievements.Keys));
		case "get_clan_achievements":
			c = Find(r);
			return Row(AchievRow(c, Json<string[]>(r)));
		case "set_clan_achievements":
			c = Find(r);
			Dictionary<string, long> values = Json<Dictionary<string, long>>(r);
			Add(c, values, r.Get("is_add") == "1");
			return Row(AchievRow(c, values.Keys));
		case "add_clan_achievements_async":
			List<Dictionary<string, string>> done = new List<Dictionary<string, string>>();
			foreach (KeyValuePair<int, Dictionary<string, long>> p in Json<Dictionary<int, Dictionary<string, long>>>(r))
				if (clans.TryGetValue(p.Key, out c))
				{
					Add(c, p.Value, true);
					done.Add(AchievRow(c, p.Value.Keys));
				}
			return Rows(done);
		case "get_clans_rand":
		case "get_clans_top_achievements":
			int count;
			if (!int.TryParse(r.Get("count"), out count) || count < 0)
				throw new Refused(1, "bad count");
			IEnumerable<ClanRec> list = clans.Values.Where(o => o.Social == social);
			if (cmd == "get_clans_rand")
				return Rows(list.OrderBy(o => Random.Shared.Next()).Take(count).Select(o => ClanRow(o)));
			names = Json<string[]>(r);
			if (names.Length == 0)
				throw new Refused(1, "no fields");
			IOrderedEnumerable<ClanRec> top = list.OrderByDescending(o => o.Achievements.GetValueOrDefault(names[0]));
			foreach (string n in names.Skip(1))
				top = top.ThenByDescending(o => o.Achievements.GetValueOrDefault(n));
			return Rows(top.Take(count).Select(o => ClanRow(o, names)));
		default:
			throw new Refused(1, "unknown cmd '" + cmd + "'");
		}
	}

	static Member Mine(Member mine)
	{
		if (mine == null)
			throw new Refused(2, "not in a clan");
		return mine;
	}

	static bool Owns(ClanRec c, string social, long viewer)
	{
		return c.Owner == viewer && c.Social == social;
	}

	ClanRec Find(Req r)
	{
		int id;
		ClanRec c;
		if (!int.TryParse(r.Get("clan_id"), out id) || !clans.TryGetValue(id, out c))
			throw new Refused(2, "no clan '" + r.Get("clan_id") + "'");
		return c;
	}

	static T Json<T>(Req r) where T : class
	{
		T value = null;
		try
		{
			value = JsonSerializer.Deserialize<T>(r.Get("fields"));
		}
		catch (JsonException)
		{
		}
		if (value == null)
			throw new Refused(1, "bad fields");
		return value;
	}

	static void Add(ClanRec c, Dictionary<string, long> values, bool add)
	{
		foreach (KeyValuePair<string, long> v in values)
			c.Achievements[v.Key] = (add ? c.Achievements.GetValueOrDefault(v.Key) : 0) + v.Value;
	}

	// the fields set by set_clan_info, the achievements named, then the clan's own fields
	Dictionary<string, string> ClanRow(ClanRec c, params string[] names)
	{
		Dictionary<string, string> row = new Dictionary<string, string>(c.Info);
		foreach (string n in names)
			row[n] = c.Achievements.GetValueOrDefault(n).ToString();
		row["id"] = c.Id.ToString();
		row["name"] = c.Name;
		row["social"] = c.Social;
		row["owner_id"] = c.Owner.ToString();
		row["users_count"] = members.Values.Count(o => o.Clan == c.Id).ToString();
		return row;
	}

	static Dictionary<string, string> MemberRow(Member m)
	{
		return new Dictionary<string, string> { { "user_id", m.User.ToString() }, { "social", m.Social }, { "clan_id", m.Clan.ToString() }, { "clan_role", m.Role.ToString() } };
	}

	static Dictionary<string, string> AchievRow(ClanRec c, IEnumerable<string> names)
	{
		Dictionary<string, string> row = new Dictionary<string, string> { { "clan_id", c.Id.ToString() } };
		foreach (string n in names)
			row[n] = c.Achievements.GetValueOrDefault(n).ToString();
		return row;
	}

	static Reply Row(Dictionary<string, string> row)
	{
		return Reply.Json(new { response = new { row } });
	}

	static Reply Rows(IEnumerable<Dictionary<string, string>> rows)
	{
		return Reply.Json(new { response = new { rows = rows.ToList() } });
	}
}
