/*
 * Each frame eases the world rotation toward facing target, covering deltaTime*2 of the remaining
 * turn.
 */
using UnityEngine;

public class lookat : MonoBehaviour {
	public  Transform target;
	
	private static float speed = 2.0f;
	
	void Update () {
		Vector3 relativePos = target.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(relativePos);
		
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * speed);
	}
	
}
