// Stand-in for the SpriteManager script package (outside code): a manager that draws many quad sprites
// as one mesh of its own, and its Sprite. Only what LinkedSpriteManager uses, AddSprite and PlayAnim.
using System.Collections;
using UnityEngine;

public partial class SpriteManager : MonoBehaviour
{
	// Sprites whose quads follow their own transform, and those turned toward the camera.
	protected ArrayList activeBlocks = new ArrayList(), activeBillboards = new ArrayList(), playingAnimations = new ArrayList();
	protected Vector3[] vertices = new Vector3[0];
	protected Vector2[] UVs = new Vector2[0];
	protected Color[] colors = new Color[0];
	protected int[] triIndices = new int[0];
	protected Mesh mesh;
	protected float animTimeElapsed;
	protected int i;
	protected Sprite tempSprite;
	protected bool vertCountChanged, uvsChanged, colorsChanged, updateBounds;
	public bool autoUpdateBounds;

	void Awake()
	{
		MeshFilter f = GetComponent<MeshFilter>() ?? gameObject.AddComponent<MeshFilter>();
		mesh = f.mesh = new Mesh { name = name };
	}

	/// <summary>A quad of width x height around client's position, showing the UV rectangle from lowerLeftUV.</summary>
	public Sprite AddSprite(GameObject client, float width, float height, Vector2 lowerLeftUV, Vector2 UVDimensions, bool billboarded)
	{
		int v = vertices.Length, t = triIndices.Length;
		System.Array.Resize(ref vertices, v + 4);
		System.Array.Resize(ref UVs, v + 4);
		System.Array.Resize(ref colors, v + 4);
		System.Array.Resize(ref triIndices, t + 6);
		Sprite s = new Sprite { manager = this, clientTransform = client.transform, mv1 = v, mv2 = v + 1, mv3 = v + 2, mv4 = v + 3 };
		s.lowerLeftUV = lowerLeftUV; s.uvDimensions = UVDimensions;
		// Corners: upper left, lower left, lower right, upper right; two triangles.
		s.v1 = new Vector3(-width / 2, height / 2, 0); s.v2 = new Vector3(-width / 2, -height / 2, 0);
		s.v3 = new Vector3(width / 2, -height / 2, 0); s.v4 = new Vector3(width / 2, height / 2, 0);
		int[] quad = { v, v + 3, v + 1, v + 3, v + 2, v + 1 };
		quad.CopyTo(triIndices, t);
		for (int k = v; k < v + 4; k++) colors[k] = Color.white;
		s.SetFrame(0);
		s.Transform();
		(billboarded ? activeBillboards : activeBlocks).Add(s);
		vertCountChanged = true;
		return s;
	}

	internal void SetUVs(Sprite s, Vector2 ll, Vector2 size)
	{
		UVs[s.mv1] = new Vector2(ll.x, ll.y + size.y); UVs[s.mv2] = ll;
		UVs[s.mv3] = new Vector2(ll.x + size.x, ll.y); UVs[s.mv4] = ll + size;
		uvsChanged = true;
	}
	internal void SetVertex(int k, Vector3 p) { vertices[k] = p; }
	internal void StartAnim(Sprite s) { if (!playingAnimations.Contains(s)) playingAnimations.Add(s); }
}

/// <summary>One quad of a SpriteManager's mesh: four vertex indices, its corners and its client transform.</summary>
public partial class Sprite
{
	internal SpriteManager manager;
	internal Vector2 lowerLeftUV, uvDimensions;
	int frameCount = 1, frame;
	float frameTime, timeSinceFrame;
	public Transform clientTransform;
	public int mv1, mv2, mv3, mv4;
	public Vector3 v1, v2, v3, v4;

	/// <summary>Places the quad's corners by the client's position, rotation and scale.</summary>
	public void Transform()
	{
		manager.SetVertex(mv1, clientTransform.TransformPoint(v1));
		manager.SetVertex(mv2, clientTransform.TransformPoint(v2));
		manager.SetVertex(mv3, clientTransform.TransformPoint(v3));
		manager.SetVertex(mv4, clientTransform.TransformPoint(v4));
	}

	/// <summary>Plays frames laid side by side from the sprite's UV rectangle rightward, once, at fps.</summary>
	public void PlayAnim(int frames, float fps)
	{
		frameCount = frames; frameTime = 1 / fps; timeSinceFrame = 0;
		SetFrame(0);
		manager.StartAnim(this);
	}

	/// <summary>Advances the animation by time; false once its last frame has been shown for its time.</summary>
	public bool StepAnim(float time)
	{
		for (timeSinceFrame += time; timeSinceFrame >= frameTime; timeSinceFrame -= frameTime)
		{
			if (frame + 1 >= frameCount) return false;
			SetFrame(frame + 1);
		}
		return true;
	}
	internal void SetFrame(int f)
	{
		frame = f;
		manager.SetUVs(this, lowerLeftUV + new Vector2(f * uvDimensions.x, 0), uvDimensions);
	}
}
