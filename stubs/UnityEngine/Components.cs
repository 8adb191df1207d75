// Stand-in for UnityEngine's built-in components and assets: renderers, materials, textures, meshes,
// colliders, rigidbodies, physics queries, cameras, lights, particles, GUITexture/GUIText/TextMesh.
// Nothing is drawn: a renderer only holds its values, and Application.CaptureScreenshot writes a
// blank image of the screen's size. Physics is not simulated: a ray is tested against the colliders'
// bounds and a contact is raised by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public partial class Texture : Object
	{
		public int width = 64, height = 64;
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { ARGB32, RGB24, Alpha8 }
	public partial class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int w, int h) { width = w; height = h; }
		/// <summary>
		/// The format and mipmap arguments are dropped here, unlike Unity, where the texture keeps
		/// its format and builds mip levels when asked.
		/// </summary>
		public Texture2D(int w, int h, TextureFormat f, bool mipmap) { width = w; height = h; }
		public static readonly Texture2D whiteTexture = new Texture2D(4, 4) { name = "white" };
		Color[] pixels;
		public void SetPixel(int x, int y, Color c) { if (pixels == null) pixels = new Color[width * height]; pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return pixels == null ? Color.clear : pixels[y * width + x]; }
		/// <summary>
		/// Apply does nothing in this stub, while Unity uploads the pixels set by SetPixel to the
		/// graphics card.
		/// </summary>
		public void Apply() { }
		// Lays the textures side by side in one row and returns each one's rectangle in UV space.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			// Only the size and rectangles change here and no pixels are copied in, unlike Unity,
			// which writes the textures' pixels into this atlas. Example: widths 10 and 20 with
			// padding 2 give width 34, and the second rectangle starts at x 12/34.
			width = Math.Max(1, textures.Sum(t => t.width + padding));
			height = Math.Max(1, textures.Max(t => t.height));
			Rect[] r = new Rect[textures.Length];
			float x = 0;
			for (int i = 0; i < textures.Length; i++)
			{
				r[i] = new Rect(x / width, 0, (float)textures[i].width / width, (float)textures[i].height / height);
				x += textures[i].width + padding;
			}
			return r;
		}
	}
	public partial class RenderTexture : Texture
	{
		public RenderTexture(int w, int h, int depth) { width = w; height = h; }
		/// <summary>
		/// Each call makes a new texture and ReleaseTemporary does nothing, unlike Unity, which
		/// hands out and takes back textures from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int w, int h) { return new RenderTexture(w, h, 0); }
		public static RenderTexture GetTemporary(int w, int h, int depth) { return new RenderTexture(w, h, depth); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public partial class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, where a shader that is not found gives
		/// null; isSupported is likewise fixed at true.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public bool isSupported { get { return true; } }
	}

	public partial class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 2000;
		public Material(Shader s) { shader = s; }
		public Material(Material m) { shader = m.shader; name = m.name; renderQueue = m.renderQueue; props = new Dictionary<string, object>(m.props); }
		public Material(string contents) { shader = new Shader(); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_ST", Vector2.one); } set { props["_MainTex_ST"] = value; } }
		T Get<T>(string n, T d) { object v; return props.TryGetValue(n, out v) && v is T ? (T)v : d; }
		public Color GetColor(string n) { return Get(n, Color.white); }
		public void SetColor(string n, Color c) { props[n] = c; }
		public float GetFloat(string n) { return Get(n, 0f); }
		public void SetFloat(string n, float f) { props[n] = f; }
		public Texture GetTexture(string n) { return Get<Texture>(n, null); }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		public Vector2 GetTextureOffset(string n) { return Get(n + "_Offset", Vector2.zero); }
		public void SetTextureOffset(string n, Vector2 v) { props[n + "_Offset"] = v; }
		public void SetVector(string n, Vector4 v) { props[n] = v; }
		/// <summary>
		/// HasProperty is true only for a name already set on this material, unlike Unity, which
		/// answers from the shader's declared properties.
		/// </summary>
		public bool HasProperty(string n) { return props.ContainsKey(n); }
		internal override void AfterClone(Dictionary<Object, Object> map) { props = new Dictionary<string, object>(props); }
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material[] mats = new Material[0];
		bool instanced;
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { mats = new[] { value }; instanced = false; } }
		public Material[] sharedMaterials { get { return mats; } set { mats = value; instanced = false; } }
		// Reading material gives this renderer its own copy, as the engine does.
		public Material material
		{
			get { Instance(); return mats.Length > 0 ? mats[0] : null; }
			set { mats = new[] { value }; instanced = true; }
		}
		public Material[] materials { get { Instance(); return mats; } set { mats = value; instanced = true; } }
		void Instance()
		{
			if (instanced) return;
			instanced = true;
			mats = mats.Select(m => m == null ? null : new Material(m)).ToArray();
		}
		/// <summary>
		/// Bounds come from the transform alone, not from the drawn mesh as in Unity; isVisible
		/// likewise ignores cameras, where Unity needs some camera to see the renderer.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		internal override void AfterClone(Dictionary<Object, Object> map) { mats = (Material[])mats.Clone(); instanced = false; }

		internal static void CaptureScreenshot(string file)
		{
			PngWriter.WriteBlank(file, Screen.width, Screen.height);
			EngineHost.Output("Application.CaptureScreenshot: " + file + " (" + Screen.width + "x" + Screen.height + ")");
		}
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
		public bool updateWhenOffscreen;
	}
	public partial class LineRenderer : Renderer { }

	public partial class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector4[] tangents = new Vector4[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		public Color[] colors = new Color[0];
		int[] tris = new int[0];
		// Assigning the triangles recalculates the bounds, as the engine does.
		public int[] triangles { get { return tris; } set { tris = value; RecalculateBounds(); } }
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public int subMeshCount = 1;
		Bounds b;
		public int vertexCount { get { return vertices.Length; } }
		public Bounds bounds { get { return b; } set { b = value; } }
		/// <summary>
		/// Clear keeps tangents, uv2, bone weights and bind poses, unlike Unity, which clears all
		/// vertex data.
		/// </summary>
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { b = new Bounds(); return; }
			b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
		}
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				Vector3 f = Vector3.Cross(vertices[triangles[i + 1]] - vertices[triangles[i]], vertices[triangles[i + 2]] - vertices[triangles[i]]);
				for (int k = 0; k < 3; k++) n[triangles[i + k]] += f;
			}
			normals = n.Select(v => v.normalized).ToArray();
		}
		public void Optimize() { }
		// Appends every mesh's vertices (moved by its matrix when useMatrices) and triangles into this one.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
			List<Vector2> u = new List<Vector2>();
			List<int> t = new List<int>();
			List<BoneWeight> w = new List<BoneWeight>();
			foreach (CombineInstance c in combine)
			{
				if (c.mesh == null) continue;
				int o = v.Count;
				v.AddRange(c.mesh.vertices.Select(p => useMatrices ? c.transform.MultiplyPoint(p) : p));
				n.AddRange(c.mesh.normals.Select(p => useMatrices ? c.transform.MultiplyVector(p).normalized : p));
				u.AddRange(c.mesh.uv);
				w.AddRange(c.mesh.boneWeights);
				t.AddRange(c.mesh.triangles.Select(i => i + o));
			}
			// Setting the triangles after the vertices recalculates the bounds.
			vertices = v.ToArray(); normals = n.ToArray(); uv = u.ToArray(); triangles = t.ToArray(); boneWeights = w.ToArray();
		}
		/// <summary>
		/// The submesh index is ignored: every submesh reads and writes the one triangle list.
		/// </summary>
		public int[] GetTriangles(int sub) { return triangles; }
		public void SetTriangles(int[] t, int sub) { triangles = t; }
		internal override void AfterClone(Dictionary<Object, Object> map)
		{
			vertices = (Vector3[])vertices.Clone(); normals = (Vector3[])normals.Clone(); uv = (Vector2[])uv.Clone();
			tris = (int[])tris.Clone(); colors = (Color[])colors.Clone();
		}
	}
	public partial struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}
	public partial struct BoneWeight
	{
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
		public float weight0, weight1, weight2, weight3;
	}
	public partial class MeshFilter : Component
	{
		Mesh shared;
		bool own;
		public Mesh sharedMesh { get { return shared; } set { shared = value; own = false; } }
		// Reading mesh gives this filter its own copy, as the engine does.
		public Mesh mesh
		{
			get { if (!own && shared != null) { shared = (Mesh)Instantiate(shared); own = true; } return shared; }
			set { shared = value; own = true; }
		}
		internal override void AfterClone(Dictionary<Object, Object> map) { own = false; }
	}

	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		protected static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			float d;
			hit = new RaycastHit();
			// A ray that starts inside a collider does not hit it.
			if (!enabled || bounds.Contains(ray.origin) || !bounds.IntersectRay(ray, out d) || d > distance) return false;
			// The test is against the axis-aligned bounds box, not the collider's shape, and
			// hit.normal stays zero, unlike Unity, which sets the surface normal.
			hit = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d) };
			return true;
		}
	}
	public partial class PhysicMaterial : Object { }
	public partial struct SoftJointLimit { public float limit, spring, damper, bounciness; }
	public partial class Joint : Component { public Rigidbody connectedBody; public Vector3 axis, anchor; }
	public partial class CharacterJoint : Joint
	{
		public Vector3 swingAxis;
		public SoftJointLimit lowTwistLimit, highTwistLimit, swing1Limit, swing2Limit;
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale))); } }
	}
	public partial class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds
		{
			get { Vector3 s = Abs(transform.lossyScale); float r = radius * Math.Max(s.x, Math.Max(s.y, s.z)); return new Bounds(transform.TransformPoint(center), Vector3.one * 2 * r); }
		}
	}
	public partial class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public override Bounds bounds
		{
			get { Vector3 s = Abs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2, height, radius * 2), s)); }
		}
	}
	public partial class MeshCollider : Collider { public Mesh sharedMesh; }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public partial class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 velocity { get; private set; }
		public bool isGrounded { get; set; }
		/// <summary>
		/// Move goes the whole motion with no collision and returns None; isGrounded is only what
		/// the host sets, while in Unity Move sets it.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			return CollisionFlags.None;
		}
		/// <summary>
		/// SimpleMove keeps the y of speed and adds no gravity, unlike Unity, which ignores the y
		/// and applies gravity.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(speed * Time.deltaTime); return isGrounded; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }
	/// <summary>Holds a body's values; it moves by its velocity each physics step, with no collisions.</summary>
	public partial class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += f * (dt / mass); break;
				case ForceMode.Acceleration: velocity += f * dt; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.TransformDirection(f)); }
		public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.TransformDirection(f), mode); }
		public void AddTorque(Vector3 t) { if (!isKinematic) angularVelocity += t * (Time.fixedDeltaTime / mass); }
		/// <summary>
		/// The push is an impulse, while Unity's overload uses ForceMode.Force. Example: force 10,
		/// radius 5, body 4 away gives an impulse of 2 away from pos.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 pos, float radius)
		{
			Vector3 d = transform.position - pos;
			if (d.magnitude < radius) AddForce(d.normalized * force * (1 - d.magnitude / radius), ForceMode.Impulse);
		}
		public void MovePosition(Vector3 p) { position = p; }
		public void MoveRotation(Quaternion r) { rotation = r; }
		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return velocity == Vector3.zero; }
		/// <summary>
		/// Moves by Time.deltaTime, not fixedDeltaTime, and ignores drag, constraints and
		/// angularVelocity, so a body never turns by itself.
		/// </summary>
		void FixedUpdateBody()
		{
			if (isKinematic) return;
			if (useGravity) velocity += Physics.gravity * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
		internal static void StepAll()
		{
			foreach (Rigidbody r in EngineHost.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>())) r.FixedUpdateBody();
		}
	}

	public partial struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }
	/// <summary>A contact raised by the host between two objects.</summary>
	public partial class Collision
	{
		public Collider collider { get; set; }
		public Vector3 relativeVelocity { get; set; }
		public ContactPoint[] contacts { get; set; }
		public GameObject gameObject { get; set; }
		public Transform transform { get { return gameObject ? gameObject.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}
	public partial struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}
	public partial struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}
	public static partial class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();
		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(new KeyValuePair<Collider, Collider>(a, b)); }
		public static bool Ignores(Collider a, Collider b)
		{
			return ignored.Any(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
		}
		/// <summary>
		/// A mask of -1 takes every layer, unlike Unity, whose default leaves out the Ignore
		/// Raycast layer.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			bool any = false;
			foreach (Collider c in EngineHost.AllObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.GetComponents<Collider>()))
			{
				RaycastHit h;
				if (c.Raycast(ray, out h, distance) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
			}
			return any;
		}
		public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit) { return Raycast(new Ray(origin, dir), out hit); }
		public static bool Raycast(Vector3 origin, Vector3 dir, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, dir), out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 dir, float distance) { RaycastHit h; return Raycast(new Ray(origin, dir), out h, distance); }
		public static bool Raycast(Vector3 origin, Vector3 dir) { RaycastHit h; return Raycast(new Ray(origin, dir), out h); }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	/// <summary>A simple perspective (or orthographic) projection; screen (0,0) is the bottom left.</summary>
	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
		public bool orthographic;
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>
		/// aspect and the projections below use the whole screen and ignore rect, and aspect cannot
		/// be set, unlike Unity.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main
		{
			get
			{
				return EngineHost.AllObjects().Where(g => g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}
		public static Camera mainCamera { get { return main; } }
		float HalfHeightAt(float dist) { return orthographic ? orthographicSize : dist * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeightAt(p.z), w = h * aspect;
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * w, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeightAt(local.z), w = h * aspect;
			if (Math.Abs(h) < 1e-6f) return new Vector3(0, 0, local.z);
			return new Vector3((local.x / w + 1) * 0.5f * Screen.width, (local.y / h + 1) * 0.5f * Screen.height, local.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
		public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(WorldToScreenPoint(p)); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(ViewportToScreenPoint(p)); }
		public Ray ScreenPointToRay(Vector3 p)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
		public Ray ViewportPointToRay(Vector3 p) { return ScreenPointToRay(ViewportToScreenPoint(p)); }
	}

	public enum LightType { Spot, Directional, Point }
	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1, range = 10; public LightType type; }

	public partial class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
		public Vector3 worldVelocity, localVelocity;
		public int particleCount { get; private set; }
		/// <summary>
		/// Emit only counts: no particles are made and none die, so the count falls only on
		/// ClearParticles.
		/// </summary>
		public void Emit() { particleCount++; }
		public void Emit(int count) { particleCount += count; }
		public void ClearParticles() { particleCount = 0; }
	}
	public partial class ParticleAnimator : Component { public bool autodestruct; }
	public partial class ParticleRenderer : Renderer { }

	public partial class GUIElement : Behaviour
	{
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
		public virtual Rect GetScreenRect() { return new Rect(); }
	}
	/// <summary>A screen-space picture: its rectangle is the object's viewport position plus pixelInset.</summary>
	public partial class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			float w = pixelInset.width + s.x * Screen.width, h = pixelInset.height + s.y * Screen.height;
			return new Rect(p.x * Screen.width + pixelInset.x - s.x * Screen.width * 0.5f, p.y * Screen.height + pixelInset.y - s.y * Screen.height * 0.5f, w, h);
		}
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public partial class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material((Shader)null);
		public Font font;
		public int fontSize;
		public Vector2 pixelOffset;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}
	public partial class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public float characterSize = 1;
		public Color color = Color.white;
		public TextAnchor anchor;
	}

	public partial class Font : Object
	{
		public Material material = new Material(Shader.Find("GUI/Text Shader")) { mainTexture = new Texture2D(256, 256) };
	}

	public static partial class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { Record(source, dest, null); }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { Record(source, dest, mat); }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { Record(source, dest, mat); }
	}

	/// <summary>Writes a blank (black) PNG picture: what a screenshot is without a renderer.</summary>
	static class PngWriter
	{
		internal static void WriteBlank(string file, int w, int h)
		{
			byte[] raw = new byte[(w * 3 + 1) * h];
			using (MemoryStream z = new MemoryStream())
			{
				using (System.IO.Compression.ZLibStream zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true))
					zs.Write(raw, 0, raw.Length);
				using (FileStream f = File.Create(file))
				{
					f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
					byte[] ihdr = new byte[13];
					Be(ihdr, 0, w); Be(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 2;
					Chunk(f, "IHDR", ihdr); Chunk(f, "IDAT", z.ToArray()); Chunk(f, "IEND", new byte[0]);
				}
			}
		}
		static uint Crc(byte[] d)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte x in d) { c ^= x; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1; }
			return ~c;
		}
		static void Be(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] len = new byte[4]; Be(len, 0, data.Length); s.Write(len, 0, 4);
			byte[] td = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			s.Write(td, 0, td.Length);
			byte[] crc = new byte[4]; Be(crc, 0, (int)Crc(td)); s.Write(crc, 0, 4);
		}
	}
}
