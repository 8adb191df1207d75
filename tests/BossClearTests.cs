/*
 * Drives the Game and Score scenes through a Session's commands (load, wait, step, send, contact,
 * tap, show, prefs) and checks the shared GG fields, the text that show and prefs return, and
 * objects found by path. It covers the boss's entrance, the drain of its bar and its retreat, the
 * small boss and a bullet, the fall and the scored clear, and the stored ranking with the ranking
 * screen. Each test opens its own Session in a using block.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	/// <summary>The boss, the clear with its ranking, and the ranking screen.</summary>
	public class BossClearTests
	{
		[Fact]
		public void TheBossWalksInWhileItsBarFillsThenKillsDrainItAndAtHalfItWalksAway()
		{
			using (Session s = new Session())
			{
				// The normal table has run out: once the field is clear the boss comes.
				s.Run("load Game", "wait 2", "static GG.enemyLevelUpNextFlag true");
				// The 20-step cap makes a boss that never comes fail at the assert below instead
				// of looping forever.
				for (int t = 0; t < 20 && GG.gameLevel == 1; t++) { KillAll(s); s.Run("step"); }
				Assert.Equal(93, GG.gameLevel);
				// Dango sent before the boss table, subtracted later to count one pass alone.
				int sent = GG.gbGameStepEnemyCount;
				Assert.Contains("/BGM/bgm2 audio bgm2 playing", s.Run("show"));
				Transform eye = GameObject.Find("/character1/poze_obj01/A00_null_ue/eye").transform;
				s.Run("wait 3.2");
				Assert.InRange(eye.localPosition.y, 44.5f, 45.5f);
				s.Run("wait 1.5");
				Assert.Equal(94, GG.gameLevel);
				s.Run("wait 3.5");
				Assert.Equal(1, GG.bossEnegy);
				// Polls for up to 40 quarter-seconds, ten seconds in all, for the level to go back
				// to 1.
				for (int t = 0; t < 40 && GG.gameLevel != 1; t++) s.Run("wait 0.25");
				Assert.Equal(32, GameObject.Find("/Boss").transform.position.z);
				Assert.Equal(1, GG.gameLevel);
				Assert.Equal(1.5f, eye.localPosition.y, 2);
				Assert.Contains("GameBossEnegy/BossSlider slider 1", s.Run("show"));
				// One pass of the boss table sends its ten steps' 42 dango, then starts again.
				float passStart = GG.enemyLevelUpTime;
				// A changed enemyLevelUpTime marks the start of the next pass; the 400-step cap
				// bounds a pass that never ends.
				for (int t = 0; t < 400 && GG.enemyLevelUpTime == passStart; t++) { KillAll(s); s.Run("step"); }
				Assert.NotEqual(passStart, GG.enemyLevelUpTime);
				Assert.Equal(42, GG.gbGameStepEnemyCount - sent);

				// Just over half, so the next drain stops the bar at exactly 0.5, as the assert
				// below expects.
				GG.bossEnegy = 0.505f;
				for (int t = 0; t < 20 && !GG.bossReturnFlag; t++) { KillAll(s); s.Run("wait 0.2"); }
				Assert.Equal(0.5f, GG.bossEnegy);
				Assert.True(GG.bossReturnFlag);
				Assert.False(GG.bossFlag);
				s.Run("wait 6");
				Assert.False(GG.bossReturnFlag);
				Assert.Contains("/BGM/bgm1 audio bgm1 playing", s.Run("show"));
				for (int t = 0; t < 20 && GG.gbGameLevel == 0; t++) { KillAll(s); s.Run("step"); }
				Assert.Equal(1, GG.gbGameLevel);
			}
		}

		[Fact]
		public void TheSmallBossTakesItsMessagesAndABulletHurtsThePlayer()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 2");
				GameObject.Find("/Player").GetComponent<Character_Script>().makeBossDango(0, 5);
				s.Run("step");
				GameObject dango = GameObject.Find("/Skeletons/bossDango");
				Assert.Equal(5, dango.transform.position.x, 1);
				s.Run("send /Skeletons/bossDango InflictDamage 50");
				Assert.Equal("boss_dango_damaged", dango.GetComponent<EnemyController>().coa.sharedMaterial.name);
				s.Run("send /Skeletons/bossDango barrierAnime", "step");
				Assert.True(dango.GetComponent<EnemyController>().dango.animation.IsPlaying("dango_rota"));
				Object.Instantiate(Player.Scenes.Bullet).name = "Bullet";
				s.Run("contact Bullet /Player");
				Assert.Equal(0.9f, GG.enegyValue, 3);
			}
		}

		[Fact]
		public void AtZeroTheBossFallsAndTheClearCountsRanksAndStoresTheRun()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 2");
				// A bar this low is emptied by the kills that follow.
				GG.bossFlag = true; GG.gbGameLevel = 1; GG.bossEnegy = 0.003f;
				KillAll(s);
				Assert.True(GG.enemyLastEndFlag);
				GG.gbscore = 500; GG.lazerKaisu = 3; GG.enegyValue = 0.4f; GG.barrierKaisu = 2;
				s.Run("wait 3");
				Assert.Equal(103, GG.gameLevel);
				Assert.Single(EngineHost.AllObjects(), g => g.name == "BossDust(Clone)");
				s.Run("wait 6.2");
				// 500 + 3 x 100 + 0.4 x 1000 - 2 x 100 = 1000: rank B.
				Assert.Equal(106, GG.gameLevel);
				Assert.Equal("B", GameObject.Find("RankSprite").GetComponent<UISprite>().spriteName);
				Assert.Contains("gameRank = 3", s.Run("prefs"));
				Assert.Contains("ranking1 = 1000", s.Run("prefs"));
				Assert.Contains("rankingNew1 = 1", s.Run("prefs"));
				Assert.Contains("gbmaxscore = 1000", s.Run("prefs"));
				for (int i = 0; i < 5; i++) s.Run("tap 10 10", "step");
				string shown = s.Run("show");
				foreach (string l in new[] { "ClearScore label \"0500\"", "ClearBarrier label \"0200\"", "ClearLaser label \"0300\"", "ClearEnergy label \"0400\"", "ClearTotal label \"1000\"" })
					Assert.Contains(l, shown);
				s.Run("wait 2");
				Assert.Equal(109, GG.gameLevel);
				// The clear screen holds the game at timeScale 0 until GameClear is sent, which
				// brings it back to 1.
				Assert.Equal(0, Time.timeScale);
				Assert.Equal(370, GameObject.Find("GetFigure").transform.localPosition.x);
				Assert.Contains("scene: GameMode", s.Run("send /SystemMain GameClear", "step"));
				Assert.Equal(1, Time.timeScale);
				s.Run("wait 4", "send /ControlMenu GameModeStart", "wait 4");
				Assert.Equal("Game", Application.loadedLevelName);
			}
		}

		[Fact]
		public void ALowerSecondClearKeepsTheBestScoreAndTakesTheSecondPlace()
		{
			using (Session s = new Session())
			{
				foreach (int total in new[] { 1000, 800 })
				{
					GG.gbmaxscore = 0; // as in a new start of the game
					s.Run("load Game", "wait 2");
					GG.gbscore = total; GG.lazerKaisu = 0; GG.enegyValue = 0; GG.barrierKaisu = 0;
					// Level 104 skips the fight, so one step ranks the totals set just above.
					GG.gameLevel = 104;
					s.Run("step");
				}
				string prefs = s.Run("prefs");
				Assert.Contains("gbmaxscore = 1000", prefs);
				Assert.Contains("ranking1 = 1000", prefs);
				Assert.Contains("ranking2 = 800", prefs);
				Assert.Contains("gameRank = 3", prefs);
			}
		}

		[Fact]
		public void TheRankingScreenShowsTheBestFiveAndTheNewMarkOnce()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 2");
				GG.gbscore = 750; GG.lazerKaisu = 0; GG.enegyValue = 0; GG.barrierKaisu = 0;
				GG.gameLevel = 104;
				string shown = s.Run("step", "load Score", "step", "show");
				Assert.Contains("Rank1/Score label \"0750\"", shown);
				Assert.Contains("Rank1/New sprite new", shown);
				// The year label comes from the clock, so the expected text is built from
				// DateTime.Now rather than a fixed year.
				Assert.Contains("Rank1/Year label \"" + System.DateTime.Now.ToString("yyyy") + "\"", shown);
				Assert.Contains("Rank2/NoData label \"----\"", shown);
				Assert.DoesNotContain("Rank2/Score", shown);
				// The Rank1 NoData label placed at x 5000 is allowed; any other Rank1 NoData line
				// fails the check.
				Assert.DoesNotContain("Rank1/NoData", shown.Replace("Rank1/NoData label \"----\" at (5000", ""));
				// Reloading the scene shows no New mark, so the mark appears only the first time.
				Assert.DoesNotContain("New sprite", s.Run("load Score", "step", "show"));
			}
		}
	}
}
