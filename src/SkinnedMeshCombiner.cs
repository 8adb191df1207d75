using UnityEngine;
using System.Collections.Generic;

public class SkinnedMeshCombiner : MonoBehaviour
{
	/// <summary>
	/// Merges every child skinned mesh into one renderer on this object, with one atlased material.
	/// The source objects are destroyed.
	/// </summary>
	void Start ()
	{
		// Fetch all skinned mesh renderers
		SkinnedMeshRenderer[] smra = GetComponentsInChildren<SkinnedMeshRenderer>();

		List<Transform> bones = new List<Transform>();
		List<BoneWeight> boneweights = new List<BoneWeight>();

		List<CombineInstance> combiners = new List<CombineInstance>();
		List<Texture2D> textures = new List<Texture2D>();

		int numberSkins = 0;
		foreach (SkinnedMeshRenderer smr in smra) numberSkins += smr.sharedMesh.subMeshCount;
		int[] numberVertices = new int[numberSkins];
		int boneOffset = 0;
		for (int i = 0; i < smra.Length; i++)
		{
			SkinnedMeshRenderer smr = smra[i];

			BoneWeight[] meshBoneweight = smr.sharedMesh.boneWeights;

			foreach (BoneWeight bw in meshBoneweight)
			{
				BoneWeight bweight = bw;

				// Shifts bone indices past the bones of earlier renderers. If the first renderer
				// has 20 bones, index 3 in the second becomes 23.
				bweight.boneIndex0 += boneOffset;
				bweight.boneIndex1 += boneOffset;
				bweight.boneIndex2 += boneOffset;
				bweight.boneIndex3 += boneOffset;

				boneweights.Add(bweight);
			}

			boneOffset += smr.bones.Length;

			Transform[] smrbones = smr.bones;

			foreach (Transform bone in smrbones)
			{
				bones.Add(bone);
			}

			// Collect textures, one per mesh: a material without one is drawn white
			if (smr.material.mainTexture != null)
			{
				textures.Add(smr.renderer.material.mainTexture as Texture2D);
			}
			else textures.Add(Texture2D.whiteTexture);

			// Collect mesh data
			CombineInstance ci = new CombineInstance();
			ci.mesh = smr.sharedMesh;
			numberVertices[i] = ci.mesh.vertexCount;
			ci.transform = transform.worldToLocalMatrix * smr.transform.localToWorldMatrix;
			combiners.Add(ci);

			// Destroy is deferred to the end of the frame, so this renderer's data stays readable
			// for the rest of the loop.
			GameObject.Destroy(smr.gameObject);
		}

		List<Matrix4x4> bindposes = new List<Matrix4x4>();

		for (int index = 0; index < bones.Count; index++)
		{
			// Each bind pose is taken from the bone's current pose.
			bindposes.Add(bones[index].worldToLocalMatrix * transform.localToWorldMatrix);
		}

		SkinnedMeshRenderer r =  gameObject.AddComponent<SkinnedMeshRenderer>();
        r.sharedMesh = new Mesh();
  		// Merging submeshes gives a single material slot. useMatrices applies each source's
  		// matrix, which puts its vertices in this object's local space.
  		r.sharedMesh.CombineMeshes(combiners.ToArray(), true, true);

		// Combine textures
		Texture2D skinnedMeshAtlas = new Texture2D(128,128);
		// PackTextures resizes the atlas and returns one UV rect per texture, in list order, with
		// no padding.
		Rect[] packingResult = skinnedMeshAtlas.PackTextures(textures.ToArray(),0);

		Vector2[] meshUVs = r.sharedMesh.uv;
		Vector2[] vertexUVs = new Vector2[meshUVs.Length];

		int h = 0;

		int sum=0;

		// Remaps each vertex UV into its source texture's rect. h advances after the last vertex of
		// each source mesh.
		for(int j = 0;j<vertexUVs.Length ;j++){
			vertexUVs[j].x = Mathf.Lerp(packingResult[h].xMin, packingResult[h].xMax, meshUVs[j].x);
			vertexUVs[j].y = Mathf.Lerp(packingResult[h].yMin, packingResult[h].yMax, meshUVs[j].y);

			if (j + 1 >= (numberVertices[h] + sum))
			{
				sum += numberVertices[h];
				h++;
			}
		}

		// Create material
        Material m = new Material(Shader.Find("Diffuse"));
		m.mainTexture = skinnedMeshAtlas;

		// Assign everything
		r.sharedMesh.uv = vertexUVs;
		r.sharedMaterial = m;
		r.bones = bones.ToArray();
		r.sharedMesh.boneWeights = boneweights.ToArray();
		r.sharedMesh.bindposes = bindposes.ToArray();
		// Bounds are recomputed after the merged vertices and bones are assigned.
		r.sharedMesh.RecalculateBounds();
	}
}
