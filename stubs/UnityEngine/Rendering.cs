// Stand-in for the engine's image effects: each frame a camera hands its image to the OnRenderImage
// receivers on its object, and Graphics.Blit records each pass (source and target sizes, shader)
// without drawing. Also AnimationCurve.length.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Camera
	{
		/// <summary>After LateUpdate: OnRenderImage(image, null) for each script on an enabled camera's object.</summary>
		internal static void RenderImages()
		{
			Graphics.Passes.Clear();
			foreach (Camera cam in EngineHost.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToList())
				foreach (MonoBehaviour mb in cam.GetComponents<MonoBehaviour>().Where(m => m.enabled))
				{
					MethodInfo m = mb.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m == null) continue;
					try { m.Invoke(mb, new object[] { new RenderTexture(Screen.width, Screen.height, 24) { name = "camera image" }, null }); }
					catch (TargetInvocationException e) { EngineHost.Output("Exception in " + mb.GetType().Name + ".OnRenderImage: " + e.InnerException); }
				}
		}
	}

	public static partial class Graphics
	{
		/// <summary>This frame's passes: "SOURCE -> TARGET with SHADER"; the screen is "screen".</summary>
		public static List<string> Passes = new List<string>();
		static void Record(Texture source, RenderTexture dest, Material mat)
		{
			Passes.Add(Size(source) + " -> " + Size(dest) + (mat == null ? "" : " with " + (mat.shader == null ? "no shader" : mat.shader.name)));
		}
		static string Size(Texture t) { return t == null ? "screen" : t.width + "x" + t.height; }
	}

	public partial class AnimationCurve
	{
		/// <summary>The number of keys.</summary>
		public int length { get { return keys.Length; } }
	}
}
