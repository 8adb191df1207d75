using UnityEngine;

public class test : MonoBehaviour {
	
	public Transform maintarget;
	public Transform target;
	public Transform target2;
	
	Quaternion rotation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Points target along the direction from maintarget, turned half a turn about world Y by
		// negating x and z.
		Vector3 relativePos = target.position - maintarget.position;
				relativePos.x = relativePos.x * (-1);
				relativePos.z = relativePos.z * (-1);
				
				rotation = Quaternion.LookRotation(relativePos);
				
				target.rotation = rotation;
	
	}
}
