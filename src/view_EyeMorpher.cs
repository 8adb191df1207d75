using UnityEngine;

[RequireComponent(typeof(MeshFilter))] // Require this script to be attached to an object with a MeshFilter
public class view_EyeMorpher : MonoBehaviour {
	
	public Mesh[] 	m_Meshes; // The meshes to morph between
	private Mesh	m_Mesh; // The morphing mesh

	public float 	m_OneLoopLength = 0.1f; // Time to morph from one mesh to the next
	private bool	m_AnimateAutomatically = true; // Whether the mesh should morph automatically

	// Add two meshes together, each with a weight 
	public void SetComplexMorph(float t) {
		// Only the first two meshes are blended: t of 0 gives mesh 0, t of 1 gives mesh 1.
		Vector3[] p1 = m_Meshes[0].vertices;
		Vector3[] p2 = m_Meshes[1].vertices;
		Vector3[] newVertices = new Vector3[m_Mesh.vertexCount];
		for (int i=0;i<newVertices.Length;i++){
			newVertices[i] = Vector3.Lerp(p1[i], p2[i], t);
		}
		m_Mesh.vertices = newVertices;
		m_Mesh.RecalculateBounds();
	}

	// Set morph to current time in the morphing loop
	public void SetMorph(){
		// The weight is read every frame from the static game_MeshMorpher_part1.EyeFloat.
		SetComplexMorph(game_MeshMorpher_part1.EyeFloat);
	}
	
	void Start () {

	}
	
	// We just use this to set up everything
	void Awake () {
		// Update also checks the flag, so a failed check below stops morphing even though the
		// component stays enabled.
		enabled = m_AnimateAutomatically;
		MeshFilter meshFilter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		
		// Check that all source meshes are defined and bail if not
		for (var i=0;i<m_Meshes.Length;i++){
			if (m_Meshes[i]==null){
				Debug.Log("MeshMorpher mesh  "+i+" has not been setup correctly");
				m_AnimateAutomatically=false;
				return;
			}
		}
		
		// If only one mesh is defined we don't morph
		if (m_Meshes.Length<2){
			Debug.Log("The mesh morpher needs at least 2 source meshes");
			m_AnimateAutomatically=false;
			return;
		}
		// Reading .mesh after assigning sharedMesh gives an instance, so vertex writes leave the
		// source asset untouched.
		meshFilter.sharedMesh = m_Meshes[0];
		m_Mesh = meshFilter.mesh;
		int vertexCount = m_Mesh.vertexCount;
		for(int i = 0; i < m_Meshes.Length; i++)
		{
			// Counts must match because SetComplexMorph indexes both source arrays by the morph
			// mesh's vertex count.
			if (m_Meshes[i].vertexCount!=vertexCount) {
				Debug.Log("Mesh "+i+" doesn't have the same number of vertices as the first mesh");
				m_AnimateAutomatically=false;
				return;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (m_AnimateAutomatically) {
			SetMorph();
		}
	}
}
