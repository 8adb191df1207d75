/*
 * Drives the start-up flow through a Session, which takes text commands such as wait, tap, send
 * and key and returns the printed output as a string. Tests check that output together with the
 * engine's loaded level name, the host's object list and the last level asked for. Each test opens
 * its own Session, and the menu tests first wait and tap their way into the GameMode scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Start-up, the loading screen, the title and the mode menu.</summary>
	public class StartTests
	{
		[Fact]
		public void StartUpSetsTheDeviceAndLoadsSceneOne()
		{
			using (Session s = new Session())
			{
				Assert.Equal("Loading", Application.loadedLevelName);
				Assert.Equal("sleepTimeout NeverSleep, targetFrameRate 60, antiAliasing 0, GPU \"Stand-in renderer\", menu font filter Point",
					s.Run("settings").Trim());
			}
		}

		[Fact]
		public void AntiAliasingIsSetOnlyOnTheGpuFamilyItNames()
		{
			// The trailing comma keeps a value such as 40 from passing as 4.
			using (Session s = new Session(gpu: "PowerVR SGX 543MP2"))
				Assert.Contains("antiAliasing 4,", s.Run("settings"));
		}

		[Fact]
		public void LoadingScreenFitsTheScreenHeightAndGoesOnToTheTitleWithOneLoader()
		{
			using (Session s = new Session(width: 640, height: 960))
			{
				// 960 high against 768: the 1024x768 picture is drawn at 1.25 times, centred.
				Assert.Contains("/titleBack picture title_back inset (-640, -480, 1280x960)", s.Run("step", "show"));
				// Exactly one loader object may exist, so a second asynchronous load would fail
				// here.
				Assert.Single(EngineHost.AllObjects(), g => g.name == "LoadAsyncObj");
				Assert.Contains("scene: Title", s.Run("wait 0.5"));
			}
		}

		[Fact]
		public void TitleTapFadesOutIntoTheModeMenuAndASecondTapDoesNothingMore()
		{
			using (Session s = new Session())
			{
				s.Run("wait 4");
				Assert.Equal("Title", Application.loadedLevelName);
				s.Run("tap 100 100");
				// Counting one-shot audio objects shows whether the second tap played another
				// button sound.
				Assert.Single(EngineHost.AllObjects(), g => g.name == "One shot audio");
				// During the fade-out: no second button sound, no second load.
				s.Run("tap 100 100");
				Assert.Single(EngineHost.AllObjects(), g => g.name == "One shot audio");
				// One second in, the fade is still running, so the new scene must not have loaded
				// yet.
				Assert.DoesNotContain("scene: GameMode", s.Run("wait 1"));
				string after = s.Run("wait 3");
				Assert.Single(after.Split('\n'), l => l.Trim() == "scene: GameMode");
			}
		}

		[Theory]
		[InlineData("GameModeStart", "Game")]
		[InlineData("GararyModeStart", "Garary")]
		[InlineData("ScoreModeStart", "Score")]
		[InlineData("ConfigModeStart", "Config")]
		public void EachModeButtonFadesOutAndAsksForItsSceneOnce(string button, string scene)
		{
			using (Session s = new Session())
			{
				// Wait past loading and title, tap to leave the title, then wait out the fade into
				// GameMode.
				s.Run("wait 4", "tap 10 10", "wait 4");
				Assert.Equal("GameMode", Application.loadedLevelName);
				string before = s.Run("send /ControlMenu " + button, "wait 1");
				Assert.DoesNotContain("\"" + scene + "\"", before);
				// A second press, of this or any button, starts nothing more.
				string after = s.Run("send /ControlMenu GameModeStart", "send /ControlMenu ConfigModeStart", "wait 3");
				// Whichever form the host prints, only one load or scene line may appear after the
				// first press.
				Assert.Single(after.Split('\n'), l => l.Contains("LoadLevel: \"") || l.StartsWith("scene: "));
				// The first button decides the level, even though two other buttons were sent
				// after it.
				Assert.Equal(scene, EngineHost.LastLevelAsked);
			}
		}

		[Fact]
		public void WebButtonOpensTheStudioPageAndEscapeQuits()
		{
			using (Session s = new Session())
			{
				s.Run("wait 4", "tap 10 10", "wait 4");
				Assert.Contains("Application.OpenURL: http://www.studio.example/", s.Run("send /ControlMenu WebModeStart"));
				Assert.Contains("Application.Quit", s.Run("key escape", "wait 0.3"));
				Assert.True(s.Host.Finished);
			}
		}
	}
}
