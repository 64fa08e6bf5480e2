// Stands in for the builds API of the game's web back end (BuildsLoaderOperationPost):
// POST /builds, form fields social, server_id, tst, cmd (get / set / del / delall), map_id, build_id,
// type, pos_x..rot_z, hash = MD5 of the same concatenation the game signs, ending with the key.
// Answers {"response":[build, ...]} or {"error":{"message":"...","code":N}}
// (codes: 1 bad hash, 2 bad or missing field / unknown cmd, 3 no such build).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

class Build
{
	public int server_id, map_id, build_id, type;
	public float pos_x, pos_y, pos_z, rot_x, rot_y, rot_z;
}

class Builds
{
	// social + "/" + server_id -> builds of every map
	public Dictionary<string, List<Build>> stored = new Dictionary<string, List<Build>>();

	static readonly string[] Axes = { "pos_x", "pos_y", "pos_z", "rot_x", "rot_y", "rot_z" };

	public Reply Handle(Req r)
	{
		string cmd = r.Get("cmd"), social = r.Get("social");
		string signed = "server_id=" + r.Get("server_id") + "social=" + social + "tst=" + r.Get("tst");
		string map = "map_id=" + r.Get("map_id");
		switch (cmd)
		{
		case "get": case "delall": signed = "cmd=" + cmd + map + signed; break;
		case "del": signed = "build_id=" + r.Get("build_id") + "cmd=del" + map + signed; break;
		case "set":
			string axes = "";
			foreach (string a in Axes)
				axes += a + "=" + r.Get(a);
			signed = "build_id=" + r.Get("build_id") + "cmd=set" + map + axes + signed + "type=" + r.Get("type");
			break;
		default: throw new Refused(2, "unknown cmd '" + cmd + "'");
		}
		if (Program.Md5(signed + Program.Key) != r.Get("hash"))
			throw new Refused(1, "bad hash");

		int server_id, map_id, build_id = 0, type = 0;
		if (!int.TryParse(r.Get("server_id"), out server_id) || !int.TryParse(r.Get("map_id"), out map_id))
			throw new Refused(2, "bad server_id or map_id");
		if ((cmd == "set" || cmd == "del") && !int.TryParse(r.Get("build_id"), out build_id))
			throw new Refused(2, "bad build_id");

		List<Build> list;
		string owner = social + "/" + server_id;
		if (!stored.TryGetValue(owner, out list))
			stored[owner] = list = new List<Build>();

		switch (cmd)
		{
		case "get":
			return Answer(list.Where(b => b.map_id == map_id));
		case "set":
			float[] v = new float[6];
			for (int i = 0; i < 6; i++)
				if (!float.TryParse(r.Get(Axes[i]), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
					throw new Refused(2, "bad " + Axes[i]);
			if (!int.TryParse(r.Get("type"), out type))
				throw new Refused(2, "bad type");
			Build b = new Build { server_id = server_id, map_id = map_id, build_id = build_id, type = type,
				pos_x = v[0], pos_y = v[1], pos_z = v[2], rot_x = v[3], rot_y = v[4], rot_z = v[5] };
			list.RemoveAll(o => o.map_id == map_id && o.build_id == build_id);
			list.Add(b);
			return Answer(new[] { b });
		default:
			// del: that build; delall: the map's builds, or every map's when map_id is -1 (BuildsLoader.Remove(server, social))
			bool all = cmd == "delall";
			List<Build> gone = list.Where(o => (all && map_id == -1 || o.map_id == map_id) && (all || o.build_id == build_id)).ToList();
			if (gone.Count == 0 && !all)
				throw new Refused(3, "no build " + build_id + " on map " + map_id);
			list.RemoveAll(gone.Contains);
			return Answer(gone);
		}
	}

	static Reply Answer(IEnumerable<Build> builds)
	{
		return Reply.Json(new { response = builds.ToArray() });
	}
}
