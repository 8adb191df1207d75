using UnityEngine;

public class ControllUVs : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
				Mesh mesh;
				Mesh mesh2;
				Vector2[] uvs;
				mesh = GetComponent<SkinnedMeshRenderer>().sharedMesh;

				// Instantiate mesh before apply it.
				mesh2= (Mesh)Instantiate(mesh);
		
				// Build new uvs for mesh2.
				uvs = new Vector2[mesh2.vertices.Length];
				uvs[0] = new Vector2(0.0f,1.0f);
				uvs[1] = new Vector2(1.0f,1.0f);
				uvs[2] = new Vector2(1.0f,0.0f);
				uvs[3] = new Vector2(0.0f,0.0f);

				// Apply uvs.
				mesh2.uv = uvs;
		
				// Apply mesh2 for SkinndMeshRenderer
				GetComponent<SkinnedMeshRenderer>().sharedMesh = mesh2;
	}
		
	// Update is called once per frame
	void Update ()
	{

	
	}
}
