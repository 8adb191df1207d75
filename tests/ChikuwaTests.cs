using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	/// <summary>The chikuwa scenes: feeding viewer, gesture game, throw and dodge.</summary>
	public class ChikuwaTests
	{
		static float MouthKey() { return T("/chara/face").GetComponent<MeshFilter>().sharedMesh.bounds.max.z; }
		const string Mouth = "contact /chikuwa/atari /chara/face/kuti";

		// ---- the feeding viewer ----
		[Fact]
		public void ATwoFingerSwipeTurnsAndZoomsTheCameraWithinItsLimitsAndTheResetIconBringsItBack()
		{
			using (Session s = new Session())
			{
				s.Run("load Chikuwa", "wait 0.5", "touch began 300 300 400 300", "touch moved 400 300 500 300");
				// A pinch (the fingers apart) is no swipe.
				s.Run("touch moved 300 300 600 300", "wait 0.5");
				Assert.Equal(7.8f, T("/Main Camera").eulerAngles.y, 1);
				s.Run(Enumerable.Range(1, 4).Select(i => "touch moved 500 " + (300 + 100 * i) + " 600 " + (300 + 100 * i)).ToArray());
				s.Run("touch ended 500 700 600 700", "wait 0.5");
				Assert.Equal(5, (T("/Main Camera").position - new Vector3(0, 5, 0)).magnitude, 2);
				s.Run("click 970 728", "step");
				Assert.Equal(new Vector3(0, 5, -12), T("/Main Camera").position);
			}
		}

		[Fact]
		public void ADragPushesTheChikuwaToTheMouthWhichOpensAndTheEndContactTakesTheBite()
		{
			using (Session s = new Session())
			{
				s.Run("load Chikuwa", "wait 0.5", "axis \"Mouse X\" 1", "touch began 500 300", "touch moved 500 400", "touch moved 500 500");
				// The eyes' look target adds up the drag from its rest place: 100 pixels a frame at 60 frames a second is 400 * 100 / 60, and 1 more up.
				Assert.Equal(6.445545f + 2 * (400 * 100 / 60f + 1), T("/LookTarget").position.y, 1);
				string shown = s.Run("step 2", "show", "objects");
				Assert.Contains("/chara animation p3", shown);
				Assert.Contains("/se_push audio se_push playing, volume 1", shown);
				Assert.True(T("/chikuwa").position.z > -3.9f);
				Assert.Equal(T("/chikuwa").position, T("/ChikuwaTarget").position);
				Assert.Equal("LookTarget", T("/chara/face/medama_L").GetComponent<lookAt2>().target.name);
				// The sound fades once the drag stops.
				Assert.Contains("se_push playing, volume 0\n", s.Run("axis \"Mouse X\" 0", "wait 0.5", "show").Replace("\r", ""));
				s.Run(Mouth, "wait 0.2");
				Assert.Equal(1, MouthKey());
				shown = s.Run("contact /chikuwa/atari /chara/face/nodo", "touch ended 500 500", "wait 0.2", "show", "objects");
				Assert.Equal(1, EndChikuwa.ChikuwaEatCount);
				Assert.Contains("/se_bite audio se_bite playing", shown);
				Assert.Contains("/chara animation p1", shown);
				Assert.Contains("chikuwa (inactive) at (0.0, 4.5, -4.0)", shown);
				Assert.InRange(MouthKey(), 3, 4);
				Assert.Equal("Main Camera", T("/chara/face/medama_L").GetComponent<lookAt2>().target.name);
				// The end contact takes no second bite while the mouth is chewing.
				s.Run("static game_MeshMorpher_part1.morpNo 3", "contact /chara/face/nodo /LookTarget");
				Assert.Equal(1, EndChikuwa.ChikuwaEatCount);
			}
		}

		// A push to the mouth, the bite at the end, and the chewing after the finger lifts; gives what the push and the bite showed.
		static string[] Bite(Session s)
		{
			string push = s.Run("touch began 500 300", "wait 0.3", "touch moved 500 400", "show");
			string bite = s.Run(Mouth, "wait 0.2", "contact /chikuwa/atari /chara/face/nodo", "show");
			s.Run("touch ended 500 400", "wait 1.5");
			return new[] { push, bite };
		}

		[Fact]
		public void MoreThanFiveAndThenThirteenEatenTurnThePushAndTheBitesResetToTheMorphersClips()
		{
			using (Session s = new Session())
			{
				s.Run("load Chikuwa", "wait 0.5");
				for (int i = 0; i < 6; i++) Bite(s);
				string[] seen = Bite(s);
				Assert.Contains("/chara animation pp3 ", seen[0]);
				Assert.Contains("/chara animation pp1 ", seen[1]);
				for (int i = 7; i < 14; i++) Bite(s);
				Assert.Equal(14, EndChikuwa.ChikuwaEatCount);
				seen = Bite(s);
				Assert.Contains("/chara animation ppp3 ", seen[0]);
				Assert.Contains("/chara animation ppp1 ", seen[1]);
			}
		}

		// ---- the gesture game ----
		static Session Game(int mode)
		{
			Session s = new Session();
			s.Run("load ChikuwaGame", "wait 0.2", "click 512 384", "static EatCountGUI.spGameModeNo " + mode);
			return s;
		}
		// Finger moves to the given points, one a frame.
		static string[] Moves(params string[] points) { return points.Select(p => "touch moved " + p).ToArray(); }
		static string[] Rub(int n, string a, string b) { return Moves(Enumerable.Range(0, n).Select(i => i % 2 == 0 ? b : a).ToArray()); }
		static string Eaten(Session s) { return s.Run("show").Split('\n').First(l => l.Contains("gui label \"EAT")); }

		[Fact]
		public void ThreeLongEnoughStrokesOfTheAskedGestureTakeABiteThatChewsAndIsRated()
		{
			using (Session s = Game(0))
			{
				s.Run("touch began 500 100", "wait 0.3", Mouth, "wait 0.2");
				Assert.Equal(1, MouthKey());
				// A 600-pixel move adds 10 at 60 frames a second, after the check: the ninth move's check is the first to see 80.
				s.Run(Rub(8, "500 100", "500 700"));
				// The look target adds up the strokes from its rest place: the ups and downs cancel, each move lifts it by 1.
				Assert.Equal(5 + 8, T("/LookTarget").position.y, 1);
				Assert.Contains("EAT 0", Eaten(s));
				s.Run(Rub(1, "500 100", "500 700"));
				string shown = s.Run("show");
				Assert.Contains("gui label \"EAT 1\"", shown);
				Assert.Contains("audio eat_se playing", shown);
				Assert.Contains("gui texture speed_0", shown);
				s.Run("wait 0.2");
				Assert.InRange(MouthKey(), 3, 4);
				// The finger must lift before the next bite.
				s.Run("static EatCountGUI.spGameModeNo 0");
				s.Run(Rub(10, "500 100", "500 700"));
				Assert.Contains("EAT 1", Eaten(s));
				s.Run("touch ended 500 700", "step", "touch began 500 100");
				s.Run(Rub(10, "500 100", "500 700"));
				Assert.Contains("EAT 2", Eaten(s));
			}
		}

		[Fact]
		public void EachGestureCountsOnlyItsOwnStrokes()
		{
			using (Session s = Game(0))
			{
				s.Run("touch began 200 400");
				s.Run(Rub(12, "200 400", "800 400"));
				Assert.Contains("STEP 0/3", s.Run("show"));
			}
			// Circles: a right (clockwise) loop is four strokes; left circles do not count it, right circles do.
			// The finger's first frame is no stroke.
			using (Session s = Game(3))
			{
				string[] loop = Moves("800 100", "200 100", "200 600", "800 600");
				s.Run("touch began 800 600");
				s.Run(loop.Take(3).ToArray());
				Assert.Contains("STEP 0/3", s.Run("show"));
				s.Run("static EatCountGUI.spGameModeNo 2");
				s.Run(loop.Skip(3).Concat(loop).Concat(loop.Take(3)).ToArray());
				Assert.Contains("STEP 2/3", s.Run("show"));
				s.Run(loop.Skip(3).Concat(loop.Take(3)).ToArray());
				Assert.Contains("EAT 1", Eaten(s));
			}
			// Taps: the stroke builds up across taps, 400 a second each.
			using (Session s = Game(6))
			{
				s.Run("step");
				for (int i = 0; i < 12; i++) s.Run("tap 500 300");
				Assert.Contains("EAT 0", Eaten(s));
				s.Run("tap 500 300");
				Assert.Contains("EAT 1", Eaten(s));
			}
		}

		// After the chewing: more than 5 eaten turns to the second idle, more than 13 to the third, more than 20 swaps the texture.
		[Theory]
		[InlineData(5, "pp", "face_default")]
		[InlineData(13, "ppp", "face_default")]
		[InlineData(20, "ppp", "face_change")]
		public void TheEatenCountChangesIdleAndTextureAfterTheChewingAndEachEntryStartsFromZero(int before, string idle, string tex)
		{
			using (Session s = Game(0))
			{
				s.Run("static EndChikuwa.ChikuwaEatCount " + before, "touch began 500 100", "wait 0.3", Mouth);
				s.Run(Rub(9, "500 100", "500 700"));
				string shown = s.Run("touch ended 500 700", "wait 2", "show");
				Assert.Contains("EAT " + (before + 1), shown);
				Assert.Contains("/chara animation " + idle + "1 ", shown);
				Assert.Contains("materials face " + tex, shown);
				Assert.Contains("/chara animation " + idle + "3 ", s.Run("touch began 500 100", "step", "show"));
				shown = s.Run("load ChikuwaGame", "wait 0.2", "click 512 384", "step", "show");
				Assert.Contains("EAT 0", shown);
				Assert.Contains("materials face face_default", shown);
			}
		}

		[Fact]
		public void TheLashesFollowTheMorphersEyesThroughABlink()
		{
			using (Session s = Game(0))
			{
				List<float> lashes = new List<float>();
				for (int i = 0; i < 180; i++)
				{
					s.Run("step");
					lashes.Add(T("/chara/face/matsuge").GetComponent<MeshFilter>().sharedMesh.bounds.max.y);
					Assert.Equal(20 + game_MeshMorpher_part1.EyeFloat, lashes[i], 3);
				}
				Assert.Equal(21, lashes.Max(), 3);
				Assert.InRange(lashes.Min(), 20.15f, 20.2f);
			}
		}

		// ---- throw and dodge ----
		static List<GameObject> Thrown() { return EngineHost.AllObjects().Where(g => g.name.EndsWith("(Clone)")).ToList(); }

		[Fact]
		public void ThrowsComeEveryHalfSecondTheMouseMovesTargetAndArmAChikuwaIsEatenAndAHammerEndsTheRound()
		{
			using (Session s = new Session())
			{
				s.Run("load ChikuwaThrow", "static ikLimb.IsEnabled true", "wait 0.5");
				Assert.Single(Thrown());
				s.Run("wait 0.5");
				Assert.Equal(2, Thrown().Count);
				s.Run("axis \"Mouse X\" 1", "wait 0.5");
				Assert.Equal(-5, T("/EatTarget").position.x);
				s.Run("axis \"Mouse X\" -0.5", "wait 0.5");
				Assert.Equal(5, T("/EatTarget").position.x);

				s.Run("press 900 700 1");
				Assert.NotEqual(Quaternion.identity, T("/chara/ude").rotation);
				s.Run("release 1", "static ChikuwaMove.defFlag 1", "wait 0.5", "static ikLimb.IsEnabled false", "press 900 700 1");
				Assert.Equal(Quaternion.identity, T("/chara/ude").rotation);

				// The dropping chikuwa falls; eaten, it plays its sound and drops again.
				float y = T("/dropChikuwa").position.y;
				s.Run("step 5");
				Assert.True(T("/dropChikuwa").position.y < y);
				Assert.Contains("/dropChikuwa/se_eat audio se_eat playing", s.Run("contact /dropChikuwa /EatTarget", "show"));
				Assert.Equal(new Vector3(0, 8, -5), T("/dropChikuwa").position);
				Assert.Equal(1, EatChikuwa.ChikuwaEatCount);
				Contact(s, "chikuwa(Clone)");
				Assert.Equal(2, EatChikuwa.ChikuwaEatCount);

				// A hammer is the hit: no more throws, and the target stays.
				Contact(s, "hammer(Clone)");
				Assert.Equal(2, EatChikuwa.ChikuwaEatCount);
				s.Run("axis \"Mouse X\" 1", "wait 2.5");
				Assert.Empty(Thrown());
				Assert.Equal(5, T("/EatTarget").position.x);
			}
		}
		// The next thrown object of that name reaching the eat target.
		static void Contact(Session s, string thrown)
		{
			for (int i = 0; i < 40 && !GameObject.Find(thrown); i++) s.Run("wait 0.5");
			s.Run("contact " + thrown + " /EatTarget");
		}

		[Fact]
		public void TheEatenCountSetsWhereAndHowHeavyEachThrowIs()
		{
			foreach (int count in new[] { 0, 12, 20 })
				using (Session s = new Session())
				{
					Random.seed = 3;
					s.Run("load ChikuwaThrow", "step");
					for (int i = 0; i < count; i++) s.Run("contact /dropChikuwa /EatTarget");
					HashSet<string> seen = new HashSet<string>();
					for (int i = 0; i < 600; i++)
					{
						s.Run("step");
						foreach (GameObject g in Thrown().Where(g => g.rigidbody.velocity.z > 0 && g.transform.position.z == -9.3f))
							seen.Add(g.name + " " + g.transform.position.y.ToString("0.0") + " " + g.rigidbody.mass);
					}
					Assert.Equal(count == 0 ? new[] { "chikuwa(Clone) 2.8 1", "hammer(Clone) 4.2 1" } : count == 12 ? new[] { "chikuwa(Clone) 2.2 1.5", "hammer(Clone) 2.8 2" }
						: new[] { "chikuwa(Clone) 1.4 1", "hammer(Clone) 1.4 1" }, seen.OrderBy(x => x));
				}
		}
	}
}
