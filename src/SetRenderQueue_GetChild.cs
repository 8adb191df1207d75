using UnityEngine;

/// <summary>
/// Sets the render queue of every material on this object's renderers and its children's renderers to 3000.
/// </summary>

[AddComponentMenu("Rendering/SetRenderQueue_GetChild")]
public class SetRenderQueue_GetChild : MonoBehaviour
{
    [SerializeField]
    protected void Awake()
    {
        // Includes this object's own renderer. Inactive children are skipped.
        Renderer[] children = gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in children)
        {
            // Reading materials creates per-renderer copies, so shared materials elsewhere are
            // unchanged.
            Material[] mats = renderer.materials;
            for (int i = 0; i < mats.Length; i++)
            {
                mats[i].renderQueue = 3000;
            }
        }
    }
}
