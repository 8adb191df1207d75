/*
 * Plays one voice clip at a time, drives the face expression through eventReceiver while it plays,
 * and publishes a smoothed loudness in voiceValue. Requests arrive through the static voiceNo and
 * voiceFlag, written by setVoicePlay or TouchHit. voiceFlag moves from 1 to 2 when playback starts
 * and back to 0 once the clip stops; at that point the default expression returns and
 * MenuTriggerCheck.CheckTrigger2 is released. Update also turns one- and two-finger touches into
 * pinch and pan totals.
 */
using System;
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Per-clip settings: which brow and eye expression to show and their slider values; checkFlag
/// turns true on the first play, and newFlag is true only from that first play until the next one.
/// </summary>
[System.Serializable]
public class VoiceData{
	public GameObject voice;
	
	public int mayuNo = 0;
	public int eyeNo = 0;
	
	public float eyeValue = 1.0f;
	public float hitomiValue = 1.0f;
	
	public bool checkFlag = false;
	public bool newFlag = false;
	public bool lockFlag = false;
	
	public GameObject obj;
}

public class VoiceChanger : MonoBehaviour {
	
	private const	float	FLT_EPSILON			=  1.192092896e-07F;
	
	
	public VoiceData[]  voiceData;
	
	public GameObject eventReceiver;
	
	public TweenPosition tweenPos;
	public TweenPosition tweenPos2;
	
	public static float voiceValue = 0;
	public static int voiceNo;
	/// <summary>
	/// 0 idle, 1 play requested, 2 playing.
	/// </summary>
	public static int voiceFlag = 0;
	
	private float curFreq;
	
	private float beforeVolume = 0;
	
	private bool voiceListOnOffFlag;
	
	/// <summary>
	/// Set by TouchHit.Awake, which runs before this Start, so a request made there survives the
	/// reset below.
	/// </summary>
	public static bool awakeFlag = false;
	
	
	// Use this for initialization
	void Start () {
		
		if(!awakeFlag){
			voiceFlag = 0;
		}
		voiceValue = 0;
		beforeVolume = 0;
		touchFlag = false;
		awakeFlag = false;
		voiceListOnOffFlag = false;
	}
	
	//ボイスボタンクリック
	void setVoicePlay(int input) {
		MenuTriggerCheck.CheckTrigger3 = false;
		voiceNo = input;
		voiceFlag = 1;
		// Makes the end of playback slide tweenPos2 in and set CheckTrigger3 again.
		voiceListOnOffFlag = true;
	}
	
	private float maxX = 1;
	
	private Touch touchBefore0;
	private Touch touchBefore1;
	private static float addmovex;
	private static float addmovey;
	private float add_distance;
	private float add_pX;
	private float add_pY;
	
	private bool touchFlag;
	
	// Update is called once per frame
	void Update () {
		
		float[] samples = new float[256];
	
		string curMayu = string.Empty;
		string curEye = string.Empty;
		
		// Zeroed every frame, so the value stays 0 while no clip plays.
		voiceValue = 0;
		
		
		int touchCount = Input.touchCount;
		
		Touch touch;
		Touch touch2;
		
		if(touchCount == 1) {
		
			
			touch = Input.GetTouch(0);
			
			Vector2 delta = touch.deltaPosition;
			addmovex += delta.y;
			addmovey += delta.x;
		}
		else if(touchCount >= 2) {
		
			touch = Input.GetTouch(0);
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
				
				// Dot of the two finger directions: below -0.5 the fingers move opposite ways
				// (pinch), above 0.5 they move the same way (pan).
				float dp = Vector2.Dot(vec[0], vec[1]);
				
				if(dp < -0.5f){
					
					vec[0].x = (touchBefore1.position.x - touchBefore0.position.x);
					vec[0].y = (touchBefore1.position.y - touchBefore0.position.y);
					vec[1].x = (touch2.position.x - touch.position.x);
					vec[1].y = (touch2.position.y - touch.position.y);
					
					// getLengthVector2 returns squared length, so fingers going from 100 apart to
					// 90 apart give add = 10000 - 8100 = 1900, and add_distance grows by 15.2.
					float mgnBef = getLengthVector2(vec[0]);
					float mgn = getLengthVector2(vec[1]);
				
					if(mgnBef >= 1 && mgn >= 1){
						float add = mgnBef - mgn;
						
						add_distance += add * 0.008f;
					}
					
				}
				//避ける
				else if(dp > 0.5f){
					add_pX += (touch2.position.x - touchBefore1.position.x) * (Time.deltaTime * 100);
					add_pY += (touch2.position.y - touchBefore1.position.y) * (Time.deltaTime * 100);
				}
			}
		}
		else{
			touchFlag = false;		
		}
		
