using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static partial class Scenes
	{
		// ---- the face scene: expression editor, voices, look-at helpers (no menu reaches it: "load Face") ----
		static void FaceScene()
		{
			GameObject cam = Obj("Main Camera", null, 0, 1.5f, -10);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<lookCameraMove>(cam);
			Add<MenuTriggerCheck>(Obj("MenuTriggerCheck"));
			Add<SystemMain>(Obj("SystemMain"));
			Add<pakupaku>(Obj("paku"));

			// The character: its face part meshes, brow and tongue clips, eyeballs, neck and touchable parts.
			GameObject face = Obj("Face", null, 0, 1.5f, 0);
			Add<lookat>(cam, l => l.target = face.transform);
			Add<MeshFilter>(face);
			Clips(Add<Animation>(face), "mayu_", 10);
			GameObject sita = Part("sita", face);
			Clips(Add<Animation>(sita), "sita_", 15);
			Add<sita_animetion>(sita, s => s.sita = sita.animation);
			GameObject eyeL = Obj("medama_L", face, -0.1f, 1, -0.3f), eyeR = Obj("medama_R", face, 0.1f, 1, -0.3f);
			foreach (GameObject e in new[] { eyeL, eyeR }) Add<lookAt2>(e, l => l.target = cam.transform);
			Add<game_lookAt2>(Obj("kubi", face, 0, 0.8f, 0), l => l.target = cam.transform);
			Add<test>(face, t => { t.maintarget = cam.transform; t.target = Obj("atama", face, 0, 1, 0).transform; });
			Add<Main_EyeMorph>(face, m =>
			{
				m.eyeS = "Eye (tani)"; m.mayuS = "Mayu (raku)"; m.kutiS = "Kuti (suihei 1)";
				// The face's default shape, its eye region (vertices 0-3) and its mouth region (4-7).
				m.defoatari = Shape("defoatari", 12, 0, false);
				m.atari = new Mesh { name = "atari", vertices = m.defoatari.vertices.Take(4).ToArray() };
				m.atari2 = new Mesh { name = "atari2", vertices = m.defoatari.vertices.Skip(4).Take(4).ToArray() };
				m.eye_obj = Part("eye", face); m.eye_Meshes = Shapes("eye", 20, 12, false);
				m.mouth_Meshes = Shapes("mouth", 30, 12, true);
				m.matsuge = Part("matsuge", face); m.matsuge_Meshes = Shapes("matsuge", 20, 4, false);
				m.futae = Part("futae", face); m.futae_Meshes = Shapes("futae", 20, 4, false);
				m.hoho = Part("hoho", face); m.hoho_Meshes = Shapes("hoho", 20, 4, false);
				m.sirome = Part("sirome", face); m.sirome_Meshes = Shapes("sirome", 20, 4, false);
				m.mayu_obj = Part("mayu", face); m.mayu_Meshes = Shapes("mayu", 10, 4, false);
				m.ha = Part("ha", face); m.ha_Meshes = Shapes("ha", 30, 4, true);
				m.kutinaka = Part("kutinaka", face); m.kutinaka_Meshes = Shapes("kutinaka", 30, 4, true);
				m.sita = sita; m.sita_Meshes = Shapes("sita", 30, 4, true);
				m.mayu_a = face.animation; m.medama_l_obj = eyeL; m.medama_r_obj = eyeR;
			});
			string[] parts = { "hit_head", "hit_body", "hit_hand" };
			Vector3[] at = { new Vector3(0, 1, 0), Vector3.zero, new Vector3(1.2f, 0, 0) };
			GameObject[] hits = parts.Select((n, i) => Obj(n, face, at[i].x, at[i].y, at[i].z)).ToArray();
			foreach (GameObject h in hits) Add<BoxCollider>(h, b => b.size = new Vector3(0.6f, 0.6f, 0.6f));
			Add<TouchHit>(Obj("TouchHit"), t => { t.touchObj = hits; t.voiceNo = new[] { 0, 1, 2 }; });

			// The NGUI editor: popup lists and sliders sending their change messages to the character.
			GameObject anchor = Obj("Anchor", Obj("Camera", Obj("UI Root")));
			Popup(anchor, "EyeList", face, "eyePresets", "Eye (tani)", "eye");
			Popup(anchor, "MayuList", face, "mayuPresets", "Mayu (raku)", "mayu");
			Popup(anchor, "KutiList", face, "kutiPresets", "Kuti (suihei 1)", "kuti");
			float[] start = { 0, 1, 1 };
			string[] sliders = { "eye", "hitomi", "kuti" };
			for (int i = 0; i < 3; i++)
			{
				UISlider s = Add<UISlider>(Obj(char.ToUpper(sliders[i][0]) + sliders[i].Substring(1) + "Slider", anchor, -300, -100 * i));
				s.eventReceiver = face; s.functionName = "OnSliderChange_" + sliders[i];
				Set(s, "val", start[i]);
			}

			// The voices, their panel, and the voice list whose entries play them.
			GameObject voices = Obj("VoiceChanger");
			TweenPosition panel = Slide(Obj("VoicePanel", anchor), new Vector3(0, -500, 0), new Vector3(0, -300, 0));
			TweenPosition list = Slide(Obj("VoiceList", anchor), new Vector3(700, 0, 0), new Vector3(300, 0, 0));
			VoiceData[] data = new VoiceData[10];
			for (int i = 0; i < data.Length; i++)
			{
				GameObject v = Obj("voice_0" + i, voices);
				Add<AudioSource>(v, a => { a.clip = Clip("voice_0" + i, 2); a.playOnAwake = false; });
				GameObject entry = Obj("Voice" + i, list.gameObject, 0, 200 - 40 * i);
				GameObject label = Obj("Label", entry, -369.9901f);
				Add<TextMesh>(label, t => t.text = "Voice " + (i + 1));
				UISprite mark = Add<UISprite>(Obj("New", entry, 100), s => s.spriteName = "new");
				Add<SetVoiceSprite>(entry, s => { s.voiceNo = i; s.text_obj = label; s.newSprite = mark; s.obj = voices; s.defName = "Voice " + (i + 1); });
				Add<SelectItem>(entry);
				data[i] = new VoiceData
				{
					voice = v, obj = entry, eyeNo = i, mayuNo = i, hitomiValue = 1 - 0.05f * i,
					checkFlag = i < 5, newFlag = i == 2, lockFlag = i == 9
				};
			}
			Add<VoiceChanger>(voices, c => { c.voiceData = data; c.eventReceiver = face; c.tweenPos = panel; c.tweenPos2 = list; });
		}

		// A face part with its mesh filter.
		static GameObject Part(string name, GameObject face) { GameObject g = Obj(name, face); Add<MeshFilter>(g); return g; }

		// Placeholder shapes: vertex i sits at x = i; a preset's number is its height (eye, brow) or depth (mouth),
		// so a blend shows in the mesh's bounds.
		static Mesh Shape(string name, int verts, int preset, bool mouth)
		{
			return new Mesh { name = name, vertices = Enumerable.Range(0, verts).Select(i => new Vector3(i, mouth ? 0 : preset, mouth ? preset : 0)).ToArray() };
		}
		static Mesh[] Shapes(string name, int count, int verts, bool mouth)
		{
			return Enumerable.Range(0, count).Select(k => Shape(name + "_" + k, verts, k, mouth)).ToArray();
		}

		// Posing clips, held where they are set (speed 0 in the code).
		static void Clips(Animation a, string prefix, int count)
		{
			for (int i = 1; i <= count; i++) a.AddClip(new AnimationClip(prefix + i, 1) { wrapMode = WrapMode.ClampForever }, prefix + i);
		}

		// A popup list holding the preset names the character knows (its table), sending OnSelectionChange_KIND.
		static void Popup(GameObject parent, string name, GameObject receiver, string table, string chosen, string kind)
		{
			IDictionary<string, int> names = (IDictionary<string, int>)typeof(Main_EyeMorph).GetField(table, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			UIPopupList p = Add<UIPopupList>(Obj(name, parent), l => { l.eventReceiver = receiver; l.functionName = "OnSelectionChange_" + kind; l.items = names.Keys.ToList(); });
			Set(p, "sel", chosen);
		}

		// A panel that a tween slides between two places, still until the code plays it.
		static TweenPosition Slide(GameObject g, Vector3 from, Vector3 to)
		{
			g.transform.localPosition = from;
			return Add<TweenPosition>(g, t => { t.from = from; t.to = to; t.duration = 0.5f; t.enabled = false; });
		}
	}
}
