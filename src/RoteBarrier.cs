using UnityEngine;

/// <summary>
/// Grows the barrier from zero to full size and spins it about its local forward axis.
/// </summary>
public class RoteBarrier : MonoBehaviour {
	private float   local_scale;
	public virtual void Start () {
		// Starting at zero hides the barrier until Update grows it.
		local_scale=0;
		
		float a=local_scale;
		Vector3 local_1=transform.localScale;
		float local_2;
		Vector3 local_3;
		float x;
		Vector3 local_4;
		float z;
		local_1.x=z=( x=a);
		Vector3 v;
		transform.localScale=v=local_1;
		float g=local_scale;
		local_3=transform.localScale;
		float local_5;
		local_3.y=local_5=( local_2=g);
		Vector3 v_1;
		transform.localScale=v_1=local_3;
		float x_1=local_scale;
		local_4=transform.localScale;
		float local_6;
		local_4.z=local_6=( z=x_1);
		Vector3 v_2;
		transform.localScale=v_2=local_4;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Grows one unit per second, so full size is reached after about one second regardless of
		// frame rate.
		local_scale+=Time.deltaTime;
		// Clamp keeps scale at exactly 1 after growth instead of overshooting.
		if(local_scale>=1.0f){local_scale=1.0f;}
		float a=local_scale;
		Vector3 local_1=transform.localScale;
		float local_2;
		Vector3 local_3;
		float x;
		Vector3 local_4;
		float z;
		local_1.x=z=( x=a);
		Vector3 v;
		transform.localScale=v=local_1;
		float g=local_scale;
		local_3=transform.localScale;
		float local_5;
		local_3.y=local_5=( local_2=g);
		Vector3 v_1;
		transform.localScale=v_1=local_3;
		float x_1=local_scale;
		local_4=transform.localScale;
		float local_6;
		local_4.z=local_6=( z=x_1);
		Vector3 v_2;
		transform.localScale=v_2=local_4;
		// Rotation rate is 4 per second, scaled by frame time.
		transform.RotateAroundLocal(Vector3.forward	,(4)*Time.deltaTime);
	}
}
