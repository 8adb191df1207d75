/*
 * Moves the chikuwa object along its own local y direction from tilt input while the shared
 * mainCase is 1, and switches sounds, animations and eye targets between title (mainCase 0) and
 * play (mainCase 1). It reads static state from DeviceMenu, EatCountGUI and
 * game_ChikuwaCamera_part1, and writes mainCase back. A raised ikResetFlag restores the object's
 * start pose, hides it and crossfades to the idle animation of the current chikuwaMode. Each
 * Update first checks hover and play mode, then handles reset, the title-to-play touch and the
 * mainCase 2 to 0 step, then moves the object and sets audio and eye targets.
 */
using UnityEngine;

public class game_moveObject_part1 : MonoBehaviour {
	
	public static float tiltPosY = 0;
	
	public Animation a;
	
	public GameObject chikuwa;
	public GameObject chikuwa_atari;
	
	public GameObject lookTarget;
	
	public GameObject eyeL;
	public GameObject eyeR;
	
	public GameObject audio_a;
	public GameObject audio_b;
	public GameObject audio_c;
	
	private Vector3 resLocalPos = new Vector3(0,0,0);
	private Vector3 targetPos = new Vector3(0,0,0);
	private Quaternion resLocalRot = new Quaternion(0,0,0,0);
	
	private float audio_c_volume = 1f;
	
	private bool audio_a_start_flag;
	private bool audio_b_start_flag;
	private bool motion_a_to_b_flag;
	
	public static float chikuwaT;
	
	/// <summary>
	/// Selects the p, pp or ppp animation set (0, 1 or 2); game_MeshMorpher_part1 raises it as
	/// stages unlock.
	/// </summary>
	public static int chikuwaMode;
	
	private float TotalPosY;
	
	public static bool ikResetFlag;
	
	public static bool move_stop_flag;
	
