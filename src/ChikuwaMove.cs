/*
 * Aims this object at the mirrored mouse point while the right button is held, and eases it back
 * to its start pose once defFlag is set to 1. State 1 captures the current pose, state 2 lerps at
 * 2.5 per second, reaching the start pose in 0.4 s, and state 0 allows aiming again.
 */
using UnityEngine;


public class ChikuwaMove : MonoBehaviour
{
	public float speed = 10f;
	public float smooth = 2f;
	public float tiltAngle = 10f;
	private Vector3 defPos = new Vector3(0f,0f,0f);
	private Quaternion defRot = new Quaternion(0f,0f,0f,0f);
	private Vector3 nowPos = new Vector3(0f,0f,0f);
	private Quaternion nowRot = new Quaternion(0f,0f,0f,0f);
	private Vector3 attackPos = new Vector3(0f,0f,0f);
	public static int defFlag = 0;
	private float mcount;
	// Use this for initialization
	void Start ()
	{
				defPos = transform.position;
				defRot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
	{
			if(defFlag == 1){
					nowPos = transform.position;
					nowRot = transform.rotation;
					mcount = 0;
					defFlag = 2;
			}

			if(defFlag == 2){//Lerpで初期化に戻す
					mcount += 2.5f * Time.deltaTime;
					transform.position = Vector3.Lerp(nowPos,defPos,mcount);
					transform.rotation =Quaternion.Lerp(nowRot,defRot,mcount);
					if(mcount >=1){
							defFlag =0;
					}
			}

			if( defFlag==0 && ikLimb.IsEnabled && (Input.GetMouseButton(1))){
					
					attackPos = Input.mousePosition;
					attackPos.z = 100;
					attackPos = Camera.main.ScreenToWorldPoint (attackPos);
					// Negating x and y mirrors the world point through the z axis before LookAt.
					attackPos.x *=-1;
					attackPos.y *=-1;
				transform.LookAt(attackPos);
			}
		
	}
		
}
