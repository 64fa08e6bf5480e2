// The host starts the game's web back end stand-in (stubs/WebServer) on 127.0.0.1 beside the game, keeping its data in
// DataFile(port), beside the player's prefs file, so that the next start on the same port finds it.
using System;
using System.Diagnostics;
using System.IO;

public static class BackEnd
{
	public static string DataFile(int port)
	{
		return Path.Combine(Path.GetTempPath(), "survival-backend-" + port + ".json");
	}

	public static Process Start(int port, string key)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "WebServer.dll") + "\" " + port + " " + key + " \"" + DataFile(port) + "\"")
		{
			RedirectStandardOutput = true,
			UseShellExecute = false
		};
		Process server = Process.Start(info);
		string line = server.StandardOutput.ReadLine();
		if (line == null || !line.StartsWith("WebServer listening"))
		{
			if (!server.HasExited)
				server.Kill();
			server.Dispose();
			throw new InvalidOperationException("the web back end did not start on port " + port);
		}
		server.StandardOutput.ReadToEndAsync();
		AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (!server.HasExited) server.Kill(); };
		return server;
	}
}
