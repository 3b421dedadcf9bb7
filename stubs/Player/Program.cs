// The Unity player stand-in's start: dotnet run --project stubs/Player -- [--scene NAME] [--script FILE] [--server URL]
// VR WORLD's Intro-Scene is the default. For the app scenes the server stand-in is started on this machine
// (unless --server names one) and every http(s) request of the app goes to it.
using System;
using System.IO;
using UnityEngine;

namespace UnityPlayer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string scene = "Intro-Scene", script = null, server = null;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--scene") scene = args[i + 1];
				else if (args[i] == "--script") script = args[i + 1];
				else if (args[i] == "--server") server = args[i + 1];
			}
			if (!scene.StartsWith("Proto-")) WWW.serverAddress = server ?? ServerStandIn.Start();
			string data = Environment.GetEnvironmentVariable("PLAYER_DATA") ?? Path.Combine(Path.GetTempPath(), "unity-player");
			ScenePlayer player = new ScenePlayer(data, Console.Out);
			player.Load(scene);
			using (TextReader input = script == null ? Console.In : new StreamReader(script)) player.Run(input);
			if (server == null && !scene.StartsWith("Proto-")) ServerStandIn.Stop();
			return 0;
		}
	}
}
