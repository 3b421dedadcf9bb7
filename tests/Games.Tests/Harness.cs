using System;
using System.IO;
using UnityEngine;
using UnityPlayer;

// The engine is one static world: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Games.Tests
{
	/// <summary>Starts the player on a scene with a fresh data folder, as the start command does.</summary>
	public static partial class Harness
	{
		public static StringWriter Log;

		public static ScenePlayer Start(string scene, string dataFolder = null)
		{
			Log = new StringWriter();
			// Without a data folder each start gets a new empty one under the temp path, so saved
			// keys from an earlier test never carry over.
			ScenePlayer player = new ScenePlayer(dataFolder ?? Path.Combine(Path.GetTempPath(), "games-tests", Guid.NewGuid().ToString("N")), Log);
			player.Load(scene);
			return player;
		}

		/// <summary>Starts the server stand-in with a fresh store, then the player on an app scene.</summary>
		public static ScenePlayer StartApp(string scene)
		{
			// Stopping first drops the previous store.
			ServerStandIn.Stop();
			WWW.serverAddress = ServerStandIn.Start();
			return Start(scene);
		}

		public static T Get<T>(string path) where T : Component { return SceneTable.Lookup(path).GetComponent<T>(); }
	}
}
