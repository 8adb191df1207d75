using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The engine's world is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A Player run in the test's process: typed commands in, printed lines out.</summary>
	public sealed class Session : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		public readonly string PrefsPath;
		public readonly PlayerHost Host;

		public Session(string prefsPath = null, int width = 1024, int height = 768, string build = "game", string gpu = null)
		{
			PrefsPath = prefsPath ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
			Host = new PlayerHost(output, PrefsPath, width, height, build, gpu);
			Host.Start();
		}
		/// <summary>Runs the commands and gives the lines they printed.</summary>
		public string Run(params string[] commands)
		{
			output.GetStringBuilder().Clear();
			foreach (string c in commands) Host.Execute(c);
			return output.ToString();
		}
		public void Dispose() { Host.Stop(); }

		public static Transform T(string path) { return GameObject.Find(path).transform; }
		public static int Count(string name) { return EngineHost.AllObjects().Count(g => g.name == name); }
		/// <summary>The shooter's walking dango.</summary>
		public static GameObject[] Dango() { return EngineHost.AllObjects().Where(g => g.name == "dango" && g.GetComponent<Skeleton_Script>()).ToArray(); }
		/// <summary>Shoots every dango (those the filter picks) until it is dead.</summary>
		public static void KillAll(Session s, Func<GameObject, bool> which = null)
		{
			int n = 0;
			foreach (GameObject d in Dango().Where(which ?? (d => true)))
			{
				d.name = "Target" + n++;
				for (int i = 0; i < 40 && d; i++) Shoot(s, d.name);
			}
		}

		/// <summary>A shot of the shooter's gun meeting the named object.</summary>
		public static void Shoot(Session s, string target)
		{
			UnityEngine.Object.Instantiate(UnityEngine.GameObject.Find("/Player").GetComponent<Character_Script>().Object_gun1).name = "Shot";
			s.Run("contact Shot " + target);
		}
	}
}
