/*
 * Grows the object from zero to full size over about one second of frame time, then holds it there
 * while spinning it about its local z axis each frame.
 */
using UnityEngine;

public class RoteBarrier : MonoBehaviour {
	private float   local_scale;
	public virtual void Start () {
		local_scale=0;
		
		Vector3 localScale=transform.localScale;
		localScale.x=local_scale;
		transform.localScale=localScale;
		Vector3 localScale2=transform.localScale;
		localScale2.y=local_scale;
		transform.localScale=localScale2;
		Vector3 localScale3=transform.localScale;
		localScale3.z=local_scale;
		transform.localScale=localScale3;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// At 60 fps each frame adds about 0.017, so the clamp at 1 is reached after roughly 60
		// frames.
		local_scale+=Time.deltaTime;
		if(local_scale>=1.0f){local_scale=1.0f;}
		Vector3 localScale=transform.localScale;
		localScale.x=local_scale;
		transform.localScale=localScale;
		Vector3 localScale2=transform.localScale;
		localScale2.y=local_scale;
		transform.localScale=localScale2;
		Vector3 localScale3=transform.localScale;
		localScale3.z=local_scale;
		transform.localScale=localScale3;
		transform.RotateAroundLocal(Vector3.forward	,(4)*Time.deltaTime);
	}
}
