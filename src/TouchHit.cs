/*
 * Starts the scene by asking VoiceChanger to play voice 8, then turns a single new tap on a listed
 * object into a voice request.
 */
using UnityEngine;

public class TouchHit : MonoBehaviour {
	
	public GameObject[] touchObj;
	public int[] voiceNo;
	
	// Use this for initialization
	void Awake () {
		// awakeFlag stops VoiceChanger.Start from clearing this request, and CheckTrigger2 blocks
		// taps until that voice ends.
		VoiceChanger.awakeFlag = true;
		MenuTriggerCheck.CheckTrigger2 = true;
		VoiceChanger.voiceNo = 8;
		VoiceChanger.voiceFlag = 1;
	}
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		
		if(VoiceChanger.voiceFlag == 0) {
			
			if(!MenuTriggerCheck.CheckTrigger2){
				if(MenuTriggerCheck.CheckTrigger3){
				}
				else{
					int touchCount = Input.touchCount;
		
					Touch touch;
					
					if(touchCount == 1) {
						touch = Input.GetTouch(0);
			
						Ray ray  = Camera.main.ScreenPointToRay(touch.position);
			
					    RaycastHit hit = new RaycastHit();
					
						if(Physics.Raycast(ray.origin, ray.direction, out hit)) {
							if(touch.phase == TouchPhase.Began){
								// Matching is by collider name, and touchObj and voiceNo are
								// parallel arrays, so index i in one must belong to i in the
								// other.
								for(int i = 0;i < touchObj.Length;i++){
							        if(touchObj[i].name == hit.collider.name) {
										MenuTriggerCheck.CheckTrigger2 = true;
										VoiceChanger.voiceNo = voiceNo[i];
										VoiceChanger.voiceFlag = 1;
										break;
							        }
								}
							}					
						}
					}
				}
			}
		}
	}
}
