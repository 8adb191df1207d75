/*
 * Merges the meshes of several MeshFilters into one skinned mesh on this object. Start collects
 * child filters when none are assigned, then sizes the combined arrays from the sources. It copies
 * vertices, normals and UVs, shifting triangle indices to match. Every vertex of a source is bound
 * with weight 1 to a bone that is that source's transform, so each part keeps following its own
 * object. Finally it hides the source renderers and adds a SkinnedMeshRenderer holding the result.
 */
using UnityEngine;

// 複数のメッシュを結合させる処理をするスクリプト
public class MeshMerger : MonoBehaviour
{
    public MeshFilter[] meshFilters;

    public Material material;

    void Start()
    {           // 初期化処理
        // GetComponentsInChildren also returns a MeshFilter on this object itself.
        if (meshFilters.Length == 0) {
            // Find all child meshfilters in this component
            Component[] comps = GetComponentsInChildren(typeof(MeshFilter));
            meshFilters = new MeshFilter[comps.Length];
            int i = 0;
            foreach (Component c in comps) {
                meshFilters[i++] = (MeshFilter)c;
            }
        }

        int totalvertices = 0;
        int totalnormals = 0;
        int totalid = 0;
        int totaluv = 0;

        // どの程度の配列が必要か計算
        foreach (MeshFilter meshfilter in meshFilters) {
            totalvertices += meshfilter.mesh.vertices.Length;
            totalnormals += meshfilter.mesh.normals.Length;
            totalid += meshfilter.mesh.triangles.Length;
            totaluv += meshfilter.mesh.uv.Length;
            if (material == null) { material = meshfilter.gameObject.renderer.material; }      //マテリアル未設定の場合，最初の物体のマテリアルを適用する
        }

        // 上で計算した数の配列を作成
        Vector3[] vertices = new Vector3[totalvertices];
        Vector3[] normal = new Vector3[totalnormals];
        Transform[] boneTF = new Transform[meshFilters.Length];
        Matrix4x4[] bindPoses = new Matrix4x4[meshFilters.Length];
        BoneWeight[] bWForChar = new BoneWeight[totalvertices];
        int[] ids = new int[totalid];
        Vector2[] uv = new Vector2[totaluv];

        int vertexnumber = 0;
        int normalnumber = 0;
        int idnumber = 0;
        int uvnumber = 0;

        int meshnumber = 0;

        // 全てのメッシュフィルターを処理
        foreach (MeshFilter meshfilter in meshFilters) {
            foreach (int idnum in meshfilter.mesh.triangles) {
                // Indices are shifted by the vertices already copied, so they must be read before
                // this source's vertices are added. After a 24-vertex mesh, the next mesh's index
                // 0 becomes 24.
                ids[idnumber++] = idnum + vertexnumber;
            }

            boneTF[meshnumber] = meshfilter.transform;
            // With an identity bind pose, each bone's current transform places its vertices, which
            // stay in their source mesh's local space.
            bindPoses[meshnumber] = Matrix4x4.identity;

            foreach (Vector3 vertex in meshfilter.mesh.vertices) {
                bWForChar[vertexnumber].weight0 = 1;
                bWForChar[vertexnumber].boneIndex0 = meshnumber;
                vertices[vertexnumber++] = vertex;
            }

            foreach (Vector3 norm in meshfilter.mesh.normals) {
                normal[normalnumber++] = norm;
            }
            foreach (Vector2 uvcoord in meshfilter.mesh.uv) {
                uv[uvnumber++] = uvcoord;
            }

            meshnumber++;

            MeshRenderer mr = (MeshRenderer)meshfilter.gameObject.GetComponent(typeof(MeshRenderer)); 
            // The originals are hidden so that only the merged mesh is drawn.
            if (mr) mr.enabled = false; 
        }

        // 新規作成したメッシュに上で作成した各配列を設定する
        Mesh mesh = new Mesh();
        mesh.name = gameObject.name;
        mesh.vertices = vertices;
        mesh.normals = normal;
        mesh.boneWeights = bWForChar;
        mesh.uv = uv;
        mesh.triangles = ids;
        mesh.bindposes = bindPoses;

        // SkinnedMeshRendererを追加し、メッシュを適用
        SkinnedMeshRenderer smr = gameObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
        smr.sharedMesh = mesh;
        // Bone i is source i's transform, which matches the boneIndex0 set on that source's
        // vertices.
        smr.bones = boneTF;

        // 物体にマテリアルを適用する
        gameObject.renderer.material = material;
    }
}
