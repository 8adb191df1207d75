/*
 * Runs a touch-driven interaction whose state is the static ChikuwaCamera.mainCase: 0 idle, 1
 * poked, 2 after a reset. In state 1 it shifts the chikuwa object by chikuwaMoveValue, plays sound
 * and an animation chosen by game_moveObject_part1.chikuwaMode, and points both eyes at
 * lookTarget. In state 0 the sounds stop and the eyes follow the main camera. Setting the static
 * ikResetFlag restores the object's saved pose, hides it and enters state 2.
 */
using UnityEngine;

public class moveObject : MonoBehaviour {
	
	public Animation a;
	public GameObject chikuwa;
	public GameObject chikuwa_atari;
	public GameObject lookTarget;
	public GameObject eyeL;
	public GameObject eyeR;
	public GameObject audio_a;
	public GameObject audio_b;
	public GameObject audio_c;
	private bool audio_a_start_flag = false;
	private bool audio_b_start_flag = false;
	private bool motion_a_to_b_flag = false;
	private bool startFlag = true;
	
	/// <summary>
	/// The pose saved in Start is what a reset restores.
	/// </summary>
	private Vector3 resLocalPos = new Vector3(0,0,0);
	private Vector3 targetPos = new Vector3(0,0,0);
	private Quaternion resLocalRot = new Quaternion(0,0,0,0);
	
	public static float tiltPosY = 0;
	public static float chikuwaT;
	public static int chikuwaMode;
	private float TotalPosY;
	public static bool ikResetFlag = false;
	
	private float audio_c_volume = 1.0f;
	
	void Start () {
		ikResetFlag = false;
		resLocalPos = chikuwa.transform.localPosition;
		resLocalRot = chikuwa.transform.localRotation;
		TotalPosY = 0;
		motion_a_to_b_flag = false;
		startFlag = true;
	}
	
	void Update () {
		
		// While a menu icon is hovered the whole update is skipped, including pending reset
		// handling.
		if(DeviceMenu.iconHover) return;
		
		if(ikResetFlag){
			
			ikResetFlag = false;
			
			// audio_b_start_flag is cleared again a few steps below, so this block runs on every
			// reset.
			if(!audio_b_start_flag){
				if(audio_a.audio.isPlaying){audio_a.audio.Stop();}
				if(audio_c.audio.isPlaying){audio_c.audio.Stop();}
				audio_b.audio.Play();
				audio_b_start_flag = true;
			}
			
			chikuwa.transform.localPosition = resLocalPos;
			chikuwa.transform.localRotation = resLocalRot;
			TotalPosY = 0;
			audio_a_start_flag = false;
			audio_b_start_flag = false;
			ChikuwaCamera.mainCase = 2;
			chikuwa.active = false;
			chikuwa_atari.active = false;
			
			//モーションb(逃げ)
			switch(game_moveObject_part1.chikuwaMode){
				case 0:a.CrossFade("p1");break;
				case 1:a.CrossFade("pp1");break;
				case 2:a.CrossFade("ppp1");break;
			}
			
		}
		
		
		// State 2 lasts only until the touch count is not one; after that, a new single-finger
		// touch that begins enters state 1.
		if(Input.touchCount != 1 && ChikuwaCamera.mainCase == 2){
			ChikuwaCamera.mainCase = 0;
		}
		
		if(!DeviceMenu.iconHover && !DeviceMenu.iconHover2 && ChikuwaCamera.mainCase == 0 && Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began){
			ChikuwaCamera.mainCase = 1;
		}
		
		if(ChikuwaCamera.mainCase == 1){
			
			Matrix4x4 mat = chikuwa.transform.worldToLocalMatrix;
			Vector3 vy = new Vector3(mat.m10,mat.m11,mat.m12).normalized;
			
			targetPos = chikuwa.transform.position;
			tiltPosY = 0;
			// startFlag lets the first state-1 frame move even without touch or mouse input.
			if(startFlag || Input.touchCount == 1 || Input.GetMouseButton(0))
			{
				startFlag = false;
				tiltPosY = ChikuwaCamera.chikuwaMoveValue;
			}
			
			
			// TotalPosY keeps the net travel, and a step is undone if the total would not stay
			// above zero. E.g. from 0, a step of -0.1 gives 0.1 and moves the object 0.1 along vy.
			// A later +0.1 step would bring the total to 0, so it is undone and the object stays
			// put.
			TotalPosY -= tiltPosY;
			
			if(TotalPosY > 0f){
				targetPos -= tiltPosY  * vy;
			}else{
				TotalPosY += tiltPosY;
			}
			chikuwa.transform.position = targetPos;
		}
		
		
		
		if(ChikuwaCamera.mainCase == 0){//アイドル時
			if(audio_a.audio.isPlaying){audio_a.audio.Stop();}
			if(audio_c.audio.isPlaying){audio_c.audio.Stop();}
			
			
			audio_a_start_flag = false;
			motion_a_to_b_flag = false;
			eyeL.GetComponent<lookAt2>().ChangeTarget(Camera.mainCamera.transform);
			eyeR.GetComponent<lookAt2>().ChangeTarget(Camera.mainCamera.transform);
			
		}
		else if(ChikuwaCamera.mainCase == 1){//つっつき時
			
			// Starts audio_c once per entry into state 1; idle and reset clear the flag.
			if(!audio_a_start_flag){
				if(audio_b.audio.isPlaying){audio_b.audio.Stop();}
				if(audio_c.audio.isPlaying){audio_c.audio.Stop();}
				audio_c.audio.Play();
				audio_a_start_flag = true;
			}
			// The poke motion is crossfaded once per entry into state 1.
			if(!motion_a_to_b_flag){
				motion_a_to_b_flag = true;
				
				//モーションa
				switch(game_moveObject_part1.chikuwaMode){
					case 0:a.CrossFade("p3");break;
					case 1:a.CrossFade("pp3");break;
					case 2:a.CrossFade("ppp3");break;
				}
			}
			
			eyeL.GetComponent<lookAt2>().ChangeTarget(lookTarget.transform);
			eyeR.GetComponent<lookAt2>().ChangeTarget(lookTarget.transform);
							
		}
		
		if(ChikuwaCamera.mainCase == 1){
			
			// While dragging horizontally the volume is 1. Otherwise it decays by 2 per second and
			// reaches 0 half a second after movement stops.
			if((Input.touchCount == 1 || Input.GetMouseButton(0)) && Input.GetAxis("Mouse X") != 0){
				audio_c_volume = 1.0f;
				if(!audio_c.audio.isPlaying){audio_c.audio.Play();}
			}else{
				if(audio_c_volume > 0){
					audio_c_volume -= Time.deltaTime * 2.0f;
					if(audio_c_volume <= 0){
						audio_c_volume = 0;
					}
				}
			}
			
			audio_c.audio.volume = audio_c_volume;
		}
		
		
	}
	
	/// <summary>
	/// Each call creates its own object, so overlapping calls play independently.
	/// </summary>
	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		var go = new GameObject("One shot audio:" + clip.name); //create the temp object
		go.transform.position = position;
		var source =
			go.AddComponent<AudioSource>(); //add an audio source
		source.rolloffMode = AudioRolloffMode.Logarithmic;
		source.clip = clip;  //define the clip
		source.volume = volume;
		source.Play(); //start the sound
		Destroy(go, clip.length); //destroy object after clip duration
		return source; //return the AudioSource incase extra settings and playing ...
	}
	
	
}
