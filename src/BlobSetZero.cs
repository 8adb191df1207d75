using UnityEngine;

/// <summary>
/// Forces a uniform 0.6 scale once at start, writing one axis at a time through a copy since
/// localScale returns a struct.
/// </summary>
public class BlobSetZero : MonoBehaviour {
	public virtual void Start () {
		float local_scale;
		local_scale=0.6f;
		float a=local_scale;
		Vector3 local_1=transform.localScale;
		float local_2;
		Vector3 r;
		float x;
		Vector3 local_3;
		float z;
		local_1.x=x=( z=a);
		Vector3 v;
		transform.localScale=v=local_1;
		float g=local_scale;
		r=transform.localScale;
		float local_4;
		r.y=local_4=( local_2=g);
		Vector3 v_1;
		transform.localScale=v_1=r;
		float x_1=local_scale;
		local_3=transform.localScale;
		float local_5;
		local_3.z=local_5=( z=x_1);
		Vector3 v_2;
		transform.localScale=v_2=local_3;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Every frame pins world height to 0.14, overriding any vertical movement.
		float local_scale;
		local_scale=0.14f;
		float a=local_scale;
		Vector3 local_1=transform.position;
		float local_2;
		local_1.y=local_2=a;
		Vector3 v;
		transform.position=v=local_1;


	}
}
