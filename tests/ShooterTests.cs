/*
 * Loads the Game scene and checks the shooter: the ready and go signs and the HUD, turning, guns
 * that fire on their own, barrier, laser and rocket, dango waves and their deaths, damage and game
 * over, time up, pause, and camera views and effects. Progress is read from static fields on GG
 * and Timekeeper. Input comes as sent messages, contact commands, taps and tilts. The tests are
 * split over four classes. Session's Dango, Count, Shoot and KillAll pick objects by name, so
 * several tests rename an object before naming it in a contact.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	/// <summary>The shooter's start, weapons, waves, damage, game over, pause, camera and effects.</summary>
	public class ShooterTests
	{
		[Fact]
		public void EntryShowsReadyThenGoStartsTheClockAndTheHud()
		{
			using (Session s = new Session())
			{
				// One step after the load the ready sign sits at (0, 40, 0) and the clock has not
				// started.
				Assert.Contains("GameReady sprite ready at (0, 40, 0)", s.Run("load Game", "step", "show"));
				Assert.Equal(0, Timekeeper.elapsed);
				string shown = s.Run("wait 1.2", "show");
				// After 1.2 s gameLevel is 1: the go sign is in place, ready has moved to y
				// -340.55, the clock runs, and the HUD shows its starting values with 2:59 on the
				// timer.
				Assert.Equal(1, GG.gameLevel);
				Assert.Contains("GameGo sprite go at (0, 0, 0)", shown);
				Assert.Contains("GameReady sprite ready at (0, -340.55, 0)", shown);
				Assert.True(Timekeeper.elapsed > 0);
				foreach (string l in new[] { "Score label \"0000\"", "Level label \"LV:0\"", "Zanki label \"x1\"", "Rank label \"RANK:0\"",
					"Time label \"2:59.", "Energy slider 1", "BeamKaisu label \"x1\"" })
					Assert.Contains("GamePanel/" + l, shown);
				Assert.Contains("GameGo sprite go at (0, -340.55, 0)", s.Run("wait 1", "show"));
				// Another entry starts again from the ready sequence.
				s.Run("load Game", "step");
				Assert.Equal(901, GG.gameLevel);
			}
		}
	}
}
namespace Tests
{
	public class ShooterWeaponTests
	{

		[Fact]
		public void TurningStopsAtItsLimitsAndTiltTakesOver()
		{
			using (Session s = new Session())
			{
				// After 0.25 s of turning left the yaw is between 340 and 350; after another
				// second it has stopped at 330.1, about 30 degrees left.
				s.Run("load Game", "wait 1.2", "send /Player Weapon_L_Start", "wait 0.25");
				Assert.InRange(T("/RotateNULL").eulerAngles.y, 340, 350);
				s.Run("wait 1", "send /Player Weapon_L_End");
				Assert.Equal(330.1f, T("/RotateNULL").eulerAngles.y, 1);
				// Two seconds of turning right stop at 29.9, the mirror limit, and RotateNULL2
				// follows to between 29 and 30.
				s.Run("send /Player Weapon_R_Start", "wait 2", "send /Player Weapon_R_End");
				Assert.Equal(29.9f, T("/RotateNULL").eulerAngles.y, 1);
				Assert.InRange(T("/RotateNULL2").eulerAngles.y, 29, 30);
				// After ControlChange the tilt reading turns the ship instead: 2 s of it take
				// RotateNULL to 69.9, past the 30 the buttons stop at.
				s.Run("send /Player ControlChange", "tilt 0 -0.5 -1", "wait 2");
				Assert.Equal(69.9f, T("/RotateNULL").eulerAngles.y, 1);
			}
		}

		[Fact]
		public void TheGunFiresByItselfAtTheChosenWeaponsRateWithAFlash()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 1.2");
				// Counted before and after one second: 9 to 11 new shots is about one every 0.1 s
				// for the first gun.
				int before = Count("Projectile1(Clone)");
				s.Run("wait 1");
				Assert.InRange(Count("Projectile1(Clone)") - before, 9, 11);
				Assert.True(GameObject.Find("/RotateNULL2/Gun1/MuzzleFlash") != null);
				s.Run("send /Player SelectWeaponItem2", "wait 1.0");
				// Gun 3: three ways at once, every 0.3 s.
				int three = Count("Projectile3(Clone)");
				Assert.Equal(0, three % 3);
				Assert.InRange(three, 6, 12);
				// Every count is a multiple of three, and the shots have three distinct rotation y
				// components: one per direction.
				Assert.Equal(2, EngineHost.AllObjects().Where(g => g.name == "Projectile3(Clone)").Select(g => g.transform.rotation.y).Distinct().Count() - 1);
			}
		}

		[Fact]
		public void BarrierLaserAndRocketDoTheirWorkAndTheirButtonsFollow()
		{
			using (Session s = new Session())
			{
				const string panel = "/UI Root (2D)/Camera2D/Anchor/GamePanel/";
				// The barrier grows to a z scale of 0.9 to 1 within 0.5 s, raises its flag, moves
				// its button to x 300 and starts the countdown. Six seconds later the shield and
				// flag are gone but the button stays at 300; four more seconds bring it back to
				// 211.
				s.Run("load Game", "wait 1.2", "send /Player PressBarrier", "wait 0.5");
				Transform barrier = GameObject.Find("Projectile_Barrier(Clone)").transform;
				Assert.InRange(barrier.localScale.z, 0.9f, 1f);
				Assert.True(GG.barrierUseFlag);
				Assert.Equal(300, T(panel + "Barrier").localPosition.x);
				Assert.True(GameObject.Find("/iGUI Root/barrier Countdown").GetComponent<iGUI.iGUICountdown>().enabled);
				s.Run("wait 6");
				Assert.False(barrier);
				Assert.False(GG.barrierUseFlag);
				Assert.Equal(300, T(panel + "Barrier").localPosition.x);
				s.Run("wait 4");
				Assert.Equal(211, T(panel + "Barrier").localPosition.x);

				// One laser use leaves lazerKaisu at 0 and moves its button to 300; the beamWeapom
				// object is gone within 3 s.
				s.Run("send /Player PressLazer", "wait 1");
				Assert.Equal(0, GG.lazerKaisu);
				Assert.Equal(300, T(panel + "Lazer").localPosition.x);
				Assert.True(GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beamWeapom/Lazer").animation.IsPlaying("lazer_main"));
				s.Run("wait 3");
				Assert.Null(GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beamWeapom"));

				GameObject dango = EngineHost.AllObjects().First(g => g.name == "dango" && g.GetComponent<Skeleton_Script>());
				Vector3 p = Camera.main.WorldToScreenPoint(dango.transform.position);
				// InvariantCulture keeps a dot as the decimal point in the tap command whatever
				// the machine's locale.
				s.Run(string.Format(System.Globalization.CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
				Assert.Equal(1, Count("Rocket(Clone)"));
				Assert.Equal(1, Count("Targeter(Clone)"));
				// A tap on a dango fires one rocket and one targeter; their contact removes both
				// and leaves one RoketFlame.
				s.Run("contact \"Rocket(Clone)\" \"Targeter(Clone)\"", "step");
				Assert.Equal(0, Count("Rocket(Clone)") + Count("Targeter(Clone)"));
				Assert.Equal(1, Count("RoketFlame(Clone)"));
			}
		}
	}
}
namespace Tests
{
	public class ShooterWaveTests
	{

		[Fact]
		public void WavesSpawnDangoThatWalkTheirRoutesAndDieByEachWeapon()
		{
			using (Session s = new Session())
			{
				// After 3 s the first wave has five walking dango, and enemyNo counts them.
				s.Run("load Game", "wait 3");
				GameObject[] dango = Dango();
				Assert.Equal(5, dango.Length);
				Assert.Equal(5, GG.enemyNo);
				Vector3 before = dango[0].transform.position;
				s.Run("wait 1");
				Assert.True((dango[0].transform.position - before).magnitude > 3);

				// A single shot's contact kills: score 1, enemyNo 4, one Rag1 ragdoll and at least
				// one blood effect.
				s.Run("contact \"Projectile1(Clone)\" /Skeletons/dango");
				Assert.Equal(1, GG.gbscore);
				Assert.Equal(4, GG.enemyNo);
				Assert.Equal(1, Count("Rag1"));
				Assert.True(Count("blood(Clone)") >= 1);

				// A laser kill also scores and leaves a beamDango in place of the dango.
				s.Run("send /Player PressLazer", "wait 0.3", "contact /character1/poze_obj01/A00_null_ue/ASA/rifle/beamWeapom/Lazer /Skeletons/dango", "step");
				Assert.Equal(2, GG.gbscore);
				Assert.Equal(1, Count("beamDango(Clone)"));
				Assert.Equal(3, Dango().Length);

				// A copy of the rocket's RoketFlame acts as the blast: its contact kills a third
				// dango.
				GameObject flame = (GameObject)Object.Instantiate(GameObject.Find("/Player").GetComponent<homing_Script>().rocketPrefab.GetComponent<missileHoming_Script>().RoketFlame);
				flame.name = "Flame";
				s.Run("contact Flame /Skeletons/dango");
				Assert.Equal(3, GG.gbscore);
				Assert.Equal(2, Dango().Length);
			}
		}

		[Fact]
		public void ADangoAtThePlayerHurtsItUnlessTheBarrierKnocksItBack()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 5");
				GameObject[] dango = Dango();
				// Put 5 units in front of the player, within one step the dango costs 0.02 energy,
				// leaving 0.98, and is destroyed; enemyNo drops to 4.
				dango[0].transform.position = new Vector3(0, 1, 5);
				s.Run("step");
				Assert.Equal(0.98f, GG.enegyValue, 3);
				Assert.False(dango[0]);
				Assert.Equal(4, GG.enemyNo);

				// With the barrier up the second dango survives, energy stays at 0.98, and the
				// dango is pushed out beyond 6 from the origin.
				s.Run("send /Player PressBarrier", "wait 0.2");
				dango[1].transform.position = new Vector3(0, 1, 5);
				s.Run("wait 0.5");
				Assert.True(dango[1]);
				Assert.Equal(0.98f, GG.enegyValue, 3);
				Assert.True(dango[1].transform.position.magnitude > 6);
			}
		}

		[Fact]
		public void ARedDangosDeathLeavesAChainThatKillsItsNeighbours()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 2");
				// Each group waits for a clear field: shoot everything until the red one comes.
				GameObject red = null;
				// Up to 60 rounds: shoot every dango without rensaFlag, wait a second, and look
				// for one with the flag.
				for (int t = 0; t < 60 && !red; t++)
				{
					KillAll(s, d => !d.GetComponent<Skeleton_Script>().rensaFlag);
					s.Run("wait 1");
					red = Dango().FirstOrDefault(d => d.GetComponent<Skeleton_Script>().rensaFlag);
				}
				// A chain reaches units on the ground only: wait for one to land.
				for (int t = 0; t < 50 && !Dango().Any(d => d != red && d.transform.position.y < 5); t++) s.Run("wait 0.2");
				GameObject other = Dango().First(d => d != red && d.transform.position.y < 5);
				other.name = "Other";
				int score = GG.gbscore;
				// Both are renamed so the contact commands can name each one on its own.
				red.name = "Red";
				// A big unit takes several shots: each one counts damage until it exceeds its hp.
				for (int i = 0; i < 20 && red; i++) s.Run("contact \"Projectile1(Clone)\" Red");
				Assert.False(red);
				// The red one's death leaves one RensaArea; its contact kills Other, and the score
				// rises by 2, one for each death.
				Assert.Equal(1, Count("RensaArea(Clone)"));
				s.Run("contact \"RensaArea(Clone)\" Other");
				Assert.False(other);
				Assert.Equal(score + 2, GG.gbscore);
			}
		}
	}
}
namespace Tests
{
	public class ShooterEndTests
	{

		[Fact]
		public void DamageShakesTheCameraAndAtZeroTheShipBreaksAndTheGameIsOver()
		{
			using (Session s = new Session())
			{
				// A quarter of the energy: the camera holder is shaken off (0, 2, -3) and the
				// damage area turns red; after 0.5 s the holder is back.
				s.Run("load Game", "wait 1.5", "send /Player PlayerDamage 0.25", "step");
				Assert.Equal(0.75f, GG.enegyValue, 3);
				Assert.NotEqual(new Vector3(0, 2, -3), GameObject.Find("/BGCamera/Pos").transform.localPosition);
				Assert.Equal("damage_red", GameObject.Find("/DamageArea").renderer.sharedMaterial.name);
				s.Run("wait 0.5");
				Assert.Equal(new Vector3(0, 2, -3), GameObject.Find("/BGCamera/Pos").transform.localPosition);

				// The skirt is hidden in play and shown when the ship breaks; zero energy also
				// spawns 30 shards, removes the Player and drops RotateNULL2 to y -1000.
				GameObject skirt = GameObject.Find("/Player").GetComponent<Character_Script>().SkirtObj;
				Assert.False(skirt.activeSelf);
				s.Run("send /Player PlayerDamage 1", "step");
				Assert.Equal(0, GG.enegyValue);
				Assert.True(skirt.activeSelf);
				Assert.Equal(30, Count("Shard(Clone)"));
				Assert.Null(GameObject.Find("/Player"));
				Assert.Equal(-1000, GameObject.Find("/RotateNULL2").transform.position.y);
				// Two seconds later gameLevel 3 shows the game-over sign with time stopped;
				// GameInit then loads GameMode.
				s.Run("wait 2");
				Assert.Contains("GameOverPanel/GameOver sprite gameover at (0, 40, 0)", s.Run("show"));
				Assert.Equal(3, GG.gameLevel);
				Assert.Equal(0, Time.timeScale);
				Assert.Contains("scene: GameMode", s.Run("send /SystemMain GameInit", "step"));
				// The menu runs at normal speed again: it fades in and its buttons answer.
				Assert.Equal(1, Time.timeScale);
				s.Run("wait 4");
				Assert.True(FadeScene.display);
				s.Run("send /ControlMenu GameModeStart", "wait 4");
				Assert.Equal("Game", Application.loadedLevelName);
			}
		}

		[Fact]
		public void WhenTheTimeRunsOutTheTimeUpSignShows()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 1.5");
				// The clear time is cut to 3 s: at 2 s the time-up sign is still at y -340.55, by
				// 4 s it is in place, the flag is up and gameLevel is 601.
				GG.gbGameClearTime = 3;
				Assert.Contains("GameTimeUp sprite timeup at (0, -340.55, 0)", s.Run("wait 0.5", "show"));
				string shown = s.Run("wait 2", "show");
				Assert.Contains("GameTimeUp sprite timeup at (0, 0, 0)", shown);
				Assert.True(GG.gbGameTimeUpFlag);
				Assert.Equal(601, GG.gameLevel);
			}
		}

		[Fact]
		public void PauseStopsTimeShowsTheOverlayAndHoldsTheClipsUntilItIsCancelled()
		{
			using (Session s = new Session())
			{
				// Pause sets timeScale to 0 and gameLevel to 10, stops the flag clip and the
				// clock, and shows a black overlay; cancelling returns each to running.
				s.Run("load Game", "wait 1.5", "send /SystemMain GamePause", "step");
				Assert.Equal(0, Time.timeScale);
				Assert.Equal(10, GG.gameLevel);
				float elapsed = Timekeeper.elapsed;
				// Kept so the same state's speed can be read again after the cancel.
				AnimationState flag = GameObject.Find("/TimeKeeper/StageFlag").animation["flag"];
				Assert.Equal(0, flag.speed);
				Assert.Contains("gui texture black", s.Run("wait 1", "show"));
				Assert.Equal(elapsed, Timekeeper.elapsed);
				s.Run("send /SystemMain GamePauseCancel", "wait 0.5");
				Assert.Equal(1, Time.timeScale);
				Assert.Equal(1, GG.gameLevel);
				Assert.Equal(1, flag.speed);
				Assert.True(Timekeeper.elapsed > elapsed);
				Assert.DoesNotContain("gui texture black", s.Run("show"));
				// The pause's way back: the scene fades out into the mode menu.
				s.Run("wait 2", "send /SystemMain GamePause", "send /SystemMain GoTitle", "wait 1");
				Assert.Equal(1, Time.timeScale);
				Assert.Contains("scene: GameMode", s.Run("wait 3"));
			}
		}

		[Fact]
		public void CameraViewsFloorBarrierBlobFlashAndEffectsThatRemoveThemselves()
		{
			using (Session s = new Session())
			{
				s.Run("load Game", "wait 3");
				Transform cam = GameObject.Find("/Main Camera").transform, camPos = GameObject.Find("/character1/poze_obj01/A00_null_ue/CamPos").transform;
				// Distance is measured in the ground plane only: the first view keeps the camera
				// 10 from the centre, one CameraChaneg brings it to about 3.82, and two more put
				// it exactly at CamPos.
				Assert.Equal(10, Vector3.Distance(new Vector3(cam.position.x, 0, cam.position.z), Vector3.zero), 0);
				s.Run("send \"/Main Camera\" CameraChaneg", "wait 4");
				Assert.Equal(3.82f, Vector3.Distance(new Vector3(cam.position.x, 0, cam.position.z), Vector3.zero), 1);
				s.Run("send \"/Main Camera\" CameraChaneg", "send \"/Main Camera\" CameraChaneg", "wait 1.5");
				Assert.Equal(camPos.position, cam.position);

				// The floor texture's offset falls over time, and Blob1 sits at y 0.14.
				Vector2 offset = GameObject.Find("/yuka").renderer.material.GetTextureOffset("_MainTex");
				s.Run("wait 0.5");
				Assert.True(GameObject.Find("/yuka").renderer.material.GetTextureOffset("_MainTex").y < offset.y);
				Assert.Equal(0.14f, GameObject.Find("Blob1").transform.position.y, 3);

				s.Run("send /Player PressBarrier", "wait 0.2");
				// While the barrier is up its ring grows and its mesh spins.
				Transform ring = GameObject.Find("Projectile_Barrier(Clone)/BarrierRing").transform, mesh = GameObject.Find("Projectile_Barrier(Clone)/BarrierMesh").transform;
				Quaternion spin = mesh.rotation;
				float grown = ring.localScale.x;
				s.Run("wait 0.3");
				Assert.True(ring.localScale.x > grown);
				Assert.NotEqual(spin, mesh.rotation);

				// Blood and the ragdoll from a kill remove themselves within 2.1 s.
				s.Run("contact \"Projectile1(Clone)\" /Skeletons/dango");
				Assert.True(Count("blood(Clone)") >= 1 && Count("Rag1") == 1);
				s.Run("wait 2.1");
				Assert.Equal(0, Count("Rag1"));
				Assert.Equal(0, Count("blood(Clone)"));
			}
		}
	}
}
