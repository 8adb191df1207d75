using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	/// <summary>The tank sample's own build: title, menu, cursor, and play.</summary>
	public class TankTests
	{
		// A fresh process's shared state (the shooter's small boss not cleared, energy left), put back
		// over what an earlier test in this test process left.
		static Session Tank() { GG.smallBossClearFlag = false; GG.enegyValue = 1; return new Session(build: "tank"); }
		static Session Play() { Session s = Tank(); s.Run("click 512 384", "step"); return s; }
		static Vector3 At(string path) { return GameObject.Find(path).transform.position; }

		[Fact]
		public void TitleTintsItsItemsHighlightsTheOneUnderTheMouseAndDrawsTheCursorThere()
		{
			Screen.lockCursor = true;
			using (Session s = Tank())
			{
				string shown = s.Run("step", "show");
				Assert.Contains("/Title materials Title colour (0.33, 1, 0.33, 0.9)", shown);
				Assert.True(!Screen.lockCursor && Screen.showCursor);
				Assert.Contains("/Play materials Play colour (1, 1, 1, 1)", s.Run("mouse 512 384", "show"));
				Assert.Equal(1.25f, GameObject.Find("Play").transform.localScale.x);
				shown = s.Run("mouse 100 200", "show");
				Assert.Contains("/Play materials Play colour (0.33, 1, 0.33, 0.9)", shown);
				Assert.Equal(1f, GameObject.Find("Play").transform.localScale.x);
				Assert.Contains("/Cursor picture cursor inset (-412, -216, 32x32)", shown);
			}
		}

		[Fact]
		public void PlayLoadsSceneOneAndQuitQuits()
		{
			using (Session s = Tank())
				Assert.Contains("scene: TankGame", s.Run("click 512 384"));
			using (Session s = Tank())
			{
				Assert.Contains("Application.Quit", s.Run("click 512 251"));
				Assert.True(s.Host.Finished);
			}
		}

		[Fact]
		public void PlayerSpawnsWithFullBarsMovesJumpsOnlyFromTheGroundAndFiresOnItsOwnWithTheCameraFollowing()
		{
			using (Session s = Play())
			{
				string shown = s.Run("show");
				foreach (string t in new[] { "ScoreText text \"Score: 0\"", "LifeText text \"LIFE x 3\"", "HealthText text \"IIIIIIIIII\"", "EnergyText text \"IIIIIIIIII\"", "Player(Clone) materials tank tank colour" })
					Assert.Contains(t, shown);
				Assert.True(Screen.lockCursor);
				Assert.Equal(1, Count("Enemy(Clone)"));
				s.Run("wait 0.5");
				// About three shots in half a second, each from the muzzle, flying ahead, each costing energy.
				Assert.InRange(Count("Bullet(Clone)"), 3, 4);
				Assert.True(At("Bullet(Clone)").y == 1 && At("Bullet(Clone)").z > 1.5f);
				Assert.Contains("EnergyText text \"IIIIIIIII\"", s.Run("show"));
				s.Run("axis Horizontal 1", "wait 0.5");
				Assert.True(At("Player(Clone)").x > 5);
				Assert.InRange(At("Main Camera").x, At("Player(Clone)").x - 2, At("Player(Clone)").x);
				s.Run("axis Horizontal 0", "click 0 0 1", "step 5");
				Rigidbody body = GameObject.Find("Player(Clone)").rigidbody;
				float up = body.velocity.y;
				Assert.True(up > 0 && At("Player(Clone)").y > 1);
				s.Run("click 0 0 1");
				Assert.True(body.velocity.y < up);
			}
		}

		[Fact]
		public void TheEnemyMovesByItselfAndABulletHurtsWhatItHitsExplodesAndAKillScores()
		{
			using (Session s = Play())
			{
				s.Run("wait 0.2");
				Assert.NotEqual(new Vector3(0, 0, 100), At("Enemy(Clone)"));
				// 70 health left; a bullet's 5 to 10 takes it below two thirds: the damaged material.
				s.Run("send Enemy(Clone) InflictDamage 30");
				Assert.Contains("/Enemy(Clone) materials enemy colour", s.Run("show"));
				string shown = s.Run("contact Bullet(Clone) Enemy(Clone)", "show");
				Assert.Contains("/Enemy(Clone) materials enemy_damaged colour", shown);
				Assert.Contains("/Explosion(Clone)", shown);
				// The explosion's flare ends after its half second.
				s.Run("wait 0.6");
				Assert.Equal(0, Count("Explosion(Clone)"));
				// At most 65 health left: thirteen more bullets kill it.
				for (int i = 0; i < 13; i++) s.Run("wait 0.2", "contact Bullet(Clone) Enemy(Clone)");
				Assert.Contains("ScoreText text \"Score: 100\"", s.Run("show"));
			}
		}

		[Fact]
		public void KillsScoreAndEverySixthBringsTheBigEnemyWhoseDeathDropsAHealthPowerup()
		{
			using (Session s = Play())
			{
				int kills = 0;
				for (int i = 0; i < 100 && Count("BigEnemy(Clone)") == 0; i++)
				{
					if (Count("Enemy(Clone)") == 0) { s.Run("wait 0.1"); continue; }
					// A second hit in the frame of the kill scores nothing more.
					s.Run("send Enemy(Clone) InflictDamage 500", "send Enemy(Clone) InflictDamage 500", "step");
					Assert.Contains("ScoreText text \"Score: " + ++kills * 100 + "\"", s.Run("show"));
				}
				Assert.Equal(6, kills);
				// Forty red shards fly out of each kill and fade within a second.
				Assert.Equal(0, Count("Shard(Clone)"));
				Vector3 at = At("BigEnemy(Clone)");
				s.Run("send BigEnemy(Clone) InflictDamage 500", "step");
				Assert.Equal(40, Count("Shard(Clone)"));
				Color shard = GameObject.Find("Shard(Clone)").renderer.material.color;
				Assert.True(shard.r == 1 && shard.g == 0 && shard.a < 1);
				Assert.Equal(at, At("HealthPowerup(Clone)"));
				Assert.Contains("HealthText text \"IIIII\"", s.Run("send Player(Clone) InflictDamage 50", "show"));
				Assert.Contains("HealthText text \"IIIIIIIIII\"", s.Run("contact HealthPowerup(Clone) Player(Clone)", "show"));
				Assert.Equal(0, Count("HealthPowerup(Clone)"));
			}
		}

		[Fact]
		public void PlayerRespawnsAfterACountdownAndAfterTheLastLifeAClickGoesBackToTheTitle()
		{
			using (Session s = Play())
			{
				for (int life = 2; life >= 0; life--)
				{
					// A second hit in the frame of the death costs no second life, explosion or shards.
					string shown = s.Run("send Player(Clone) InflictDamage 100", "send Player(Clone) InflictDamage 10", "step 2", "show");
					Assert.Contains("CenterText text \"Respawn in 3\"", shown);
					Assert.Contains("LifeText text \"LIFE x " + life + "\"", shown);
					Assert.Equal(20, Count("Shard(Clone)"));
					Assert.Equal(1, Count("Explosion(Clone)"));
					s.Run("wait 3");
					Assert.Equal(1, Count("Player(Clone)"));
				}
				string over = s.Run("send Player(Clone) InflictDamage 100", "step 2", "wait 4", "show");
				Assert.Contains("CenterText text \"GAME OVER\"", over);
				Assert.Contains("LifeText text \"LIFE x 0\"", over);
				Assert.Equal(0, Count("Player(Clone)"));
				Assert.Contains("scene: TankTitle", s.Run("click 10 10"));
			}
		}
	}
}
