/*
 * Sets a uniform 0.6 scale once at startup, then every frame pins the world height to 0.14,
 * leaving x and z free.
 */
using UnityEngine;

public class BlobSetZero : MonoBehaviour {
	public virtual void Start () {
		float local_scale;
		local_scale=0.6f;
		Vector3 localScale=transform.localScale;
		// Transform vectors are struct copies, so each axis is changed on a copy and then assigned
		// back.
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

		float height;
		height=0.14f;
		Vector3 position=transform.position;
		position.y=height;
		transform.position=position;


	}
}
