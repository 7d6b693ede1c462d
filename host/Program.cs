// dotnet run --project host [--data DIR]: starts the game in level 1 (the menu) and reads one command a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		string data = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".game-data");
		for (int i = 0; i + 1 < args.Length; i++)
			if (args [i] == "--data") data = args [i + 1];
		GameHost.Boot (data);
		Console.WriteLine ("level 1 loaded; saves in " + data);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null) {
			string output = GameHost.Run (line);
			if (output.Length > 0) Console.WriteLine (output.TrimEnd ());
		}
		return 0;
	}
}
