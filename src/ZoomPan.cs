/*
 * Orbit camera that looks at TPoint from angles RotX and RotY at range Distance. One finger drags
 * rotation, two fingers moving opposite ways change range, and two fingers moving the same way
 * pan. Input adds to velocity totals that decay each FixedUpdate and snap to zero below 0.1, so
 * motion coasts to a stop. Static flags let other code request a reset, CheckTrigger3 freezes the
 * camera, and OnActivate, AutoCam, ChangeCam and SetNowSelect change input, auto spin, height and
 * pan range.
 */
using System;
using UnityEngine;

public class ZoomPan : MonoBehaviour
{	
	private const float FLT_EPSILON = 1.192092896e-07f;
	
	public bool viewer_or_ar = false;
	public static bool moveRockFlag = false;
	
	public static bool cameraFlag = false;
	
	public static bool cameraONOFF = true;

    public static bool IsEnabled;
	
	private Vector3 point = Vector3.zero;
	private Vector3 b_point = Vector3.zero;
	
	public Vector3 reset_point = Vector3.zero; // カメラのリセットポイント
	public Vector3 reset_rota = Vector3.zero;
	
	private Vector3 TPoint = Vector3.zero;
	private Vector3 vx = Vector3.zero;
	private Vector3 vy = Vector3.zero;
	 
	private float Distance;		//距離
	public float ScroolSpeed;	//スクロールスピード
	
	private float RotX;
	private float RotY;
	private float RotZ;
	public float reset_Distance;
	private float mx;
	private float my;
	
	private static float addmovex;
	private static float addmovey;
	
	private Touch touchBefore0;
	private Touch touchBefore1;
	
	public static bool cameraResetFlag;
	
	private float add_distance;
	private float add_pX;
	private float add_pY;
	private bool LockCamONOFF;
	
	private bool AutoCamFlag;
	public UISlicedSprite autoCamSp;
	
	private GameObject camPos;
	private int nowCamPosNo = 0;
	
	private int nowSelect;
	
	
	
	void Awake () {
		cameraFlag = false;
		moveRockFlag = false;
		AutoCamFlag = false;
		
		nowCamPosNo = 0;
		nowSelect = 0;
	}
	
	void Start(){
		cameraONOFF = true;
		
		camReset();
		
		// Snaps to camPos0 once; the next FixedUpdate rebuilds the pose from the orbit values
		// unless CheckTrigger3 is set.
		camPos = GameObject.Find("/CamPos/camPos" + nowCamPosNo);
		if(camPos){
			transform.position = camPos.transform.position;
			transform.rotation = camPos.transform.rotation;
		}
	}
	
