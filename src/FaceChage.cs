/*
 * Replaces this object's mesh geometry with an entry of m_Meshes when another script raises
 * FaceChangeFlag, using FaceChangeNo as the index.
 */
using UnityEngine;

public class FaceChage : MonoBehaviour {
	
	public static int FaceChangeNo = 0;
	public static bool FaceChangeFlag;
	//変更するメッシュを入れておく配列
	public Mesh[] m_Meshes;

	// Use this for initialization
	void Start () 
	{
		FaceChangeNo = 0;
		FaceChangeFlag = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//******************************************
		// フラグが立ったらメッシュを入れ替える
		//******************************************
		if(FaceChangeFlag)
		{
				//現在メッシュを取得
				Mesh _Mesh = GetComponent<MeshFilter>().mesh;
				// Clearing first lets the new vertex count differ, and the triangles go in after
				// the vertices so their indices point at the new ones.
				_Mesh.Clear();
				//配列から新しいメッシュを取り出す
				_Mesh.vertices = m_Meshes[FaceChangeNo].vertices;
				_Mesh.uv = m_Meshes[FaceChangeNo].uv;
				_Mesh.triangles = m_Meshes[FaceChangeNo].triangles;
			// Lowering the flag makes each request swap the mesh once.
			FaceChangeFlag = false;	
		}
	}
	
}
