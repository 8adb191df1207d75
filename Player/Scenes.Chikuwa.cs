using System.Linq;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The chikuwa scenes, which no menu reaches ("load NAME"): "Chikuwa" (the feeding viewer),
	/// "ChikuwaGame" (the gesture game) and "ChikuwaThrow" (throw and dodge).
	/// </summary>
	public static partial class Scenes
	{
		// ---- the feeding viewer: the orbit camera, the pushed chikuwa, the mouth and the end contact ----
		static void ChikuwaScene()
		{
			Fed f = Feeding<moveObject>(1);
			GameObject target = Obj("ChikuwaTarget");
			Add<setChikuwa>(f.chikuwa, s => s.target = target);
			ChikuwaCamera c = Add<ChikuwaCamera>(f.cam, x => x.chikuwa_target = target);
			f.Wire(c, "look_target", f.look, "chikuwa2", f.hand, "chikuwa3", f.chikuwa, "chikuwa3_atari", f.atari);
			c.reset_point = new Vector3(0, 5, 0); c.reset_rot = new Quaternion(0, 0, 0, 0); c.reset_Distance = 12;
		}

		// ---- the gesture game: EatCountGUI asks a gesture, game_ChikuwaCamera_part1 counts its strokes and bites ----
		static void ChikuwaGameScene()
		{
			Fed f = Feeding<game_moveObject_part1>(0);
			game_ChikuwaCamera_part1 c = Add<game_ChikuwaCamera_part1>(f.cam, x => x.eat_se = Clip("eat_se", 0.5f));
			f.Wire(c, "look_target", f.look, "chikuwa2", f.hand, "chikuwa3", f.chikuwa, "chikuwa3_atari", f.atari,
				"chikuwa33", Obj("chikuwa33", f.chikuwa), "banana", Obj("banana", f.chikuwa),
				"chikuwa22", Obj("chikuwa22", null, 0, 3, -2), "banana2", Obj("banana2", null, 0, 3, -2));
			string[] modes = { "updown", "leftright", "circle_right", "circle_left", "upright_downleft", "upleft_downright", "tap" };
			Add<EatCountGUI>(Obj("EatCountGUI"), g =>
			{
				g.modeTex = modes.Select(m => Tex("gesture_" + m)).ToArray();
				g.fontTex = Enumerable.Range(0, 4).Select(i => Tex("speed_" + i)).ToArray();
			});
		}

		// ---- throw and dodge: the launcher and its prefabs (tagged by name), the moving eating target, the aimed arm, the dropping chikuwa ----
		static void ChikuwaThrowScene()
		{
			Cam(0, 5, -20);
			GameObject chara = Obj("chara");
			GameObject neck = Obj("neck", chara, 0, 4, 0), head = Obj("head", neck, 0, 1, 0);
			GameObject[] eyes = { Obj("medama_L", head, -0.3f, 0.3f, -0.5f), Obj("medama_R", head, 0.3f, 0.3f, -0.5f) };
			HeadLookController headLook = Add<HeadLookController>(chara, h => Bend(h, neck, head, new NonAffectedJoints[0]));
			GameObject arm = Obj("ude", chara, 1.5f, 4, 0);
			Add<ChikuwaMove>(arm);
			Add<ikLimb>(arm);
			GameObject eat = Obj("EatTarget", null, 0, 5, -1);
			Add<BoxCollider>(eat);
			Add<EatChikuwa>(eat);
			Add<eatTargetMove>(eat);
			Add<game_MeshMorpher>(eat);

			GameObject[] thrown = new[] { "chikuwa", "hammer" }.Select(n =>
			{
				GameObject g = Obj(n);
				g.tag = n;
				Add<BoxCollider>(g);
				Add<Rigidbody>(g);
				Add<chikuwa_moveObject>(g);
				return Prefab(g);
			}).ToArray();
			GameObject fire = Obj("ChikuwaFire", null, 0, 2.8f, -9.3f);
			fire.transform.rotation = Quaternion.Euler(60, 0, 0);
			Add<ChikuwaFire>(fire, f => { f.target = thrown[0]; f.target2 = thrown[1]; f.headLook = headLook; });

			GameObject drop = Obj("dropChikuwa", null, 0, 8, -5);
			Add<BoxCollider>(drop);
			Add<game_moveobject>(drop, m =>
			{
				m.eyeL = eyes[0]; m.eyeR = eyes[1];
				m.audio_a = Sound(drop, "se_a").gameObject; m.audio_b = Sound(drop, "se_eat").gameObject; m.audio_c = Sound(drop, "se_c").gameObject;
			});
		}

		static GameObject Cam(float x, float y, float z)
		{
			GameObject cam = Obj("Main Camera", null, x, y, z);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			return cam;
		}

		// The fade and the device menu: back to the title, and (cameraType 1) the camera reset for ChikuwaCamera.
		static void ChikuwaMenu(int cameraType)
		{
			Add<FadeScene>(Obj("FadeScene"), f => f.background = Tex("fade_black", 16, 16));
			Add<DeviceMenu>(Obj("DeviceMenu"), d =>
			{
				d.return_icon = Tex("return_icon"); d.return_icon_b = Tex("return_icon_b");
				if (cameraType == 1) { d.cam_reset_icon = Tex("cam_reset_icon"); d.cam_reset_icon_b = Tex("cam_reset_icon_b"); }
				d.cameraType = cameraType; d.btn_se = Clip("btn_se", 0.5f); d.btn_se_cancel = Clip("btn_se_cancel", 0.5f);
			});
		}

		/// <summary>
		/// The camera, the device menu and the fed character with its mover (moveObject or
		/// game_moveObject_part1): its idle (p1/pp1/ppp1) and push (p3/pp3/ppp3) clips and push and bite
		/// sounds; the face, whose game_MeshMorpher_part1 blends the mouth keys (key k puts vertices 0-1 at depth k: 0 rest, 1 open,
		/// 2 rest after 5, 3-4 chewing, 5 open after 13) and the eye keys (vertices 2-3 at height 20 open,
		/// 21 shut), with view_EyeMorpher's lashes beside it (height 20 + EyeFloat); the eyes; the mouth
		/// (EatChikuwa) and the end contact (EndChikuwa); the pushed chikuwa with its hit part, moving
		/// along its local up toward the mouth; the one held at rest; and the eyes' look target.
		/// </summary>
		static Fed Feeding<TMover>(int cameraType) where TMover : MonoBehaviour
		{
			Fed f = new Fed { cam = Cam(0, 5, -12) };
			ChikuwaMenu(cameraType);
			GameObject chara = Obj("chara");
			Animation anim = Add<Animation>(chara, a => a.playAutomatically = false);
			foreach (string c in new[] { "p1", "pp1", "ppp1", "p3", "pp3", "ppp3" })
				anim.AddClip(new AnimationClip(c, 2) { wrapMode = WrapMode.Loop }, c);
			GameObject face = Obj("face", chara, 0, 5, 0);
			Add<MeshFilter>(face);
			Texture2D tex = Tex("face_default");
			Add<MeshRenderer>(face, r => r.sharedMaterial = Mat("face", tex));
			Add<game_MeshMorpher_part1>(face, m =>
			{
				m.a = anim; m.animeS = "p1"; m.DefaultTex = tex; m.ChangeTex = Tex("face_change");
				m.m_Meshes = Enumerable.Range(0, 6).Select(k => Verts("face" + k, new Vector3(0, 0, k), new Vector3(1, 0, k), new Vector3(2, 0, 0), new Vector3(3, 0, 0))).ToArray();
				m.eye_Meshes = new[] { 20, 21 }.Select(y => Verts("eye" + y, Vector3.zero, Vector3.right, new Vector3(2, y, 0), new Vector3(3, y, 0))).ToArray();
			});
			GameObject lashes = Obj("matsuge", face);
			Add<MeshFilter>(lashes);
			Add<view_EyeMorpher>(lashes, m => m.m_Meshes = new[] { 20, 21 }.Select(y => Verts("matsuge" + y, new Vector3(0, y, 0), new Vector3(1, y, 0))).ToArray());
			GameObject[] eyes = new[] { Obj("medama_L", face, -0.3f, 0.3f, -0.5f), Obj("medama_R", face, 0.3f, 0.3f, -0.5f) };
			foreach (GameObject e in eyes) Add<lookAt2>(e, l => l.target = f.cam.transform);

			f.chikuwa = Obj("chikuwa", null, 0, 4.5f, -4);
			f.chikuwa.transform.rotation = Quaternion.Euler(90, 0, 0);
			f.atari = Obj("atari", f.chikuwa);
			Add<BoxCollider>(f.atari);
			GameObject mouth = Obj("kuti", face, 0, -0.5f, -1);
			Add<BoxCollider>(mouth);
			Add<EatChikuwa>(mouth, e => e.target = f.chikuwa);
			GameObject end = Obj("nodo", face, 0, -0.5f, 0);
			Add<BoxCollider>(end);
			Add<EndChikuwa>(end);
			f.hand = Obj("chikuwa_hand", chara, 0, 3, -2);
			f.look = Obj("LookTarget");
			f.Wire(Add<TMover>(Obj("moveObject")), "a", anim, "chikuwa", f.chikuwa, "chikuwa_atari", f.atari, "lookTarget", f.look, "eyeL", eyes[0], "eyeR", eyes[1],
				"audio_a", Sound(null, "se_a").gameObject, "audio_b", Sound(null, "se_bite").gameObject, "audio_c", Sound(null, "se_push", 2).gameObject);
			return f;
		}
		/// <summary>What both feeding scenes share, for the camera script each adds.</summary>
		class Fed
		{
			public GameObject cam, chikuwa, atari, hand, look;
			// Sets the fields of the same names that the viewer's and the game's scripts have: name, value, ...
			public void Wire(Component c, params object[] fields) { for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]); }
		}
		static Mesh Verts(string name, params Vector3[] v) { return new Mesh { name = name, vertices = v }; }
	}
}