	void FixedUpdate ()
	{
		
		if(cameraFlag || cameraResetFlag){
			camReset();
			cameraFlag = false;
			cameraResetFlag = false;
		}
					
		// Saved before this step's pan, so diff below holds only this step's change.
		b_point = point;
		
		// The first two rows of worldToLocalMatrix are the main camera's right and up axes in
		// world space, so pans follow the screen.
		Matrix4x4 mat = Camera.mainCamera.transform.worldToLocalMatrix;
		vx = new Vector3(mat.m00, mat.m01, mat.m02).normalized;
		vy = new Vector3(mat.m10, mat.m11, mat.m12).normalized;
		
		// Returns before anything is applied, so the camera holds still and the built-up
		// velocities wait.
		if(MenuTriggerCheck.CheckTrigger3){
			return;
		}
		
		
		// OnActivate(true) sets this lock: touches are ignored, but inertia and auto spin still
		// move the camera.
		if(!LockCamONOFF) {
			//カメラ移動
			int touchCount = Input.touchCount;
			if(touchCount > 0){
				
				Touch touch;
				Touch touch2;
				
				touch = Input.GetTouch(0);
				
				if(touchCount == 1) {
					
					
					if(touch.phase == TouchPhase.Began){
						touchBefore0 = Input.GetTouch(0);
					}
					
					Vector2 add = touch.deltaPosition;
					// Vertical drag feeds pitch and horizontal drag feeds yaw.
					addmovex += add.y;
					addmovey += add.x;
					
				}
				else if(touchCount == 2) {
					
					touch2 = Input.GetTouch(1);
					
					
					if(touch.phase == TouchPhase.Began){
						touchBefore0 = Input.GetTouch(0);
					}
					if(touch2.phase == TouchPhase.Began){
						touchBefore1 = Input.GetTouch(1);
					}
					
					if(touch.phase == TouchPhase.Moved){
						
						//近い時
						Vector2[] vec = new Vector2[2];
						vec[0].x = (touch.position.x - touchBefore0.position.x);
						vec[0].y = (touch.position.y - touchBefore0.position.y);
						vec[1].x = (touch2.position.x - touchBefore1.position.x);
						vec[1].y = (touch2.position.y - touchBefore1.position.y);
						
						vec[0].Normalize();
						vec[1].Normalize();
						
						float dp = Vector2.Dot(vec[0], vec[1]);
						
						if(dp < -0.5f){
							
							vec[0].x = (touchBefore1.position.x - touchBefore0.position.x);
							vec[0].y = (touchBefore1.position.y - touchBefore0.position.y);
							vec[1].x = (touch2.position.x - touch.position.x);
							vec[1].y = (touch2.position.y - touch.position.y);
							
							float mgnBef = getLengthVector2(vec[0]);
							
							float mgn = getLengthVector2(vec[1]);
							
							if(mgnBef >= 1 && mgn >= 1){
								// add is positive when the fingers close, so pinching in increases
								// Distance.
								float add = mgnBef - mgn;
								
								add_distance += add * 0.008f;
							}
							
						}
						//避ける
						else if(dp > 0.5f){
							float tmpx = 0;
							float tmpy = 0;
							// viewer_or_ar flips the pan direction.
							if(!viewer_or_ar){
								tmpx += (touch2.position.x - touchBefore1.position.x);
								tmpy += (touch2.position.y - touchBefore1.position.y);
							}
							else{
								tmpx -= (touch2.position.x - touchBefore1.position.x);
								tmpy -= (touch2.position.y - touchBefore1.position.y);
							}
							add_pX += tmpx;
							add_pY += tmpy;
						}
					}
				}
			}
			
			if(touchCount == 1) {
				touchBefore0 = Input.GetTouch(0);
			}
			else if(touchCount == 2) {
				touchBefore0 = Input.GetTouch(0);
				touchBefore1 = Input.GetTouch(1);
			}
		}
		
		if(AutoCamFlag){
			addmovey += 100 * Time.deltaTime;
		}
		
		float rotTmpx = RotX;
		float rotTmpy = RotY;
		// With addmovex 10 and deltaTime 0.02, pitch drops by 1.2 degrees, and the 0.7 decay
		// leaves 7 for the next step.
		rotTmpx -= addmovex * Time.deltaTime * 6;
		rotTmpy += addmovey *Time.deltaTime * 6;
		RotX = rotTmpx;
		RotY = rotTmpy;
		// Pitch is kept between -25 and 90 degrees; yaw has no limit.
		if(RotX <= -25){
			RotX = -25;
		}
		else if(RotX >= 90){
			RotX = 90;
		}
		if((addmovex < -0.1f || addmovex > 0.1f)){
			addmovex *= 0.7f;
		}
		else{
		    addmovex = 0;	
		}

		if((addmovey < -0.1f || addmovey > 0.1f)){
			addmovey *= 0.7f;
		}
		else{
		    addmovey = 0;	
		}
		
		float tmpd = Distance;
		
		tmpd += add_distance * Time.deltaTime * 0.1f;
		
		if((add_distance < -0.1f || add_distance > 0.1f)){
			add_distance *= 0.6f;
		}
		else{
			add_distance = 0;
		}
		
		Distance = tmpd;
		
		// Range is kept between 5 and 60.
		if(Distance < 5){
		    Distance = 5;
		}
		else if(Distance > 60){
			Distance = 60;	
		}
		
		float tmppx = point.x;
		float tmppy = point.y;
		
		tmppx -= add_pX * Time.deltaTime * 0.1f;
		tmppy -= add_pY * Time.deltaTime * 0.1f;
		
		if((add_pX < -0.1f || add_pX > 0.1f)){
			add_pX *= 0.7f;
		}
		else{
		    add_pX = 0;	
		}
		
		if((add_pY < -0.1f || add_pY > 0.1f)){	
			add_pY *= 0.7f;
		}
		else{
		    add_pY = 0;	
		}
		
		point.x = tmppx;
		point.y = tmppy;
		
		if(point.x < -10){
			point.x = -10;
		} 
		else if(point.x > 10){
			point.x = 10;	
		}
		
		// A SetNowSelect value of 4 or more raises the lower pan limit from -3 to 0.
		if(nowSelect < 4){
		if(point.y < -3){
			point.y = -3;
		} 
		else if(point.y > 3){
			point.y = 3;	
		}
		}
		else{
			if(point.y < 0){
				point.y = 0;
			}
			else if(point.y > 3){
				point.y = 3;
			}
		}
		
		Vector3 diff = point - b_point;
		
		mx = diff.x;
		my = diff.y;
		
		// Only the change in point moves TPoint, along the camera's right and up axes.
		TPoint += mx * vx + my * vy;
		float adjust = 0;
		// TPoint x and y stay within 20 of zero, and any overshoot is also taken out of point so
		// the two stay in step; z has no limit.
		if (TPoint.x > 20) {
			adjust = 20 - TPoint.x; 
			point.x += adjust;
			TPoint.x = 20;
		}
		
		if (TPoint.x < -20) {
			adjust = -20 - TPoint.x; 
			point.x += adjust;
			TPoint.x = -20;
		}
		
		if (TPoint.y > 20) {
			adjust = 20 - TPoint.y; 
			point.y += adjust;
			TPoint.y = 20;
		}
		
		if (TPoint.y < -20) {
			adjust = -20 - TPoint.y; 
			point.y += adjust;
			TPoint.y = -20;
		}
		
		Quaternion quaternion = Quaternion.Euler(RotX,RotY,RotZ);
		transform.position = TPoint - (quaternion * (Vector3.forward * Distance));
		transform.rotation = quaternion;
	 
	}
	

