/*
 * Moves this object in a there-and-back stroke on each left click. posZ runs down to -80 at 200
 * per second, then back to 0 at 260 per second. Each frame's change is applied along directions
 * taken from its world-to-local matrix. The static pakupakuFlag is set to 1 on click and to 2 at
 * the turnaround.
 */
using UnityEngine;

public class pakupaku : MonoBehaviour {
	
	public  int moveType;
	public static int pakupakuFlag = 0;
	
	private float posZ;
	private float addZ;
	private int pakuFlag;
	private Vector3 vy = Vector3.zero;
	private Vector3 vz = Vector3.zero;
	private Vector3 TPoint = Vector3.zero;
	// Use this for initialization
	
	void Start () {
		posZ = 0f;
		addZ = 0f;
		pakuFlag = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		TPoint = transform.position;
		Debug.Log(pakupakuFlag);
		
		Matrix4x4 mat = transform.worldToLocalMatrix;
		vy = new Vector3(mat.m10,mat.m11,mat.m12).normalized;
		vz = new Vector3(mat.m20,mat.m21,mat.m22).normalized;
		
		
		if (Input.GetMouseButtonDown(0)){
			pakuFlag = 1;
			pakupakuFlag = 1;
		}
		
		// pakuFlag: 0 idle, 1 going out, 2 a one-frame turnaround, 3 returning; a click restarts
		// phase 1 from the current posZ.
		if(pakuFlag == 1){
			if(posZ > -80){
				posZ -= Time.deltaTime * 200;
				addZ = -Time.deltaTime * 200;
			}else{
				posZ = -80;
				addZ = 0;
				pakuFlag = 2;
			}
		}else if(pakuFlag == 2){
			if(pakupakuFlag == 1){
				pakupakuFlag = 2;
			}
			pakuFlag = 3;
		}else if(pakuFlag == 3){
			if(posZ < 0){
				posZ += Time.deltaTime * 260;
				addZ = Time.deltaTime * 260;
			}else{
				posZ = 0;
				addZ = 0;
				pakuFlag = 0;
			}
		}
		
		// moveType 0 moves along the Y and Z directions together and 1 along Z only; any other
		// value leaves the object still.
		if(moveType == 0){
			TPoint += addZ * vy + addZ * vz;
		}else if(moveType == 1){
			
			TPoint += addZ * vz;
			
		}
		
		transform.position = TPoint;
	}
}
