/*
 * Runs an orbit camera around a pan point and a two-phase sequence for the chikuwa objects.
 * LateUpdate reads touch input and turns two fingers moving the same way into yaw and zoom
 * impulses, kept in static fields. It decays those impulses, clamps distance and pan, and places
 * this transform on a sphere around TPoint. After the camera is placed, mainCase decides whether
 * look_target follows the camera or runs the drop-then-drag phases tracked by pakuFlag. Start
 * seeds the pose from the reset values and enters mainCase 1 directly in the drag phase.
 */
using UnityEngine;

public class ChikuwaCamera : MonoBehaviour
{

	//Camera用のワールド座標値
	public bool	viewer_or_ar;			//true = viewer, false = ar

	/// <summary>
	/// Set only in the drag phase: it is zeroed every frame, then a drag sets it to -0.05 ×
	/// deltaTime × (|dx| + |dy|), never below -0.1.
	/// </summary>
	public static float chikuwaMoveValue;
	//--座標記録
	public GameObject look_target;
	public GameObject chikuwa_target;
	public GameObject chikuwa2;
	public GameObject chikuwa_atari;
	public GameObject chikuwa3;
	public GameObject chikuwa3_atari;
	//--
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }

	//--座標
	public RotationAxes axes = RotationAxes.MouseXAndY;

	/// <summary>
	/// Rounded π/180 and 180/π, used by the angle helpers at the end of the class.
	/// </summary>
	private float _DEG_TO_RAD = 0.017453f;
	private float _RAD_TO_DEG = 57.29577f;
    private float Distance;
	//--速度
	public float SensitivityX;
	public float SensitivityY;
	public float ScroolSpeed;
	private float RotX;
	private float RotY;
	private float RotZ;
    private Vector3 point;
	private Vector3 TPoint = Vector3.zero;
	private Vector3 vx = Vector3.zero;
	private Vector3 vy = Vector3.zero;
	private Vector3 b_point;

    public Vector3 reset_point;
    public Quaternion reset_rot;
    public float reset_Distance;
	/// <summary>
	/// Shared by all instances; 0 and 2 make look_target follow the camera, and 1 runs the drop and
	/// drag sequence.
	/// </summary>
	public static int mainCase = 0;
	private float mx;
	private float my;
	private Vector3 targetPos= new Vector3(0,0,0);

	//リセットフラグ
	public static bool cameraResetFlag;

	/// <summary>
	/// Static impulses shared by every instance: addmovey is added to yaw and adddistance is
	/// subtracted from Distance each frame, and both then decay.
	/// </summary>
	private static float addmovex;
	private static float addmovey;
	private static float adddistance;
	private Vector3 chikuwa2Point = Vector3.zero;
	private Vector3 lastPos = Vector3.zero;
	/// <summary>
	/// 1 while look_target drops, 2 while a one-finger drag may move it; a single touch is read
	/// only in phase 2.
	/// </summary>
	private int pakuFlag;
	private Vector3 pakuGoalPos;
	private Vector3 pakuStartPos;
	private Vector3 reset_targetPos = new Vector3(0,0,0);
	private Quaternion chikuwa2Rote;
	private static float adddiffx;
	private static float adddiffy;
	private Touch touchBefore0;
	private Touch touchBefore1;
	private Touch touch0;
	private Touch touch1;

	void LateUpdate()
	{
		Vector2 dragDelta = new Vector2(0,0);
		
		// Snapshot of point before this frame's changes; the pan step moves TPoint by point -
		// b_point.
		b_point = point;
		int touches= Input.touchCount;
		
		// Restores the start pose; b_point is set as well so the pan step sees no jump from the
		// reset.
		if(cameraResetFlag){
				cameraResetFlag=false;
				RotX = reset_rot.x;
				RotY = reset_rot.y;
				RotZ = reset_rot.z;	//画面ロールの回転値
				Distance = reset_Distance;
				point = reset_point;
				TPoint = reset_point;
				b_point = reset_point;
		}
		
		// Rows 0 and 1 of the main camera's world-to-local matrix are its right and up axes in
		// world space; normalizing removes any scale.
		Matrix4x4 camera_mat = Camera.mainCamera.transform.worldToLocalMatrix;
		vx = new Vector3( camera_mat.m00, camera_mat.m01, camera_mat.m02 ).normalized;
		vy = new Vector3( camera_mat.m10, camera_mat.m11, camera_mat.m12 ).normalized;
		
		
		// No touch is read while either DeviceMenu hover flag is set, so existing impulses only
		// decay.
		if(!DeviceMenu.iconHover && !DeviceMenu.iconHover2){	
				if( touches == 1)
				{
						if(pakuFlag==2){
								touch0 = Input.GetTouch( 0 );
								dragDelta =touch0.deltaPosition;
						}
				}
				else if(touches >=2)
				{
						touch0 = Input.GetTouch(0);
						touch1 = Input.GetTouch(1);
						if(touch0.phase==TouchPhase.Began){
								touchBefore0= Input.GetTouch(0);
						}
						if(touch1.phase==TouchPhase.Began){
								touchBefore1=Input.GetTouch(1);
						}
						if(touch0.phase==TouchPhase.Moved){
								var distanceVector=new Vector2[2];
		
								distanceVector[0].x= touch0.position.x-touchBefore0.position.x;
								distanceVector[0].y=  touch0.position.y-touchBefore0.position.y;
								distanceVector[1].x= touch1.position.x-touchBefore1.position.x;
								distanceVector[1].y=  touch1.position.y-touchBefore1.position.y;
								// Only directions matter here, so with unit vectors the dot
								// product measures the angle between the two fingers' movements.
								distanceVector[0].Normalize();
								distanceVector[1].Normalize();
			
								float Dot=Vector2.Dot(distanceVector[0],distanceVector[1]);
								// Above 0.5 the fingers move within 60 degrees of each other. The
								// second finger's x movement becomes yaw and its y movement
								// becomes zoom; e.g. 20 px to the right at 60 fps adds 20 × 0.0167
								// × 1.4 ≈ 0.47 degrees to addmovey.
								if(Dot > 0.5f){
										moveObject.chikuwaT = 1;
										adddiffx= 0;
										adddiffy= 0;
										adddiffx+=(touch1.position.x-touchBefore1.position.x) *Time.deltaTime *1.4f ;
										adddiffy+=(touch1.position.y-touchBefore1.position.y) *Time.deltaTime *0.8f;
										
										addmovey+=adddiffx;
										adddistance+=adddiffy ;
								}
						}
		
						// touches is at least 2 in this branch, so the second case stores the new
						// previous touches; each delta then covers one frame.
						if(touches==1){
								touchBefore0=Input.GetTouch(0);
						}
						else if(touches>=2){
								touchBefore0=Input.GetTouch(0);
								touchBefore1=Input.GetTouch(1);
						}
				}	
		}
		
		RotY +=  addmovey;
			
		if (RotX >= 360.0f) {
			RotX -= 360.0f;
		} else if (RotX < 0.0f) {
			RotX += 360.0f;
		}
		if (RotY >= 360.0f) {
			RotY -= 360.0f;
		} else if (RotY < 0.0f) {
			RotY += 360.0f;
		}

		// Decay by 0.7 per frame gives inertia: an impulse of 1 falls to about 0.0097 after 13
		// frames and is then zeroed.
		if (addmovex < -0.01f || addmovex > 0.01f) {
			addmovex *= 0.7f;
		} else {
			addmovex = 0.0f;
		}

		if (addmovey < -0.01f || addmovey > 0.01f) {
			addmovey *= 0.7f;
		} else {
			addmovey = 0.0f;
		}
		
		// Applied before its decay, so a swipe keeps zooming for a few frames; an upward swipe
		// shortens Distance.
		Distance -=adddistance;
		
		// Orbit radius is held between 5 and 20 units.
		if(Distance <=5)
		{
			Distance = 5;
		}else if(Distance > 20)
		{
			Distance = 20;
		}
		
		if(adddistance <  -0.01f || adddistance >  0.01f)
		{
			adddistance *=0.7f;
		}else{
			adddistance =0.0f;
		}
		
		Vector3 difference = point - b_point;
		mx = difference.x;
		my = difference.y;
		// Screen-plane pan: changes in x and y move the pivot along the camera's right and up
		// axes.
		TPoint+= mx * vx + my * vy;

		// TPoint is held within ±20 on x and y, and each clamp also shifts point by its fix value.
		if( TPoint.x > 20)
		{
			float fix = 20-TPoint.x;	//補正値
			point.x += fix;
			TPoint.x = 20;
		}
		if( TPoint.x < -20)
		{
			float fix = 20+ TPoint.x;
			point.x += fix;
			TPoint.x = -20;
		}
		
		if( TPoint.y > 20)
		{
			float fix = 20-TPoint.y;
			point.y += fix;
			TPoint.y = 20;

		}
		if( TPoint.y < -20)
		{
			float fix = 20+TPoint.y;
			point.y += fix;
			TPoint.y= -20;
		}
	  	
		// The camera sits Distance units behind TPoint along its own forward axis, so it always
		// faces TPoint; e.g. with all angles 0, Distance 10 and TPoint at the origin it is at (0,
		// 0, -10).
		Quaternion rotation = Quaternion.Euler(RotX, RotY, RotZ);
   		transform.position = TPoint-(rotation * (Vector3.forward * Distance));
 		transform.rotation = rotation;

		//case変更
		switch(mainCase){
				//通常時
				case 0:
				case 2:
					// Normal mode: look_target copies the camera pose, and the poses stored here
					// become the starting points for case 1, which begins with the drop because
					// pakuFlag is set to 1.
					look_target.transform.position = this.transform.position;
					look_target.transform.rotation = this.transform.rotation;
					reset_targetPos = look_target.transform.position;
					lastPos = this.transform.position;
					chikuwa2Point = chikuwa2.transform.position;
					chikuwa2Rote = chikuwa2.transform.rotation;
					pakuFlag=1;

					chikuwa2.active = true;
					break;
				//ちーたん撃ち抜き時
				case 1:
				    // pakuFlag 1 drops the look target at 200 units per second until it falls
				    // below y -30, then switches to the drag phase, whose drag builds on lastPos.
				    if(pakuFlag==1){
							targetPos = new Vector3(0,(-200f*Time.deltaTime),0);

							look_target.transform.position += targetPos;
							// Keeps the resting position so a later drag builds from it; chikuwa2
							// is pinned to its stored pose throughout the drop.
							targetPos = lastPos;
							chikuwa2.transform.position = chikuwa2Point;
							chikuwa2.transform.rotation = chikuwa2Rote;
							if(look_target.transform.position.y < -30){
									pakuFlag = 2;
							}
					}else if(pakuFlag==2){
							// Each frame of this phase hides chikuwa2 and shows chikuwa3 together
							// with chikuwa3_atari.
							chikuwa2.active = false;
							chikuwa3.active =true;
							chikuwa3_atari.active = true;
							chikuwa2Point = chikuwa2.transform.position;
							chikuwa2Rote = chikuwa2.transform.rotation;
							
							
							Matrix4x4 chikuwa3_mat = chikuwa3.transform.worldToLocalMatrix;
							var vx1 = new Vector3( chikuwa3_mat.m00, chikuwa3_mat.m01, chikuwa3_mat.m02 ).normalized;
							var vy1 = new Vector3( chikuwa3_mat.m10, chikuwa3_mat.m11, chikuwa3_mat.m12 ).normalized;
							var vz1 = new Vector3( chikuwa3_mat.m20, chikuwa3_mat.m21, chikuwa3_mat.m22 ).normalized;
							// chikuwa2 is moved to the sum of chikuwa3's three unit axis vectors
							// and given chikuwa3's rotation.
							chikuwa2.transform.position=vx1 * (1) +vy1 *(1) +vz1 *(1);
							chikuwa2.transform.rotation = chikuwa3.transform.rotation;
							
							chikuwaMoveValue = 0.0f;
							// Without a drag this frame, look_target returns to its stored
							// position and chikuwaMoveValue stays 0.
							look_target.transform.position = reset_targetPos;
						
							if(dragDelta.x!=0 || dragDelta.y!=0 ){
									// Each dragging frame adds 400 × deltaTime × delta, plus 1 on
									// y; e.g. a delta of (10, 0) at 60 fps adds (66.7, 1, 0). A
									// delta of (30, 30) sets chikuwaMoveValue to -0.05, and a
									// combined 120 px or more reaches the -0.1 cap.
									targetPos += new Vector3((dragDelta.x * Time.deltaTime * 400f),((dragDelta.y * Time.deltaTime * 400f) +1f) ,0f);
									look_target.transform.position = targetPos;
									chikuwaMoveValue = -0.05f * Time.deltaTime * ((Mathf.Abs(dragDelta.x)) + (Mathf.Abs(dragDelta.y)));
									if(chikuwaMoveValue< -0.1f){
											chikuwaMoveValue = -0.1f;
									}
							}
					
					}
				break;
		}



	}

	void Start()
	{
		if (rigidbody)
			rigidbody.freezeRotation = true;
	
	
	
	        // TPoint starts equal to point, so the first frame has no pan offset.
	        point = reset_point;
			RotX = reset_rot.x;
			RotY = reset_rot.y;
			RotZ = reset_rot.z;	//画面ロールの回転値
			Distance = reset_Distance;
			TPoint = point;
			chikuwa3.active=false;
			chikuwa3_atari.active = false;

			mainCase=1;
			pakuFlag=2;
			chikuwa2.active = false;
			
			// This fixed position becomes both the reset position and the base that drags
			// accumulate from.
			look_target.transform.position = new Vector3(0f, 6.445545f, -14.30775f);
			look_target.transform.rotation = Quaternion.identity;
			 reset_targetPos = look_target.transform.position;
			 lastPos = reset_targetPos;
			 targetPos = lastPos;
			 chikuwa2Point = chikuwa2.transform.position;
			 chikuwa2Rote = chikuwa2.transform.rotation;

		
		}


	/// <summary>
	/// m1 to m3 are absolute component values; the result is asin(z / sqrt(sqrt(|x| + |y|) + |z|))
	/// in degrees.
	/// </summary>
	float GetAngleX(Vector3 _v){
		float m1 = Mathf.Sqrt(_v.x*_v.x);
		float m2 = Mathf.Sqrt(_v.y*_v.y);
		float m3 = Mathf.Sqrt(_v.z*_v.z);
		
		return Mathf.Asin(_v.z/Mathf.Sqrt(Mathf.Sqrt(m1+m2)+m3)) * _RAD_TO_DEG;
	}
	float GetAngleZ(Vector3 _v){
		float m1 = Mathf.Sqrt(_v.x*_v.x);
		float m2 = Mathf.Sqrt(_v.y*_v.y);
		
		float angle_z = Mathf.Asin(_v.x/Mathf.Sqrt(m1+m2)) * _RAD_TO_DEG;
		angle_z = RoundAngle(angle_z);
		
		return angle_z;
	}
	
	/// <summary>
	/// Divides by 360, but turns a negative input into 360 + a/360 first, so -90 gives 359.75/360 ≈
	/// 0.999 and 90 gives 0.25.
	/// </summary>
	float RoundAngle(float _a) {
		if(_a < 0){_a = 360+_a/360;}
		_a /= 360;
		return _a;
	}
	
	/// <summary>
	/// Computes a point _d units from _v1 at elevation _ax and heading _az, both in degrees, and
	/// writes it into the _v2 parameter.
	/// </summary>
	void Rotate3D(Vector3 _v1,float _ax,float _az,float _d,Vector3 _v2){
		float c = Mathf.Cos(_ax*_DEG_TO_RAD);
		_v2.x = _v1.x + _d * c * Mathf.Sin(_az*_DEG_TO_RAD);
		_v2.y = _v1.y + _d * c * -Mathf.Cos(_az*_DEG_TO_RAD);
		_v2.z = _v1.z + _d * Mathf.Sin(_ax*_DEG_TO_RAD);
	}


}
