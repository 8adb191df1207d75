using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The face scene: expression editor, voices, look-at helpers.</summary>
	public class FaceTests
	{
		const string UI = "\"/UI Root/Camera/Anchor/";

		static Session Face(params string[] commands)
		{
			Session s = new Session();
			// The blinks come at random: a fixed seed repeats them from run to run.
			Random.seed = 1;
			s.Run("load Face");
			s.Run(commands);
			return s;
		}
		// The turn about the vertical axis, -180..180.
		static float Yaw(string path) { return Mathf.DeltaAngle(0, GameObject.Find(path).transform.localEulerAngles.y); }

		[Fact]
		public void PopupsAndSlidersBlendTheFacePartsScrubTheBrowAndTongueAndScaleTheEyeballs()
		{
			using (Session s = Face("wait 2.5"))
			{
				// A new eye preset morphs from the last one: one frame of 0.125 s on the way from 0 to 6.
				Assert.Contains("/Face/eye mesh 12 vertices, bounds (0, 0, 0) to (7, 0.8, 0)", s.Run("set " + UI + "EyeList\" Eye (niko_c)", "show"));
				string shown = s.Run("set " + UI + "MayuList\" Mayu (do 1)", "set " + UI + "KutiList\" Kuti (neko 1)",
					"set " + UI + "EyeSlider\" 0.3", "set " + UI + "HitomiSlider\" 0.2", "wait 1", "show", "objects");
				// Settled: eyes at 0.7 between preset 6 and its pair, the brow clip mayu_4 at 1 - 0.7.
				Assert.Contains("/Face/eye mesh 12 vertices, bounds (0, 0, 0) to (7, 6.7, 12)", shown);
				Assert.Contains("/Face/sirome mesh 4 vertices, bounds (0, 6.7, 0) to (3, 6.7, 0)", shown);
				Assert.Contains("/Face animation mayu_4 at 0.3/1", shown);
				Assert.Contains("/Face/mayu mesh 4 vertices, bounds (0, 4, 0) to (3, 4, 0)", shown);
				Assert.Contains("/Face/ha mesh 4 vertices, bounds (0, 0, 12) to (3, 0, 12)", shown);
				Assert.Contains("/Face/sita animation sita_7 at 0/1", shown);
				Assert.Contains("medama_R at (0.1, 1.0, -0.3) scale (0.4, 0.4, 0.4)", shown);
				// The mouth slider opens the mouth parts and the tongue clip halfway to the preset's pair.
				shown = s.Run("set " + UI + "KutiSlider\" 0.5", "step", "show");
				Assert.Contains("/Face/ha mesh 4 vertices, bounds (0, 0, 12.5) to (3, 0, 12.5)", shown);
				Assert.Contains("/Face/kutinaka mesh 4 vertices, bounds (0, 0, 12.5) to (3, 0, 12.5)", shown);
				Assert.Contains("/Face/sita animation sita_7 at 0.5/1", shown);
			}
		}

		[Fact]
		public void TheEyesBlinkWithinTheRangeTheEyeSliderLeaves()
		{
			using (Session s = Face("wait 2.5", "set " + UI + "EyeSlider\" 0.3", "wait 1"))
			{
				// Open, the eyes rest at 0.7 between preset 0 and its pair; a blink (one in at most 9.5 s) shuts them to 1
				// and opens them again.
				List<float> eye = new List<float>();
				for (int i = 0; i < 600; i++)
				{
					s.Run("step");
					eye.Add(Session.T("/Face/eye").GetComponent<MeshFilter>().sharedMesh.bounds.max.y);
				}
				int shut = eye.IndexOf(eye.Max());
				Assert.Equal(1, eye[shut], 3);
				Assert.Equal(0.7f, eye.Min(), 3);
				Assert.Contains(eye.Skip(shut), y => Mathf.Abs(y - 0.7f) < 0.001f);
			}
		}

		[Fact]
		public void TheVoiceQueuedAtWakePlaysWithItsExpressionThenResetsAndTheListShowsEachEntrysState()
		{
			using (Session s = Face("step"))
			{
				string shown = s.Run("wait 0.6", "show", "objects");
				Assert.Contains("/VoiceChanger/voice_08 audio voice_08 playing", shown);
				Assert.Contains("/Face/eye mesh 12 vertices, bounds (0, 0, 0) to (7, 16, 0)", shown);
				Assert.Contains("/Face/mayu mesh 4 vertices, bounds (0, 8, 0) to (3, 8, 0)", shown);
				Assert.Contains("medama_L at (-0.1, 1.0, -0.3) scale (0.7, 0.7, 0.7)", shown);
				Assert.Contains("VoicePanel at (0.0, -300.0, 0.0)", shown);
				// Heard entries read their name, unheard ones "???", locked ones "Lock"; NEW only on new heard ones.
				Assert.Contains("Voice8/Label text \"Voice 9\"", shown);
				Assert.Contains("Voice8/New sprite new", shown);
				Assert.Contains("Voice2/New sprite new", shown);
				Assert.DoesNotContain("Voice0/New", shown);
				Assert.Contains("Voice5/Label text \"???\"", shown);
				Assert.Contains("Voice9/Label text \"Lock\"", shown);
				Assert.DoesNotContain("Voice9/New", shown);

				shown = s.Run("wait 2", "show", "objects");
				Assert.DoesNotContain("playing", shown);
				Assert.Contains("/Face/eye mesh 12 vertices, bounds (0, 0, 0) to (7, 0, 0)", shown);
				Assert.Contains("medama_L at (-0.1, 1.0, -0.3) scale (1.0, 1.0, 1.0)", shown);
				Assert.Contains("VoicePanel at (0.0, -500.0, 0.0)", shown);
				Assert.Contains("log: Selected --> Voice3", s.Run("send " + UI + "VoiceList/Voice3\" OnSelect true"));
			}
		}

		[Fact]
		public void ATouchPlaysThePartsVoiceOnlyWhenFreeAndAChosenVoiceStopsItAndReopensTheList()
		{
			using (Session s = Face("wait 2.5"))
			{
				Assert.Contains("voice_00 audio voice_00 playing", s.Run("tap 512 450", "show"));
				// Busy: a touch on the hand is not taken; a chosen voice stops the one playing.
				Assert.DoesNotContain("voice_02 playing", s.Run("tap 590 384", "show"));
				string shown = s.Run("send /VoiceChanger setVoicePlay 3", "step", "show");
				Assert.Contains("voice_03 audio voice_03 playing", shown);
				Assert.DoesNotContain("voice_00 audio voice_00 playing", shown);
				// When it ends the list slides back in, and touches wait until the list lets them go.
				Assert.Contains("VoiceList at (300.0, 0.0, 0.0)", s.Run("wait 2.6", "objects"));
				Assert.DoesNotContain("playing", s.Run("tap 512 384", "show"));
				Assert.Contains("voice_01 audio voice_01 playing", s.Run("send /SystemMain EnableCameraLookAt", "tap 512 384", "show"));
			}
		}

		[Fact]
		public void EyesRestOnATargetAheadTurnWithinTheirLimitsAndTakeANewTarget()
		{
			using (Session s = Face("wait 1"))
			{
				// The camera straight ahead lies inside the dead zone: the eyes and neck stay at rest.
				Assert.Equal(0, Yaw("/Face/medama_L"), 1.0);
				Assert.Equal(0, Yaw("/Face/kubi"), 1.0);
				// A target behind: each turns as far as its limit on that side (-10 for the eyes, 6 for the neck).
				s.Run("send /Face/medama_L ChangeTarget /paku", "send /Face/kubi ChangeTarget /paku", "wait 3");
				Assert.Equal(-10, Yaw("/Face/medama_L"), 1.0);
				Assert.Equal(6, Yaw("/Face/kubi"), 1.0);
				Assert.Equal(0, Yaw("/Face/medama_R"), 1.0);
			}
		}

		[Fact]
		public void TheRightButtonMovesTheCameraWhichKeepsTheFaceInViewAndAClickPokesTheObjectBack()
		{
			using (Session s = Face("wait 1"))
			{
				s.Run("axis \"Mouse X\" 1", "press 500 400 1", "wait 0.5", "release 1", "axis \"Mouse X\" 0", "wait 3");
				Transform cam = GameObject.Find("/Main Camera").transform;
				Assert.Equal(5.2f, cam.position.x, 0.1);
				// The camera (lookat) turns to the face; the head (test) turns to face the camera, half a turn off its look.
				Assert.Equal(-27.5f, Yaw("/Main Camera"), 1.0);
				Assert.Equal(Yaw("/Main Camera") + 180, Yaw("/Face/atama"), 1.0);

				Transform paku = GameObject.Find("/paku").transform;
				s.Run("click 10 10", "wait 0.2");
				Assert.InRange(paku.position.z, -60, -30);
				Assert.Equal(paku.position.y, paku.position.z);
				s.Run("wait 1");
				Assert.InRange(paku.position.z, -9, 9);

				// On a child of an object away from the origin, lookat turns to the face all the same.
				GameObject rig = new GameObject("rig"), view = new GameObject("view");
				rig.transform.position = new Vector3(10, 1.5f, -10);
				view.transform.parent = rig.transform;
				view.transform.localPosition = new Vector3(-5, 0, 0);
				view.AddComponent<lookat>().target = GameObject.Find("/Face").transform;
				s.Run("wait 3");
				Assert.Equal(-26.6f, Yaw("/rig/view"), 1.0);
			}
		}
	}
}