		// Stored after use so the next frame measures motion from this frame's positions.
		if(touchCount == 1) {
			touchBefore0 = Input.GetTouch(0);
		}
		else if(touchCount == 2) {
			touchBefore0 = Input.GetTouch(0);
			touchBefore1 = Input.GetTouch(1);
		}
		
		
		
		
		if(voiceFlag == 1){
			voiceFlag = 2;
			
			
			voiceData[voiceNo].voice.audio.Play();
			tweenPos.Play(true);
			
			if(voiceData[voiceNo].newFlag){
				voiceData[voiceNo].newFlag = false;
			}
			if(!voiceData[voiceNo].checkFlag){
				voiceData[voiceNo].checkFlag = true;
				voiceData[voiceNo].newFlag = true;
				if(voiceData[voiceNo].obj){
					voiceData[voiceNo].obj.GetComponent<SetVoiceSprite>().checkVoiceFlag();
				}
			}
			// An index outside 0 to 9 leaves the name empty, and that empty name is still sent.
			switch(voiceData[voiceNo].mayuNo){
				case 0:
					curMayu = "Mayu (raku)";
					break;
				case 1:
					curMayu = "Mayu (ki 1)";
					break;
				case 2:
					curMayu = "Mayu (ki 2)";
					break;
				case 3:
					curMayu = "Mayu (ki 3)";
					break;
				case 4:
					curMayu = "Mayu (do 1)";
					break;
				case 5:
					curMayu = "Mayu (do 2)";
					break;
				case 6:
					curMayu = "Mayu (do 3)";
					break;
				case 7:
					curMayu = "Mayu (ai 1)";
					break;
				case 8:
					curMayu = "Mayu (ai 2)";
					break;
				case 9:
					curMayu = "Mayu (ai 3)";
					break;
			}
			
			eventReceiver.SendMessage ("OnSelectionChange_mayu",curMayu,SendMessageOptions.DontRequireReceiver);
			
			switch(voiceData[voiceNo].eyeNo){
					case 0:
					curEye = "Eye (tani)";
					break;
					case 1:
					curEye = "Eye (yama)";
					break;
					case 2:
					curEye = "Eye (jito)";
					break;
					case 3:
					curEye = "Eye (niko_c)"; 
					break;
					case 4:
					curEye = "Eye (tani_c)";
					break;
					case 5:
					curEye = "Eye (hira_c)";
					break;
					case 6:
					curEye = "Eye (wtr)"; 
					break;
					case 7:
					curEye = "Eye (wtl)";
					break;
					case 8:
					curEye = "Eye (wyr)"; 
					break;
					case 9:
					curEye = "Eye (wty)";
					break;
				}
			
			eventReceiver.SendMessage ("OnSelectionChange_eye",curEye,SendMessageOptions.DontRequireReceiver);
			
			eventReceiver.SendMessage ("OnSliderChange_eye",voiceData[voiceNo].eyeValue,SendMessageOptions.DontRequireReceiver);
			
			eventReceiver.SendMessage ("OnSliderChange_hitomi",voiceData[voiceNo].hitomiValue,SendMessageOptions.DontRequireReceiver);
		
			
			// Stops every other clip so only the requested one is heard.
			for(int i = 0;i < voiceData.Length;i++){
				if(voiceNo != i){
					if(voiceData[i].voice.audio.isPlaying){
						voiceData[i].voice.audio.Stop();
					}
				}
			}
		}
		
		// voiceNo must be a valid index into voiceData on every frame, even when idle.
		if(voiceData[voiceNo].voice.audio.isPlaying){
			
			voiceData[voiceNo].voice.audio.GetSpectrumData(samples, 0,FFTWindow.BlackmanHarris);
			
			curFreq = RMS(samples);
			
			// The RMS of 256 spectrum bins is scaled by 200, clamped to 0..1 and averaged with the
			// last frame: RMS 0.003 gives 0.6, and with a previous value of 0.2 the result is 0.4.
			voiceValue = Mathf.Clamp(curFreq * 200, 0, maxX);
			voiceValue = (voiceValue + beforeVolume) * 0.5f;
			
			beforeVolume = voiceValue;
		}

		// Once the clip ends, touch input is released and the default expression is sent back.
		if(voiceFlag == 2){
			if(!voiceData[voiceNo].voice.audio.isPlaying){
				voiceFlag = 0;
				MenuTriggerCheck.CheckTrigger2 = false;
				
				tweenPos.Play(false);
				
				if(voiceListOnOffFlag){
					tweenPos2.Play(true);
					voiceListOnOffFlag = false;
					MenuTriggerCheck.CheckTrigger3 = true;
				}	
				
				eventReceiver.SendMessage ("OnSelectionChange_mayu","Mayu (raku)",SendMessageOptions.DontRequireReceiver);
				eventReceiver.SendMessage ("OnSelectionChange_eye","Eye (tani)",SendMessageOptions.DontRequireReceiver);
				eventReceiver.SendMessage ("OnSliderChange_eye",1.0f,SendMessageOptions.DontRequireReceiver);
				eventReceiver.SendMessage ("OnSliderChange_hitomi",1.0f,SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	
	/// <summary>
	/// Root mean square over the array; samples here always has 256 entries.
	/// </summary>
	float RMS(float[] samples)
	{
		float val = 0;
		for (int i=0; i<samples.Length; i++)
			val += samples[i] * samples[i];
		val /= samples.Length;
		return Mathf.Sqrt(val);
	}
	
	/// <summary>
	/// Returns squared length, or 0 when it is below float epsilon.
	/// </summary>
	public float getLengthVector2(Vector2 v) {
		float magnitude =  v.x * v.x + v.y * v.y	;
		if (magnitude > FLT_EPSILON) {
			return magnitude;
		} else {
			return 0.0f;
		}
	}
	
	public bool getCheckFlag(int no){
		return voiceData[no].checkFlag;	
	}
	
	public bool getNewFlag(int no){
		return voiceData[no].newFlag;
	}
	
	public bool getLockFlag(int no){
		return voiceData[no].lockFlag;	
	}
	
	public void setCheckFlag(int no){
		voiceData[no].checkFlag = true;	
	}
	
	public void setNewFlag(int no){
		voiceData[no].newFlag = true;	
	}
}