    /// <summary>
    /// Restores the reset pose and clears point and add_distance; the rotation and pan velocities
    /// are left as they are.
    /// </summary>
    public void camReset()
    {
		RotX = reset_rota.x;
		RotY = reset_rota.y;
		RotZ = reset_rota.z;
		Distance = reset_Distance;
		TPoint = reset_point;
		
		point = Vector3.zero;
		
		add_distance = 0;
		nowCamPosNo = 0;
    }


    /// <summary>
    /// Squared length, or 0 when it is below float epsilon.
    /// </summary>
    public float getLengthVector2(Vector2 v) {
		float magnitude =  v.x * v.x + v.y * v.y	;
		if (magnitude > FLT_EPSILON) {
			return magnitude;
		} else {
			return 0.0f;
		}
	}
	
	private void OnActivate(bool input){
		LockCamONOFF = input;	
	}
	
	
	private void AutoCam(){
		AutoCamFlag = !AutoCamFlag;
		
		if(AutoCamFlag){
			autoCamSp.spriteName = "AutoCam2";
		}
		else{
			autoCamSp.spriteName = "AutoCam";
		}
	}
	
	private void ChangeCam(){
		// Cycles through 0, 1 and 2; only the marker's height is taken, into TPoint.y.
		nowCamPosNo++;
		if(nowCamPosNo >= 3){
			nowCamPosNo = 0;
		}
		
		camPos = GameObject.Find("/CamPos/camPos" + nowCamPosNo);
		if(camPos){
			
			TPoint.y = camPos.transform.position.y;

		}
	}
	
	private void SetNowSelect(int no){
		nowSelect = no;	
	}
	
}
