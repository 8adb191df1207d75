using UnityEngine;

/// <summary>
/// Quite often there arises a need to use a user-editable render queue for the purpose of ordering rendering of objects.
/// The render queue setting only works at the material level -- you have to create a new material to support every
/// single render queue in your scene, which breaks batching. This component allows you to specify the rendering order
/// in the inspector, applied across multiple copies of the material.
/// </summary>

[AddComponentMenu("Rendering/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    [SerializeField]
    protected int[] m_queues = new int[] { 3000 };

    protected void Awake()
    {
        // renderer.materials returns per-instance copies, so other objects using the same material
        // keep their queue.
        Material[] mats = renderer.materials;
        // Queues pair with materials by index. Extra materials keep their queue, and extra queue
        // entries are ignored.
        for (int i=0; i<mats.Length && i<m_queues.Length; i++)
        {
            mats[i].renderQueue=m_queues[i];
        }
    }

}
