using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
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

		/// <summary>A shot of the shooter's gun meeting the named object.</summary>
		public static void Shoot(Session s, string target)
		{
			UnityEngine.Object.Instantiate(UnityEngine.GameObject.Find("/Player").GetComponent<Character_Script>().Object_gun1).name = "Shot";
			s.Run("contact Shot " + target);
		}
	}
}
