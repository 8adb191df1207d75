using System.Linq;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		// ---- the gallery and figure viewer ----
		/// <summary>
		/// The gallery and its viewer in one scene: the five slots, the paged figures, the orbit camera,
		/// the finger's cursor that the head follows, and the device menu. Version 1 is "Garary"
		/// (FigureMain: five figures paged in place); "Garary2" and "Garary3", which no menu reaches,
		/// hold the code's other two viewers, FigureMain2 (one figure in five poses) and FigureMain3
		/// (one face moved onto five pose prefabs).
		/// </summary>
		static void GararyScene(int version)
		{
			GameObject cam = Obj("Main Camera", null, 0, -10, -20);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			GameObject camPos = Obj("CamPos");
			Obj("camPos0", camPos, 0, -10, -20);
			Obj("camPos1", camPos, 0, -6, -20);
			Obj("camPos2", camPos, 0, -13, -20);
			Add<FadeScene>(Obj("FadeScene"), f => f.background = Tex("fade_black", 16, 16));
			Add<SystemMain>(Obj("SystemMain"), m => m.nextSceneString = "GameMode");
			Add<MenuTriggerCheck>(Obj("MenuTriggerCheck"));
			Add<DeviceMenu>(Obj("DeviceMenu"), d =>
			{
				d.return_icon = Tex("return_icon"); d.return_icon_b = Tex("return_icon_b");
				d.cam_reset_icon = Tex("cam_reset_icon"); d.cam_reset_icon_b = Tex("cam_reset_icon_b");
				d.cameraType = 2; d.btn_se = Clip("btn_se", 0.5f); d.btn_se_cancel = Clip("btn_se_cancel", 0.5f);
			});

			GameObject panel = Obj("Panel", Obj("Anchor", Obj("Camera", Obj("UI Root"))));
			GararySystem gallery = Add<GararySystem>(Obj("GararySystem"));
			for (int i = 1; i <= 5; i++)
			{
				GameObject slot = Obj("g" + i, panel, -300 + 100 * i, 200);
				Set(gallery, "g" + i + "_sprite", Add<UISlicedSprite>(slot));
				Set(gallery, "g" + i + "_collider", Add<BoxCollider>(slot));
			}
			UILabel page = Add<UILabel>(Obj("PageNo", panel, 0, -300));
			UISprite notCollected = Add<UISprite>(Obj("NotCollected", panel), s => s.spriteName = "not collected");
			UISlicedSprite autoCam = Add<UISlicedSprite>(Obj("AutoCam", panel, 400, -300), s => s.spriteName = "AutoCam");
			Add<UICheckbox>(Obj("CamLock", panel, 400, -200), c => { c.isChecked = false; c.eventReceiver = cam; });
			Add<ZoomPan>(cam, z => { z.reset_point = new Vector3(0, -10, 0); z.reset_Distance = 20; z.autoCamSp = autoCam; });

			GameObject viewer = Obj("FigureMain");
			Add<FigurePageCount>(viewer, p => { p.nowPageNo = page; p.notCollected = notCollected; });
			GameObject look;
			GameObject[] figures = null;
			if (version == 1)
			{
				figures = Enumerable.Range(1, 5).Select(i => Figure("figure" + i, "p1", "p2", "p3", "p4", "p5", "p6")).ToArray();
				Add<FigureMain>(viewer, f => { f.figure_obj = figures; f.ZoomPanObj = cam; });
				look = figures[0];
				Add<selectPose>(Obj("SelectPose"), s => s.a = look.animation);
				Add<FaceChage>(look.transform.Find("neck/head/kao").gameObject, c => c.m_Meshes = Shapes("face", 2));
			}
			else if (version == 2)
			{
				look = Figure("figure", "pose1", "pose2", "pose3", "pose4", "pose5");
				Add<FigureMain2>(viewer, f => { f.figure_obj = look; f.ZoomPanObj = cam; });
			}
			else
			{
				look = Face("kao", null, 0, -500, 0);
				Add<HeadLookController>(look, h => Bend(h, look, look, new NonAffectedJoints[0]));
				GameObject[] poses = Enumerable.Range(1, 5).Select(i =>
				{
					GameObject p = Obj("pose" + i);
					Obj("locator", p, 0, 4, 0);
					return Prefab(p);
				}).ToArray();
				Add<FigureMain3>(viewer, f => { f.kao_obj = look; f.figure_obj = poses; f.ZoomPanObj = cam; });
			}
			if (version != 3) Add<HairRigMaker>(look.transform.Find("neck/head/hair").gameObject);

			// The cursor follows the finger and hands its place to the head.
			GameObject cursor = Obj("Cursor", null, 0, -10, -5);
			if (version == 1) foreach (GameObject f in figures) Add<CursorHit>(cursor, c => c.headLookT = f);
			else Add<CursorHit2>(cursor, c => c.headLookT = look);
			Add<checkMousePos>(Obj("CursorHome", null, 0, -10, -5), c => c.player = cursor);
		}

		/// <summary>A figure facing the camera (-z): its clips, a neck and head that the head look bends, the face, and a chain of hair.</summary>
		static GameObject Figure(string name, params string[] clips)
		{
			GameObject f = Obj(name);
			Animation a = Add<Animation>(f);
			foreach (string c in clips) a.AddClip(new AnimationClip(c, 1), c);
			GameObject neck = Obj("neck", f, 0, 3, 0), head = Obj("head", neck, 0, 1, 0);
			Face("kao", head, 0, 0.5f, -0.3f);
			GameObject hair = Obj("hair", head, 0, 0.5f, 0.3f);
			Obj("hair2", Obj("hair1", hair, 0, -0.5f, 0), 0, -0.5f, 0);
			Add<HeadLookController>(f, h => Bend(h, neck, head, new[] { new NonAffectedJoints { joint = hair.transform, effect = 0.5f } }));
			return f;
		}
		static void Bend(HeadLookController h, GameObject first, GameObject last, NonAffectedJoints[] kept)
		{
			h.segments = new[] { new BendingSegment { firstTransform = first.transform, lastTransform = last.transform } };
			h.nonAffectedJoints = kept;
			h.headLookVector = Vector3.back;
		}

		/// <summary>The face: FigureMorph, its parts and the brow clips. Eye shapes feed the upper vertex, mouth shapes the lower.</summary>
		static GameObject Face(string name, GameObject parent, float x, float y, float z)
		{
			GameObject kao = Obj(name, parent, x, y, z);
			Add<MeshFilter>(kao, m => m.sharedMesh = Shapes("kao", 1)[0]);
			Animation a = Add<Animation>(kao);
			for (int i = 1; i <= 10; i++) a.AddClip(new AnimationClip("mayu_" + i, 0.5f), "mayu_" + i);
			Add<FigureMorph>(kao, m =>
			{
				m.eye_obj = Part("eye", kao); m.matsuge = Part("matsuge", kao); m.futae = Part("futae", kao); m.hoho = Part("hoho", kao);
				m.sirome = Part("sirome", kao); m.mayu_obj = Part("mayu", kao); m.ha = Part("ha", kao); m.kutinaka = Part("kutinaka", kao);
				m.eye_Meshes = Shapes("eye", 20); m.matsuge_Meshes = Shapes("matsuge", 20); m.futae_Meshes = Shapes("futae", 20);
				m.hoho_Meshes = Shapes("hoho", 20); m.sirome_Meshes = Shapes("sirome", 20); m.mayu_Meshes = Shapes("mayu", 10);
				m.mouth_Meshes = Shapes("mouth", 30); m.ha_Meshes = Shapes("ha", 30); m.kutinaka_Meshes = Shapes("kutinaka", 30);
				m.defoatari = new Mesh { vertices = new[] { Vector3.zero, Vector3.up } };
				m.atari = new Mesh { vertices = new[] { Vector3.zero } };
				m.atari2 = new Mesh { vertices = new[] { Vector3.up } };
			});
			return kao;
		}
		/// <summary>Blank placeholder shapes of two vertices; shape i has both at x = i, so the shape shown can be read back.</summary>
		static Mesh[] Shapes(string name, int count)
		{
			return Enumerable.Range(0, count).Select(i => new Mesh { name = name + i, vertices = new[] { new Vector3(i, 0, 0), new Vector3(i, 0, 0) } }).ToArray();
		}
	}
}
