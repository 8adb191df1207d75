using System;
using System.Globalization;
using System.IO;

namespace Player
{
	public static class Program
	{
		// Player [--prefs FILE] [--screen WxH] [--gpu NAME] [--build game|tank]; then typed commands on stdin.
		public static int Main(string[] args)
		{
			string prefs = "PlayerPrefs.txt", build = "game", gpu = null;
			int w = 1024, h = 768;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--prefs") prefs = args[i + 1];
				else if (args[i] == "--build") build = args[i + 1];
				else if (args[i] == "--gpu") gpu = args[i + 1];
				else if (args[i] == "--screen")
				{
					string[] p = args[i + 1].Split('x');
					w = int.Parse(p[0], CultureInfo.InvariantCulture); h = int.Parse(p[1], CultureInfo.InvariantCulture);
				}
			}
			PlayerHost host = new PlayerHost(Console.Out, prefs, w, h, build, gpu);
			host.Start();
			string line;
			while (!host.Finished && (line = Console.ReadLine()) != null) host.Execute(line);
			host.Stop();
			return 0;
		}
	}
}
