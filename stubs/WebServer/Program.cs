// Stands in for the game's web back end (the HTTP server behind the builds, profile and clan URLs):
// a console server on http://127.0.0.1:PORT/ keeping its builds, profiles and clans in the data file FILE: written
// when they change, read back at the start (no FILE: in memory only).
// Usage: WebServer PORT [KEY [FILE]]   (KEY: the secret key of the hashes, "key" if absent)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

static class Program
{
	public static string Key = "key";

	static int Main(string[] args)
	{
		int port;
		if (args.Length < 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: WebServer PORT [KEY [FILE]]");
			return 2;
		}
		if (args.Length > 1)
			Key = args[1];
		string file = args.Length > 2 ? args[2] : null;
		Data data = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(file), Reply.options) : new Data();
		string saved = JsonSerializer.Serialize(data, Reply.options);
		string prefix = "http://127.0.0.1:" + port + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		Console.WriteLine("WebServer listening on " + prefix);

		while (true)
		{
			HttpListenerContext ctx = listener.GetContext();
			Req req = new Req(ctx.Request);
			Reply reply;
			try
			{
				switch (req.Path)
				{
				case "/builds": reply = data.builds.Handle(req); break;
				case "/profile/save": reply = data.profiles.Save(req); break;
				case "/profile/load": reply = data.profiles.Load(req); break;
				case "/clan": reply = data.clans.Handle(req); break;
				default: reply = new Reply(404, "not found"); break;
				}
			}
			catch (Refused e)
			{
				reply = Reply.Json(new { error = new { message = e.Message, code = e.Code } });
			}
			catch (Exception e)
			{
				reply = new Reply(500, e.Message);
			}
			string now = file != null ? JsonSerializer.Serialize(data, Reply.options) : saved;
			if (now != saved)
				File.WriteAllText(file, saved = now);
			string cmd = req.Get("cmd") != "" ? " cmd=" + req.Get("cmd") : "";
			Console.WriteLine(req.Method + " " + req.Path + cmd + " -> " + reply.Status + " " + (reply.Body.Length > 100 ? reply.Body.Substring(0, 100) + "..." : reply.Body));
			byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
			ctx.Response.StatusCode = reply.Status;
			ctx.Response.ContentType = (reply.Body.StartsWith("{") ? "application/json" : "text/plain") + "; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.Close();
		}
	}

	// MD5, lowercase hex, of the UTF-8 bytes: the game's Md5Sum
	public static string Md5(string s)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(s)));
	}
}

// What the back end keeps (the data file's content)
class Data
{
	public Builds builds = new Builds();
	public Profiles profiles = new Profiles();
	public Clans clans = new Clans();
}

record Reply(int Status, string Body)
{
	public static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	public static Reply Json(object o)
	{
		return new Reply(200, JsonSerializer.Serialize(o, options));
	}
}

// Thrown to answer {"error":{"message":"...","code":N}}
class Refused : Exception
{
	public int Code;

	public Refused(int code, string message) : base(message)
	{
		Code = code;
	}
}

// The fields of a request: the query (raw, only %XX undone) and a form body (URL-decoded)
class Req
{
	public string Method, Path;
	Dictionary<string, string> fields = new Dictionary<string, string>();

	public Req(HttpListenerRequest r)
	{
		Method = r.HttpMethod;
		string raw = r.RawUrl;
		int q = raw.IndexOf('?');
		Path = q < 0 ? raw : raw.Substring(0, q);
		if (q >= 0)
			Add(raw.Substring(q + 1), Uri.UnescapeDataString);
		if (r.HasEntityBody)
			using (StreamReader reader = new StreamReader(r.InputStream, Encoding.UTF8))
				Add(reader.ReadToEnd(), WebUtility.UrlDecode);
	}

	void Add(string text, Func<string, string> decode)
	{
		foreach (string part in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = part.IndexOf('=');
			fields[decode(eq < 0 ? part : part.Substring(0, eq))] = eq < 0 ? "" : decode(part.Substring(eq + 1));
		}
	}

	public string Get(string name)
	{
		return fields.GetValueOrDefault(name, "");
	}
}
