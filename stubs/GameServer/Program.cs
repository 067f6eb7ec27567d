// Stand-in of the game's server: listens on 127.0.0.1 at the port of the client's game_server_host
// (src/Resources/Configs/socialConfig.cfg) and answers from the player file it ships.
// Usage: dotnet run --project stubs/GameServer [-- --queue N] (N players ahead in the login queue).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int queue = 0;
			if (args.Length == 2 && args[0] == "--queue")
				queue = int.Parse(args[1]);
			string host = ReadHost(Path.Combine(FindRoot(), "src", "Resources", "Configs", "socialConfig.cfg"));
			string player = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "player.json"));
			using (var server = new Server(host.TrimEnd('/') + "/", player, queue))
			{
				server.Start();
				Console.WriteLine("Game server stand-in on {0}; Ctrl+C stops it.", host);
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}

		/// <summary>
		/// The value of game_server_host in the client's settings file.
		/// </summary>
		private static string ReadHost(string settingsFile)
		{
			foreach (string line in File.ReadAllLines(settingsFile))
			{
				string[] parts = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 2 && parts[0] == "game_server_host")
					return parts[1].Trim();
			}
			throw new InvalidDataException("No game_server_host in " + settingsFile);
		}

		private static string FindRoot()
		{
			foreach (string start in new string[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					if (File.Exists(Path.Combine(dir.FullName, "src", "Castle.csproj")))
						return dir.FullName;
				}
			}
			throw new DirectoryNotFoundException("The repository's root (src/Castle.csproj) was not found.");
		}
	}
}
