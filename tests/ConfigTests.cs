/*
 * Drives the config screen, scene returns, screen fitting, clock, banner, news feed and screenshot
 * through typed Session commands, then checks the printed lines or the engine state left behind.
 * Each test opens its own Session, which starts a PlayerHost with a fresh prefs file unless it is
 * given one. ModeMenu steps from the start to the mode menu. One FeedHost is built when the class
 * is first used, and HttpClient's default proxy points at it. The news test swaps the folder that
 * host serves from and must put it back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using StandIns;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Config, going back, screen fitting, clock, banner, news feed, screenshot.</summary>
	public class ConfigTests
	{
		// One feed host for the process: the proxy setting is read once, as a process reads http_proxy.
		static readonly FeedHost feed = StartFeed();
		/// <summary>
		/// The proxy address is built from f.Port after construction, so it follows the port the
		/// host reports rather than the 0 passed in.
		/// </summary>
		static FeedHost StartFeed()
		{
			FeedHost f = new FeedHost(FeedHost.DefaultFolder, 0);
			System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:" + f.Port);
			return f;
		}

		/// <summary>
		/// Waits 4 s, taps near the top-left corner at (10, 10) and waits 4 s again, then returns
		/// the same session so calls can be chained.
		/// </summary>
		static Session ModeMenu(Session s) { s.Run("wait 4", "tap 10 10", "wait 4"); return s; }

		[Fact]
		public void ConfigShowsStoredValuesDrivesTheMusicAndIsKeptForTheNextStart()
		{
			// Kept outside the first using so the second Session reopens the same prefs file and
			// sees what the first one stored.
			string prefs;
			using (Session s = new Session())
			{
				prefs = s.PrefsPath;
				ModeMenu(s).Run("send /ControlMenu ConfigModeStart", "wait 8");
				string shown = s.Run("show");
				Assert.Contains("ConfigPanel/BGM Slider slider 0.5", shown);
				Assert.Contains("ConfigPanel/BGM checkbox on", shown);
				// Defaults: the slider at 0.5 and the checkbox on match the config music playing
				// at volume 0.5.
				Assert.Contains("/SystemMain audio bgm_config playing, volume 0.5", shown);
				shown = s.Run("set \"/UI Root/Camera/Anchor/ConfigPanel/BGM Slider\" 0.8",
					"set \"/UI Root/Camera/Anchor/ConfigPanel/BGM\" off", "set \"/UI Root/Camera/Anchor/ConfigPanel/Effect\" off", "show");
				// Turning BGM off mutes rather than stops: the track keeps playing at the new 0.8
				// with "muted" added, and Effect off clears GG.ggParticleFlag.
				Assert.Contains("/SystemMain audio bgm_config playing, volume 0.8, muted", shown);
				Assert.False(GG.ggParticleFlag);
				Assert.Contains("scene: GameMode", s.Run("send /SystemMain GoTitleFromConfig", "wait 4"));
				// The value must already be stored once the scene has gone back to GameMode.
				Assert.Contains("bgm_vol = 0.8", s.Run("prefs"));
			}
			using (Session s = new Session(prefs))
			{
				// One step after the load is enough for the panel to show the stored slider, both
				// checkboxes and the muted music.
				string shown = s.Run("load Config", "step", "show");
				Assert.Contains("ConfigPanel/BGM Slider slider 0.8", shown);
				Assert.Contains("ConfigPanel/Effect checkbox off", shown);
				Assert.Contains("ConfigPanel/BGM checkbox off", shown);
				Assert.Contains("/SystemMain audio bgm_config playing, volume 0.8, muted", shown);
			}
		}

		[Fact]
		public void GoingBackRestoresThePausedTimeScaleOrForcesNormalSpeed()
		{
			using (Session s = new Session())
			{
				s.Run("load Config", "wait 4", "send /SystemMain GamePause");
				Assert.Equal(0, Time.timeScale);
				// Nothing moves while paused; GoTitle brings back the speed from before the pause.
				s.Run("send /SystemMain GoTitle");
				Assert.Equal(1, Time.timeScale);
				Assert.Contains("scene: GameMode", s.Run("wait 4"));

				s.Run("load Config", "wait 4");
				// Set directly rather than through GamePause: GoTitleFromGarary still leaves 1, so
				// this route forces normal speed instead of restoring 0.5.
				Time.timeScale = 0.5f;
				s.Run("send /SystemMain GoTitleFromGarary");
				Assert.Equal(1, Time.timeScale);
				Assert.Contains("scene: GameMode", s.Run("wait 4"));
			}
		}

		[Fact]
		public void ScreenFittingScalesTheLayoutForTheScreen()
		{
			// The expected values imply a factor of 2 for this screen: Title is scaled by 2,
			// Back's -414 is 207 doubled, and Background is stretched to exactly 640 by 960.
			using (Session s = new Session(width: 640, height: 960))
			{
				string objects = s.Run("load Config", "wait 1", "objects");
				Assert.Contains("Title at (0.0, 400.0, 0.0) scale (2.0, 2.0, 2.0) [FixNGUI", objects);
				Assert.Contains("Background at (0.0, 0.0, 0.0) scale (640.0, 960.0, 1.0) [FullScreen]", objects);
				Assert.Contains("Effect at (-160.0, 0.0, 0.0) scale (2.0, 2.0, 2.0)", objects);
				Assert.Contains("BGM Slider at (40.0, 120.0, 0.0) scale (2.0, 2.0, 1.0)", objects);
				Assert.Contains("SE Slider at (80.0, 120.0, 0.0) scale (2.0, 2.0, 2.0)", objects);
				Assert.Contains("ViewCam at (20.0, 40.0, 0.0)", objects);
				// The back button slides in from one screen width right to the middle, 207 base units down.
				Assert.Contains("Back at (320.0, -414.0, 0.0)", objects);
				GameObject cam = GameObject.Find("/Main Camera");
				cam.transform.position = new Vector3(5, 3, 7);
				s.Run("step");
				// One step later x and z are forced back to 0 and -10, while the y of 3 set here
				// stays.
				Assert.Equal(new Vector3(0, 3, -10), cam.transform.position);
			}
		}

		[Fact]
		public void ClockShowsHoursAndMinutesWithTheColonBlinkingEachSecond()
		{
			using (Session s = ModeMenu(new Session()))
			{
				// Each check waits 1.1 s, so it falls in a new second: colon, then a space, then
				// the colon again.
				Assert.Matches(new Regex("/ClockLabel label \"\\d\\d:\\d\\d\""), s.Run("step", "show"));
				Assert.Matches(new Regex("/ClockLabel label \"\\d\\d \\d\\d\""), s.Run("wait 1.1", "show"));
				Assert.Matches(new Regex("/ClockLabel label \"\\d\\d:\\d\\d\""), s.Run("wait 1.1", "show"));
			}
		}

		[Fact]
		public void BannerAtTheBottomOpensTheMakersPage()
		{
			using (Session s = ModeMenu(new Session()))
			{
				// 1024 wide: the 200-high banner is drawn 160 high along the bottom edge.
				Assert.Contains("gui button  (0,608 1024x160)", s.Run("show"));
				// The button rectangle runs from 608 to 768 measured from the top, so a click at y
				// 10 lands in it and y 300 does not; click counts from the bottom edge.
				Assert.DoesNotContain("OpenURL", s.Run("click 500 300"));
				Assert.Contains("Application.OpenURL: http://www.maker.example/", s.Run("click 500 10"));
			}
		}

		[Fact]
		public void NewsFeedFillsTheTextAndTheLinkOpensOnlyWhenItIsAWebAddress()
		{
			// A fresh temp folder with an empty rss subfolder: with no feed file the loader shows
			// "error" and webAccess falls back to the studio page.
			string folder = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "rss"));
			feed.Folder = folder;
			try
			{
				using (Session s = ModeMenu(new Session()))
				{
					Assert.Contains("/News text \"error\"", s.Run("send /SystemMain xmlLoader", "show"));
					Assert.Contains("OpenURL: http://www.studio.example/", s.Run("send /SystemMain webAccess"));

					File.WriteAllText(Path.Combine(folder, "rss", "test.xml"),
						"<statuses><status><text>one</text></status><other><text>no</text></other><status><text>two</text></status></statuses>");
					Assert.Contains("/News text \"one\\ntwo\"", s.Run("send /SystemMain xmlLoader", "show"));
					Assert.Contains("gui label \"News\"", s.Run("show"));

					File.WriteAllText(Path.Combine(folder, "rss", "url.xml"), "<statuses><status><text>https://news.example/a</text></status></statuses>");
					Assert.Contains("OpenURL: https://news.example/a", s.Run("send /SystemMain webAccess"));
					// An ftp address is not taken as a web address, so webAccess opens the studio
					// page again.
					File.WriteAllText(Path.Combine(folder, "rss", "url.xml"), "<statuses><status><text>ftp://news.example/a</text></status></statuses>");
					Assert.Contains("OpenURL: http://www.studio.example/", s.Run("send /SystemMain webAccess"));
				}
			}
			finally { feed.Folder = FeedHost.DefaultFolder; }
		}

		[Fact]
		public void ScreenshotWritesABlankPictureOfTheScreensSize()
		{
			using (Session s = ModeMenu(new Session(width: 640, height: 960)))
			{
				// Deleted first so the bytes read below can only come from this capture in the
				// working directory.
				File.Delete("ss.png");
				Assert.Contains("Application.CaptureScreenshot: ss.png (640x960)", s.Run("send /SystemMain ScreenShot"));
				byte[] png = File.ReadAllBytes("ss.png");
				// PNG signature first; after the 8-byte signature, the 4-byte chunk length and the
				// 4-byte IHDR type, bytes 16 to 19 and 20 to 23 hold the big-endian width and
				// height.
				Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
				Assert.Equal(640, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
				Assert.Equal(960, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
			}
		}
	}
}
