/*
 * Builds three tool scenes from code: GUITexture buttons, the mesh and render-queue tools, and
 * linked sprites. GuiPicture makes a screen picture centred on its viewport point. Quad makes a
 * unit quad with normals, UVs and full weight on bone 0, which the mesh tools reuse for every
 * merged and skinned part.
 */
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Scenes that hold the game's tools, reached with "load NAME": GUITexture buttons ("Buttons"),
	/// the mesh and render tools ("MeshTools") and the linked sprites ("Sprites").
	/// </summary>
	public static partial class Scenes
	{
		static GameObject GuiPicture(string name, float x, float y, Texture tex)
		{
			GameObject g = Obj(name, null, x, y, 0);
			g.transform.localScale = Vector3.zero;
			// At zero scale the picture is sized by pixelInset, centred on its point. A 128 by 64
			// texture gets the rect (-64, -32, 128, 64); an odd size loses half a pixel to integer
			// division.
			Add<GUITexture>(g, t => { t.texture = tex; t.pixelInset = new Rect(-tex.width / 2, -tex.height / 2, tex.width, tex.height); });
			return g;
		}

		// ---- GUITexture buttons ----
		static void ButtonsScene()
		{
			GameObject cam = MainCamera(0, 0, -10);
			GUIText chooseText = Add<GUIText>(Obj("ChooseText"));
			// The play button sits at the screen centre and the sound button near the lower right,
			// at (0.9, 0.1).
			GameObject play = GuiPicture("PlayButton", 0.5f, 0.5f, Tex("button_play", 128, 64));
			Add<buttonPosition>(play);
			Add<buttonSize>(play, b => b.o = 1.5f);
			Add<buttonClickFlash>(play);
			Add<buttonHoverSetText>(play, h => { h.chooseText = chooseText; h.textValue = "Play"; });
			Texture2D on = Tex("sound_on", 64, 64);
			// The sound button starts on sound_on, which is also the first entry of its texture
			// list.
			Add<buttonSwitchTexture>(GuiPicture("SoundButton", 0.9f, 0.1f, on), b => b.textureList = new Texture[] { on, Tex("sound_off", 64, 64) });
			Add<cameraViewObject>(cam, c => c.guiObject = play);
		}

		// ---- mesh and render tools ----
		static Mesh Quad(string name)
		{
			// A 1 by 1 quad in the xy plane, centred on the origin, with normals pointing to -z
			// toward cameras at z -10. Its two triangles are 0-1-2 and 0-2-3, and each vertex has
			// weight 1 on bone index 0.
			return new Mesh
			{
				name = name,
				vertices = new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0) },
				normals = new[] { Vector3.back, Vector3.back, Vector3.back, Vector3.back },
				uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) },
				triangles = new[] { 0, 1, 2, 0, 2, 3 },
				boneWeights = new[] { new BoneWeight { weight0 = 1 }, new BoneWeight { weight0 = 1 }, new BoneWeight { weight0 = 1 }, new BoneWeight { weight0 = 1 } }
			};
		}
		static void MeshToolsScene()
		{
			Add<MobileBloomEffect>(MainCamera(0, 0, -10), b =>
			{
				// The three bloom shaders are fetched by name with Shader.Find.
				b.shrinkShader = Shader.Find("Bloom/Shrink"); b.blurShader = Shader.Find("Bloom/Blur"); b.blendShader = Shader.Find("Bloom/Blend");
			});

			// Two quads merged into one skinned mesh, each following its own transform.
			GameObject merged = Obj("Merged", null, 0, 3, 0);
			foreach (string part in new[] { "PartA", "PartB" })
			{
				GameObject g = Obj(part, merged, part == "PartA" ? -1 : 1, 0, 0);
				Add<MeshFilter>(g, f => f.sharedMesh = Quad(part));
				Add<MeshRenderer>(g, r => r.sharedMaterial = Mat("stone"));
			}
			// The merger is given an empty array of filters.
			Add<MeshMerger>(merged, m => m.meshFilters = new MeshFilter[0]);

			// Three skinned quads, one bone each, combined into one; the third's material has no texture.
			// Body stands away from the origin, turned and scaled.
			GameObject body = Obj("Body", null, 3, 1, 2);
			body.transform.rotation = Quaternion.Euler(0, 90, 0); body.transform.localScale = Vector3.one * 2;
			for (int i = 0; i < 3; i++)
			{
				Transform bone = Obj("Bone" + i, body, i * 2, 1, 0).transform;
				Texture2D tex = i < 2 ? Tex("skin" + i, 64, 64) : null;
				// Each skin's single bone sits 1 above it. Skins and bones are spaced 2 apart
				// along x in Body's local space: 0, 2 and 4.
				Add<SkinnedMeshRenderer>(Obj("Skin" + i, body, i * 2, 0, 0), r => { r.sharedMesh = Quad("skin"); r.bones = new[] { bone }; r.sharedMaterial = Mat("skin", tex); });
			}
			Add<SkinnedMeshCombiner>(body);

			GameObject card = Obj("Card", null, 0, -3, 0);
			Add<SkinnedMeshRenderer>(card, r => r.sharedMesh = Quad("card"));
			Add<ControllUVs>(card);

			GameObject glass = Obj("Glass"), water = Obj("Water");
			Add<MeshRenderer>(glass, r => r.sharedMaterials = new[] { Mat("glass"), Mat("frame") });
			// Glass's queue list is set through its m_queues field by name, to the single value
			// 3100.
			Add<SetRenderQueue>(glass, s => Set(s, "m_queues", new[] { 3100 }));
			Add<MeshRenderer>(water, r => r.sharedMaterials = new[] { Mat("water"), Mat("foam") });
			// Water gets two queues, 2900 and 2950, the same count as its two materials.
			Add<SetRenderQueue2>(water, s => s.queues = new[] { 2900, 2950 });
			GameObject fx = Obj("Effects");
			Add<MeshRenderer>(fx, r => r.sharedMaterial = Mat("fx"));
			Add<MeshRenderer>(Obj("Spark", fx), r => r.sharedMaterial = Mat("spark"));
			// SetRenderQueue_GetChild sits on the parent, and Spark is its one child.
			Add<SetRenderQueue_GetChild>(fx);
		}

		// ---- linked sprites: a falling block and a billboard, both animating ----
		static void SpritesScene()
		{
			// The camera is turned 30 degrees about y, so the scene is viewed from an angle.
			MainCamera(0, 0, -10).transform.rotation = Quaternion.Euler(0, 30, 0);
			GameObject sprites = Obj("SpriteManager");
			Add<MeshRenderer>(sprites, r => r.sharedMaterial = Mat("sprites", Tex("sprite_sheet", 256, 256)));
			// Both sprites are drawn through this one manager and its sheet material, with bounds
			// updated automatically.
			LinkedSpriteManager m = Add<LinkedSpriteManager>(sprites, s => s.autoUpdateBounds = true);
			GameObject block = Obj("Block", null, 2, 0, 0);
			Add<Rigidbody>(block);
			// The block has a Rigidbody. It differs from the billboard in start UV ((0, 0) against
			// (0, 0.5)), in the final flag (false against true), and in the first PlayAnim
			// argument (2 against 4).
			m.AddSprite(block, 1, 1, Vector2.zero, new Vector2(0.25f, 0.25f), false).PlayAnim(2, 8);
			m.AddSprite(Obj("Billboard", null, -2, 0, 0), 1, 1, new Vector2(0, 0.5f), new Vector2(0.25f, 0.25f), true).PlayAnim(4, 8);
		}
	}
}
