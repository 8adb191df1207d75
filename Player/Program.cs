using System;
using System.Globalization;
using System.IO;

namespace Player
{
	public static class Program
	{
		// Player [--prefs FILE] [--screen WxH] [--gpu NAME] [--feed-host PORT] [--build game|tank]; then
		// typed commands on stdin. --feed-host starts the feed host stand-in on 127.0.0.1:PORT; the
		// game reaches it when http_proxy points there.
		public static int Main(string[] args)
		{
			string prefs = "PlayerPrefs.txt", build = "game", gpu = null;
			StandIns.FeedHost feed = null;
			int w = 1024, h = 768;
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--prefs") prefs = args[i + 1];
				else if (args[i] == "--build") build = args[i + 1];
				else if (args[i] == "--gpu") gpu = args[i + 1];
				else if (args[i] == "--feed-host") feed = new StandIns.FeedHost(StandIns.FeedHost.DefaultFolder, int.Parse(args[i + 1]));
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
			if (feed != null) feed.Dispose();
			return 0;
		}
	}
}
