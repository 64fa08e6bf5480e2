// Stands in for the profile part of the game's web back end:
// GET /profile/save?viewer_id=..&license=..&...&gm_camp=..&hash=.. (SaveProfile.UpdateScores; hash = MD5 of the
// values in that order followed by the key) answers "ok", or 403 "bad hash" / 400 "bad NAME" storing nothing;
// GET /profile/load?viewer_id=ID answers the stored profile as JSON, or the defaults of a profile never saved.
using System.Collections.Generic;

class Profiles
{
	static readonly string[] Names = { "viewer_id", "license", "ban", "admin", "gametime", "vip", "pcid",
		"item_slot", "item_count", "hero_status", "money", "gold", "gm_arena", "gm_camp" };
	static readonly HashSet<string> Texts = new HashSet<string> { "viewer_id", "pcid", "item_slot", "item_count", "hero_status" };

	public Dictionary<string, Dictionary<string, string>> stored = new Dictionary<string, Dictionary<string, string>>();

	public Reply Save(Req r)
	{
		string signed = "";
		foreach (string n in Names)
			signed += r.Get(n);
		if (Program.Md5(signed + Program.Key) != r.Get("hash"))
			return new Reply(403, "bad hash");
		Dictionary<string, string> p = new Dictionary<string, string>();
		foreach (string n in Names)
		{
			int i;
			if (!Texts.Contains(n) && !int.TryParse(r.Get(n), out i) || n == "viewer_id" && r.Get(n) == "")
				return new Reply(400, "bad " + n);
			p[n] = r.Get(n);
		}
		stored[p["viewer_id"]] = p;
		return new Reply(200, "ok");
	}

	public Reply Load(Req r)
	{
		string id = r.Get("viewer_id");
		if (id == "")
			return new Reply(400, "bad viewer_id");
		Dictionary<string, string> p;
		stored.TryGetValue(id, out p);
		Dictionary<string, object> o = new Dictionary<string, object>();
		foreach (string n in Names)
		{
			if (n == "viewer_id")
				o[n] = id;
			else if (Texts.Contains(n))
				o[n] = p != null ? p[n] : "";
			else
				o[n] = p != null ? int.Parse(p[n]) : 0;
		}
		return Reply.Json(o);
	}
}
