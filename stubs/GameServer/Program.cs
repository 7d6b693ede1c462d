// Stand-in for the game's web server, which can't be had here: starts GameServer (GameServer.cs)
// on 127.0.0.1 and runs until standard input closes or Ctrl+C.
using System;
using System.Threading;

namespace GameServerStub
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string text = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
			int port = 18080;
			if (!string.IsNullOrEmpty(text) && (!int.TryParse(text, out port) || port < 1 || port > 65535))
			{
				Console.Error.WriteLine("bad port: " + text);
				return 2;
			}
			using (var server = new GameServer(port))
			using (var done = new ManualResetEventSlim())
			{
				Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
				server.Start();
				Console.WriteLine("Game server stand-in listening on http://127.0.0.1:" + port + "/ (Ctrl+C or end of input stops it)");
				new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
				done.Wait();
			}
			return 0;
		}
	}
}