	// Use this for initialization
	void Start () 
	{
		ikResetFlag = false;
		resLocalPos = chikuwa.transform.localPosition;
		resLocalRot = chikuwa.transform.localRotation;
		
		TotalPosY = 0;
		
		motion_a_to_b_flag = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While an icon is hovered the whole Update is skipped, so movement, audio changes and
		// state changes all pause.
		if(DeviceMenu.iconHover)
		{
			return;
		}
		
		
		// GameMode
		if(EatCountGUI.sp_flag)
		{
			audio_a.audio.pitch = 1.2f;
			audio_b.audio.pitch = 1.2f;
			audio_c.audio.pitch = 1.2f;
		}
		else
		{
			audio_a.audio.pitch = 1f;
			audio_b.audio.pitch = 1f;
			audio_c.audio.pitch = 1f;
		}
		// GameMode
		
		if(EatCountGUI.playMode != 1)   // PLAYかTITLEなのかみていく
		{
			// Outside play mode all three sounds are stopped unless audio_b_start_flag is set, and
			// the method returns before any movement.
			if(!audio_b_start_flag)
			{
				if(audio_a.audio.isPlaying)
				{
					audio_a.audio.Stop();
				}
				if(audio_b.audio.isPlaying)
				{
					audio_b.audio.Stop();
				}
				if(audio_c.audio.isPlaying)
				{
					audio_c.audio.Stop();
				}
			}
			
			return;
		}
		
		
		if(ikResetFlag)
		{
			ikResetFlag = false;
			
			
			if(!audio_b_start_flag)
			{
				if(audio_a.audio.isPlaying)
				{
					audio_a.audio.Stop();
				}
				if(audio_c.audio.isPlaying)
				{
					audio_c.audio.Stop();
				}
				
				audio_b.audio.Play();
				audio_b_start_flag = true;
			}
			
			
			// Restores the local pose captured in Start and clears the accumulated displacement.
			chikuwa.transform.localPosition = resLocalPos;
			chikuwa.transform.localRotation = resLocalRot;
			TotalPosY = 0;
			
			audio_a_start_flag = false;
			audio_b_start_flag = false;
			
			move_stop_flag = false;
	
				// Outside a fresh game start, mainCase becomes 2, which the step below turns into
				// 0 in this same Update, so the reset lands on the title state.
				if(!EatCountGUI.gameStartFlag)
				{
					game_ChikuwaCamera_part1.mainCase = 2;
				}
				else
				{
					EatCountGUI.gameStartFlag = false;
				}
			
			
			chikuwa.active = false;
			chikuwa_atari.active = false;
			
			switch(chikuwaMode)
			{
			case 0:
				a.CrossFade( "p1");
			break;
			case 1:
				a.CrossFade( "pp1");
			break;
			case 2:
				a.CrossFade("ppp1");
			break;
			}
		}
		

	
		
		
		if(!DeviceMenu.iconHover  && !DeviceMenu.iconHover2)
		{
			// Title to Play
			if( (game_ChikuwaCamera_part1.mainCase == 0) && (Input.touchCount == 1) )
			{
				if(!EatCountGUI.spGameModeFlag)
				{
					if(Input.touches[0].phase == TouchPhase.Began)
					{
						game_ChikuwaCamera_part1.mainCase = 1;
					}
				}
				else
				{
					game_ChikuwaCamera_part1.mainCase = 1;
				}
			}
		}
		
		if(game_ChikuwaCamera_part1.mainCase == 2)
		{
			game_ChikuwaCamera_part1.mainCase = 0;
		}
		
		
		
		if(game_ChikuwaCamera_part1.mainCase == 1)
		{
			
			if(!move_stop_flag)
			{
				
				Matrix4x4 mat = chikuwa.transform.worldToLocalMatrix;
				
				// Row 1 of worldToLocalMatrix is the world direction along which the object's
				// local y coordinate grows; it is normalized so the tilt value is a distance.
				Vector3 vy = new Vector3(mat.m10,mat.m11,mat.m12).normalized;
				
				targetPos = chikuwa.transform.position;
				tiltPosY = game_ChikuwaCamera_part1.chikuwaMoveValue;
				
				// TotalPosY tracks displacement along vy and is kept above 0. A step that would
				// take it to 0 or below is undone whole. For example, Total 0 with tilt -0.3 gives
				// 0.3 and the snack moves +0.3·vy. A following tilt of +0.5 would give -0.2, so
				// Total reverts to 0.3 and the snack does not move.
				TotalPosY = TotalPosY - tiltPosY;
				
				if(TotalPosY > 0)
				{
					targetPos = targetPos - tiltPosY*vy;
				}
				else
				{
					TotalPosY = TotalPosY + tiltPosY;
				}
				
				chikuwa.transform.position = targetPos;
			}
		}
		
		if(game_ChikuwaCamera_part1.mainCase == 0)
		{
			// Clean Audio
			if(audio_a.audio.isPlaying)
			{
				audio_a.audio.Stop();
			}
			if(audio_c.audio.isPlaying)
			{
				audio_c.audio.Stop();
			}			
				
			audio_a_start_flag = false;
			motion_a_to_b_flag = false;
			
			// The eyes follow the camera on the title and the lookTarget object during play.
			eyeL.GetComponent<lookAt2>().ChangeTarget(Camera.mainCamera.transform);
			eyeR.GetComponent<lookAt2>().ChangeTarget(Camera.mainCamera.transform);
		}
		else if(game_ChikuwaCamera_part1.mainCase == 1)
		{
			if(!audio_a_start_flag)
			{
				if(audio_b.audio.isPlaying)
				{
					audio_b.audio.Stop();
				}
				if(audio_c.audio.isPlaying)
				{
					audio_c.audio.Stop();
				}
				
				audio_c.audio.Play();
				audio_a_start_flag = true;
			}
			
			if(!motion_a_to_b_flag)
			{
				// Guarded so the p3, pp3 or ppp3 crossfade is issued once per play session; the
				// flag is cleared on return to mainCase 0.
				motion_a_to_b_flag = true;
				
				switch(chikuwaMode)
				{
				case 0:
					a.CrossFade( "p3");
				break;
				case 1:
					a.CrossFade( "pp3");
				break;
				case 2:
					a.CrossFade( "ppp3");
				break;
				}
			}
			
			eyeL.GetComponent<lookAt2>().ChangeTarget(lookTarget.transform);
			eyeR.GetComponent<lookAt2>().ChangeTarget(lookTarget.transform);
		}
		
		if(game_ChikuwaCamera_part1.mainCase == 1)
		{
			// While one finger is down and Mouse X is moving, audio_c plays at full volume;
			// otherwise it fades by 2 per second, reaching silence within half a second.
			if( (Input.touchCount == 1) && (Input.GetAxis("Mouse X") != 0))
			{
				audio_c_volume = 1;
				if(!audio_c.audio.isPlaying)
				{
					audio_c.audio.Play();
				}
			}
			else if(audio_c_volume > 0)
			{
				audio_c_volume = audio_c_volume - Time.deltaTime*2;
				if(audio_c_volume <= 0)
				{
					audio_c_volume = 0;
				}
			}
			
			audio_c.audio.volume = audio_c_volume;
		}
	}
}
