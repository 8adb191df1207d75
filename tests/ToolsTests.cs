using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>GUITexture buttons, mesh and render tools, linked sprites (scenes loaded by name).</summary>
	public class ToolsTests
	{
		static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }

		[Fact]
		public void ButtonsSizeFromButtonSizeFlashAfterAClickSetTheirTextUnderTheMouseAndSwitchTexture()
		{
			using (Session s = new Session())
			{
				// buttonSize's 1.5 times the 128x64 picture, centred; nothing over it yet.
				string shown = s.Run("load Buttons", "wait 4.5", "show");
				Assert.Contains("/PlayButton picture button_play inset (-96, -48, 192x96)", shown);
				Assert.Contains("/ChooseText text \"\"", shown);
				s.Run("mouse 512 384");
				Assert.Equal("Play", Get<GUIText>("ChooseText").text);
				Assert.Equal(new Vector2(542, 384), Get<GUIText>("ChooseText").pixelOffset);
				// The click pulses the size up and tints the button, then it settles back.
				s.Run("click 512 384", "step 2");
				GUITexture play = Get<GUITexture>("PlayButton");
				Assert.True(play.pixelInset.width > 192 && play.color.r > 0.5f && play.color.b > play.color.r);
				s.Run("wait 1");
				Assert.Equal(192, play.pixelInset.width);
				// The sound button goes through its list and back to the first.
				Assert.Contains("/SoundButton picture sound_off", s.Run("click 921 77", "show"));
				Assert.Contains("/SoundButton picture sound_on", s.Run("click 921 77", "show"));
				Assert.Contains("/SoundButton picture sound_on", s.Run("click 10 10", "show"));
			}
		}

		[Fact]
		public void MeshAndRenderToolsMergeCombineSetUVsAndQueuesAndRunTheBloomPasses()
		{
			using (Session s = new Session())
			{
				s.Run("load MeshTools");
				Vector3[] placed = new[] { "Skin0", "Skin1", "Skin2" }.SelectMany(n => Get<SkinnedMeshRenderer>(n).sharedMesh.vertices.Select(GameObject.Find(n).transform.TransformPoint)).ToArray();
				string shown = s.Run("step", "show");
				// Merged: the second quad's triangles point past the first's four vertices; each
				// vertex weighs fully on its own part; the parts are no longer drawn.
				Mesh merged = Get<SkinnedMeshRenderer>("Merged").sharedMesh;
				Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 }, merged.triangles);
				Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1, 1 }, merged.boneWeights.Select(w => w.boneIndex0));
				Assert.Equal(new[] { "PartA", "PartB" }, Get<SkinnedMeshRenderer>("Merged").bones.Select(b => b.name));
				Assert.Contains("/Merged/PartA hidden materials stone", shown);
				// Body: each skin's bone index moves past the earlier skins' bones; each skin's UVs land in
				// its own part of the atlas (64, 64 and the untextured one's 4 white pixels wide); the
				// skins are gone.
				SkinnedMeshRenderer body = Get<SkinnedMeshRenderer>("Body");
				Mesh skin = body.sharedMesh;
				Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2 }, skin.boneWeights.Select(w => w.boneIndex0));
				// Skinned by its bones and bind poses, each vertex is drawn where its skin had it.
				Assert.Equal(placed, skin.vertices.Select((v, k) => (body.bones[k / 4].localToWorldMatrix * skin.bindposes[k / 4]).MultiplyPoint(v)));
				Assert.Equal(new[] { 0, 0, 64, 64, 64, 64, 128, 128, 128, 128, 132, 132 }, skin.uv.Select(u => Mathf.RoundToInt(u.x * 132)));
				Assert.Equal("Diffuse", body.sharedMaterial.shader.name);
				Assert.Null(GameObject.Find("Skin0"));
				// The card's copy of its quad has the four corners' UVs set anew.
				Assert.Contains("/Card skinned mesh card: 4 vertices, 2 triangles, bounds (0, 0, 0) size (1, 1, 0), uv (0,1) (1,1) (1,0) (0,0)", shown);
				Assert.Contains("/Glass materials glass colour (1, 1, 1, 1) queue 3100, frame colour (1, 1, 1, 1) queue 2000", shown);
				Assert.Contains("/Water materials water colour (1, 1, 1, 1) queue 2900, foam colour (1, 1, 1, 1) queue 2950", shown);
				Assert.Contains("/Effects/Spark materials spark colour (1, 1, 1, 1) queue 3000", shown);
				string[] passes = shown.Split('\n').Where(l => l.Contains("image pass")).Select(l => l.Trim().Substring(11)).ToArray();
				Assert.Equal(new[]
				{
					"1024x768 -> 256x192 with Bloom/Shrink", "256x192 -> 256x192 with Bloom/Blur", "256x192 -> 256x192 with Bloom/Blur",
					"256x192 -> 256x192 with Bloom/Blur", "256x192 -> 256x192 with Bloom/Blur", "256x192 -> screen with Bloom/Blend"
				}, passes);
			}
		}

		[Fact]
		public void LinkedSpritesFollowTheirBlockOrTheCameraAndStepTheirAnimationsIntoTheMesh()
		{
			// The tank build sets no frame rate: 30 frames a second.
			using (Session s = new Session(build: "tank"))
			{
				// 12 frames at 30 a second: the block's two frames at 8 a second end after 8 frames; the
				// billboard's four go on at their own pace, to its fourth frame.
				s.Run("load Sprites", "step 12");
				Mesh mesh = Get<MeshFilter>("SpriteManager").sharedMesh;
				Assert.Equal(0.25f, mesh.uv[1].x);
				Assert.Equal(0.75f, mesh.uv[5].x);
				Assert.Equal(8, mesh.colors.Length);
				Assert.Equal(12, mesh.triangles.Length);
				// The block's quad is where its falling transform is; the billboard's turns with the camera.
				Transform block = GameObject.Find("Block").transform, cam = Camera.main.transform;
				Assert.True(block.position.y < 0);
				Assert.Equal(block.TransformPoint(new Vector3(-0.5f, 0.5f, 0)), mesh.vertices[0]);
				Assert.Equal(new Vector3(-2, 0, 0) + cam.TransformDirection(new Vector3(-0.5f, 0.5f, 0)), mesh.vertices[4]);
			}
		}
	}
}
