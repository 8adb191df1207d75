/*
 * At start, sets the renderer's shared material to queue, then gives each shared material the
 * matching queues entry up to the shorter array; nothing is set when queues is unassigned.
 */
using UnityEngine;

[AddComponentMenu("Effects/SetRenderQueue2")]
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue2 : MonoBehaviour
{
	public int[] queues;
	public int queue = 1;
	
	private uint[] emask = new uint[32];
	private uint[] omask = new uint[32];
	
	
	protected void Start()
	{
		for (int i = 0; i < 32; i++)
		{
			emask[i] = 0xaaaaaaaa;
			omask[i] = 0x55555555;
		}
		
		if (!renderer || !renderer.sharedMaterial || queues == null) return;
		renderer.sharedMaterial.renderQueue = queue;
		
		for (int i = 0; i < queues.Length && i < renderer.sharedMaterials.Length; i++)
		{
			renderer.sharedMaterials[i].renderQueue = queues[i];
		}
	}
}
