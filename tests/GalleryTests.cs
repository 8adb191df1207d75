/*
 * Opens the gallery scenes at a chosen clear rank and checks the slots, paging, figure and pose
 * viewers, expression buttons, touch camera, head look, the way back and the hair rig. Gallery
 * stores gameRank in PlayerPrefs before the scene loads and then steps once, so the scene sees
 * that rank from its first frames. The helpers read engine state directly. Shape relies on
 * placeholder meshes whose vertex x equals the shape index, so a vertex's x tells which shape a
 * part shows. Turn measures how far a transform's back axis has swung.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using static Tests.Session;

namespace Tests
{
	/// <summary>The gallery and figure viewer.</summary>
	public class GalleryTests
	{
		/// <summary>
		/// The scene defaults to Garary; Garary2 and Garary3 open the other two viewers.
		/// </summary>
		static Session Gallery(int rank, string scene = "Garary")
		{
			Session s = new Session();
			PlayerPrefs.SetInt("gameRank", rank);
			s.Run("load " + scene, "step");
			return s;
		}
		static Vector3 Cam() { return T("/Main Camera").position; }
		// The placeholder shape a part shows: shape i has its vertices at x = i.
		static float Shape(string path, int vertex) { return T(path).GetComponent<MeshFilter>().sharedMesh.vertices[vertex].x; }
		/// <summary>
		/// Angle in degrees between world back and the transform's back direction: 0 at rest and 40
		/// once the head has swung 40 either way. The sign is lost, so direction is checked
		/// separately.
		/// </summary>
		static float Turn(Transform t) { return Vector3.Angle(Vector3.back, t.rotation * Vector3.back); }

		[Fact]
		public void SlotsShowTheFiguresWonByClearsAndOnlyThoseTakeClicksAgain()
		{
			// Rank 2 unlocks slots 1 and 2: g2 shows its figure and g3 the not-collected sprite,
			// and after ColliderTrue only the first two colliders come back on.
			using (Session s = Gallery(2))
			{
				string shown = s.Run("show");
				Assert.Contains("Panel/g2 sprite sam2", shown);
				Assert.Contains("Panel/g3 sprite not collect", shown);
				Collider[] slots = Enumerable.Range(1, 5).Select(i => GameObject.Find("/UI Root/Camera/Anchor/Panel/g" + i).collider).ToArray();
				s.Run("send /GararySystem ColliderFalse");
				Assert.All(slots, c => Assert.False(c.enabled));
				Assert.Contains("g2 at (-100.0, 200.0, 0.0) scale (1.0, 1.0, 1.0) [UISlicedSprite, BoxCollider]", s.Run("send /GararySystem ColliderTrue", "objects"));
				Assert.Equal(new[] { true, true, false, false, false }, slots.Select(c => c.enabled));
			}
		}

		[Fact]
		public void PagesWrapAroundResetTheCameraAndShowAFigureOnlyOnceWon()
		{
			using (Session s = Gallery(2))
			{
				// A drag first moves the camera off centre, so the page change is seen to reset it
				// to (0, -10, -20).
				s.Run("touch began 500 400", "touch moved 600 400", "touch ended 600 400", "wait 1");
				Assert.NotEqual(0, Cam().x, 1);
				string shown = s.Run("send /FigureMain SelectFigureUp", "step", "show");
				Assert.Contains("PageNo label \"2\"", shown);
				Assert.DoesNotContain("NotCollected", shown);
				Assert.Equal(new Vector3(0, -10, -20), Cam());
				// On page 2, figure1 is parked at y -500 and figure2 stands at -13.37; page 3 is
				// not won at rank 2, so it shows the not-collected sprite and figure3 stays
				// parked.
				Assert.Equal(new[] { -500, -13.37f }, new[] { T("/figure1").position.y, T("/figure2").position.y });
				shown = s.Run("send /FigureMain SelectFigureUp", "show");
				Assert.Contains("NotCollected sprite", shown);
				Assert.Equal(-500, T("/figure3").position.y);
				// From page 3, three steps down read 2, 1, then 5, so paging wraps at both ends.
				Assert.Contains("PageNo label \"5\"", s.Run("send /FigureMain SelectFigureDown", "send /FigureMain SelectFigureDown", "send /FigureMain SelectFigureDown", "show"));
			}
		}

		[Fact]
		public void OneFigureViewerCrossfadesEachPagesPoseAndExpression()
		{
			using (Session s = Gallery(0, "Garary2"))
			{
				// FigureMain2 counts every page as won.
				Assert.Contains("/figure animation pose2 at", s.Run("send /FigureMain SelectFigureUp", "show"));
				// After the page change, the eye's vertices 0 and 1 read shapes 13 and 28.
				Assert.Equal(13, Shape("/figure/neck/head/kao/eye", 0));
				Assert.Equal(28, Shape("/figure/neck/head/kao/eye", 1));
				Assert.Contains("/figure animation pose3 at", s.Run("send /FigureMain SelectFigureDown", "send /FigureMain SelectFigureDown", "show"));
			}
		}

		[Fact]
		public void PoseViewerMovesTheFaceOntoEachWonPoseAndLiftsALockedOneAway()
		{
			using (Session s = Gallery(2, "Garary3"))
			{
				// Fetched before the change: afterwards the same object is still at this path and
				// there is a single Pose, so the face is moved onto the new pose, not built again.
				GameObject kao = GameObject.Find("/Pose/locator/kao");
				Assert.Equal(3, Shape("/Pose/locator/kao/eye", 0));
				s.Run("send /FigureMain SelectFigureUp", "step");
				Assert.Single(EngineHost.AllObjects(), g => g.name == "Pose");
				Assert.Equal("/Pose/locator/kao", PlayerHost.PathOf(kao));
				Assert.Equal(13, Shape("/Pose/locator/kao/eye", 0));
				Assert.Contains("NotCollected sprite", s.Run("send /FigureMain SelectFigureUp", "show"));
				// Page 3 is locked at rank 2, and the Pose object is lifted to y 1000.
				Assert.Equal(1000, T("/Pose").position.y);
			}
		}

		[Fact]
		public void ExpressionButtonsHandTheirNumberToTheShownFiguresFace()
		{
			using (Session s = Gallery(1))
			{
				// After the figure is built, both button classes' static fields hold its
				// Animation, which is what the expression buttons act on.
				s.Run("send /FigureMain MakeFugire 0");
				Animation figure = GameObject.Find("/Figure").animation;
				Assert.Same(figure, buttonAnimationPause.sampleAnimation);
				Assert.Same(figure, buttonSetAnimation.animationChange);
				string shown = s.Run("send /FigureMain EyeChange 7", "send /FigureMain MayuChange 5", "send /FigureMain KutiChange 13", "show");
				// MayuChange 5 shows as clip mayu_8 on kao, while the mayu mesh itself takes shape
				// 5.
				Assert.Contains("/Figure/neck/head/kao animation mayu_8 at", shown);
				Assert.Equal(new[] { 15f, 28, 5 }, new[] { Shape("/Figure/neck/head/kao/eye", 0), Shape("/Figure/neck/head/kao/eye", 1), Shape("/Figure/neck/head/kao/mayu", 0) });
			}
		}

		[Fact]
		public void FaceChangeSwapsTheFaceMeshOnceWhenAsked()
		{
			using (Session s = Gallery(1))
			{
				// The number is set before the flag; one step applies shape 1 to kao and clears
				// the flag, so the swap happens once.
				s.Run("static FaceChage.FaceChangeNo 1", "static FaceChage.FaceChangeFlag true", "step");
				Assert.Equal(1, Shape("/figure1/neck/head/kao", 0));
				Assert.False(FaceChage.FaceChangeFlag);
			}
		}

		[Fact]
		public void SelectPoseStepsThroughItsClipsOnEachRequest()
		{
			using (Session s = Gallery(1))
			{
				// p1 plays on its own. Each jumpStartFlag moves one clip on, to p2 and later p4,
				// and p3 and p5 follow about 0.6 s after; without a new flag p3 holds.
				Assert.Contains("/figure1 animation p1 at", s.Run("wait 2", "show"));
				Assert.Contains("/figure1 animation p2 at", s.Run("static selectPose.jumpStartFlag true", "step", "show"));
				Assert.Contains("/figure1 animation p3 at", s.Run("wait 0.6", "show"));
				Assert.Contains("/figure1 animation p3 at", s.Run("wait 1", "show"));
				Assert.Contains("/figure1 animation p4 at", s.Run("static selectPose.jumpStartFlag true", "wait 0.4", "show"));
				Assert.Contains("/figure1 animation p5 at", s.Run("wait 0.6", "show"));
			}
		}

		[Fact]
		public void OneFingerOrbitsWithInertiaAndTwoFingersZoomWithinLimitsAndPan()
		{
			using (Session s = Gallery(1))
			{
				// The x is taken while the finger is still down; three steps after release the
				// camera has moved more than 1 further, which is the inertia.
				s.Run("touch began 500 400", "touch moved 560 400");
				float x = Cam().x;
				s.Run("touch ended 560 400", "step 3");
				Assert.True(Cam().x < x - 1);
				s.Run("wait 1", "send \"/Main Camera\" camReset", "step");
				// Spreading the fingers from 200 to 800 apart zooms in until z stops at -5 from
				// the resting -20; moving both fingers the same way then pans.
				s.Run("touch began 400 400 600 400", "touch moved 100 400 900 400", "wait 1", "touch ended 100 400 900 400");
				Assert.Equal(new Vector3(0, -10, -5), Cam());
				s.Run("touch began 400 400 600 400", "touch moved 800 400 1000 400", "touch ended 800 400 1000 400", "wait 1");
				Assert.True(Cam().x < -1);
			}
		}

		[Fact]
		public void AutoCamTurnsOnItsOwnAndChangeCamCyclesTheHeights()
		{
			using (Session s = Gallery(1))
			{
				Assert.Contains("AutoCam sprite AutoCam2", s.Run("send \"/Main Camera\" AutoCam", "wait 0.5", "show"));
				Assert.True(Cam().x < -1);
				Assert.Contains("AutoCam sprite AutoCam at", s.Run("send \"/Main Camera\" AutoCam", "wait 1", "send \"/Main Camera\" camReset", "step", "show"));
				Assert.Equal(new Vector3(0, -10, -20), Cam());
				// Each ChangeCam picks the next height: -6, then -13, then back to the resting
				// -10.
				float[] heights = Enumerable.Range(0, 3).Select(i => { s.Run("send \"/Main Camera\" ChangeCam", "step"); return Cam().y; }).ToArray();
				Assert.Equal(new[] { -6f, -13, -10 }, heights);
			}
		}

		[Theory]
		[InlineData("send /SystemMain DisableCameraLookAt")]
		[InlineData("set \"/UI Root/Camera/Anchor/Panel/CamLock\" on")]
		public void FingersAreIgnoredWhileAMenuIsOpenOrTheCameraIsLocked(string block)
		{
			using (Session s = Gallery(1))
			{
				// Either blocker runs before the drag, so the camera must stay at its resting
				// position.
				s.Run(block, "touch began 500 400", "touch moved 600 400", "touch moved 700 500", "touch ended 700 500");
				Assert.Equal(new Vector3(0, -10, -20), Cam());
			}
		}

		[Fact]
		public void TheHeadTurnsTowardTheFingerAsItsSettingsWeighOnlyWhileHeadLookIsOn()
		{
			using (Session s = Gallery(1))
			{
				Transform head = T("/figure1/neck/head"), hair = T("/figure1/neck/head/hair");
				// A finger held at the right edge at mid height moves the cursor right, past x 10,
				// and the head follows it.
				s.Run("touch began 1024 384", "wait 2");
				Assert.True(T("/Cursor").position.x > 10);
				// 66 degrees off: the chain bends 0.6 of it, the hair keeps half of that.
				Assert.Equal(40, Turn(head), 0);
				Assert.Equal(20, Turn(hair), 0);
				// A positive x on the back vector shows the head turned toward the finger's side,
				// which Turn alone cannot tell.
				Assert.True((head.rotation * Vector3.back).x > 0);
				// With head look off, a finger moved to the far left leaves the head at 40.
				s.Run("static HeadLookController.IsEnabled false", "touch moved 0 384", "wait 2");
				Assert.Equal(40, Turn(head), 0);
				s.Run("touch ended 0 384", "static ConfigObj.se_vol 0.3", "wait 2");
				Assert.NotEqual(0, Cam().x, 1);
				// The cancel icon at the bottom right plays btn_se_cancel at the se_vol set above
				// and turns head look back on; over the next 2 s the camera and head return to
				// rest.
				string shown = s.Run("click 980 728", "show");
				Assert.Contains("/One shot audio audio btn_se_cancel playing, volume 0.3", shown);
				Assert.True(HeadLookController.IsEnabled);
				s.Run("wait 2");
				Assert.Equal(new Vector3(0, -10, -20), Cam());
				Assert.Equal(0, Turn(head), 0);
			}
		}

		[Theory]
		[InlineData("click 40 728", "/One shot audio audio btn_se playing, volume 0.3")]
		[InlineData("key escape", "\"Garary\"")]
		public void TheBackIconOrTheBackKeyFadesBackToTheTitle(string input, string heard)
		{
			using (Session s = Gallery(1))
			{
				// se_vol is set first so a clicked button's sound shows 0.3; the back key plays no
				// button sound, so its case looks for "Garary" in the shown lines instead.
				Assert.Contains(heard, s.Run("static ConfigObj.se_vol 0.3", "wait 4", input, "show"));
				Assert.Contains("scene: Title", s.Run("wait 4"));
			}
		}

		[Fact]
		public void HairRigGivesEveryStrandABodyAndALimitedJointOnAKinematicRoot()
		{
			using (Session s = Gallery(1))
			{
				Transform hair = T("/figure1/neck/head/hair"), strand = hair.Find("hair1/hair2");
				// The kinematic root anchors the chain: hair2 is jointed to hair1 and hair1 to the
				// root, and the swing2 limit carries damper 8 and spring 3.
				Assert.True(hair.rigidbody.isKinematic);
				Assert.False(strand.rigidbody.isKinematic);
				CharacterJoint j = strand.GetComponent<CharacterJoint>();
				Assert.Same(strand.parent.rigidbody, j.connectedBody);
				Assert.Same(hair.rigidbody, strand.parent.GetComponent<CharacterJoint>().connectedBody);
				Assert.Equal(new[] { -40f, 40, 40, 20, 8, 3 }, new[] { j.lowTwistLimit.limit, j.highTwistLimit.limit, j.swing1Limit.limit, j.swing2Limit.limit, j.swing2Limit.damper, j.swing2Limit.spring });
			}
		}
	}
}
