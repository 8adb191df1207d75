/*
 * Sets up one voice entry from the VoiceChanger on obj, indexed by voiceNo: an unchecked voice
 * shows "???", a locked one "Lock", both moved to the same x, and the new marker appears only for
 * a checked, unlocked voice whose new flag is set. checkVoiceFlag later shows defName at another x
 * once the voice is checked. Start must run first because it caches target.
 */
using UnityEngine;

public class SetVoiceSprite : MonoBehaviour {
	public int voiceNo;
	public GameObject text_obj;
	private TextMesh target;
	public UISprite newSprite;
	public GameObject obj;
	public string defName = "";
	// Use this for initialization
	void  Start (){
		target = ( TextMesh ) text_obj.GetComponent( "TextMesh" );
		bool check=obj.GetComponent<VoiceChanger>().getCheckFlag(voiceNo);
		if(!check){
			target.text="???";
			text_obj.transform.localPosition = new Vector3(-37.5881f,
			                                               text_obj.transform.localPosition.y,
			                                               text_obj.transform.localPosition.z);
		}

		bool lockf=obj.GetComponent<VoiceChanger>().getLockFlag(voiceNo);
		// Lock is tested after the check flag, so a voice that is both unchecked and locked ends
		// up showing "Lock".
		if(lockf){
			target.text="Lock";
			text_obj.transform.localPosition = new Vector3(-37.5881f,
			                                               text_obj.transform.localPosition.y,
			                                               text_obj.transform.localPosition.z);
		}
		if(check && !lockf){
			bool newFlag=obj.GetComponent<VoiceChanger>().getNewFlag(voiceNo);
			if(newFlag){
				newSprite.enabled=true;
			}else{
				newSprite.enabled=false;
			}
		}else{
			newSprite.enabled=false;
		}
	}
	
	// Update is called once per frame
	void  Update (){

	}

	public void checkVoiceFlag(){
		bool check=obj.GetComponent<VoiceChanger>().getCheckFlag(voiceNo);
		if(check){

			target.text=defName;
			text_obj.transform.localPosition = new Vector3(-369.9901f,
			                                               text_obj.transform.localPosition.y,
			                                               text_obj.transform.localPosition.z);
			bool newFlag=obj.GetComponent<VoiceChanger>().getNewFlag(voiceNo);
			if(newFlag){
				newSprite.enabled=true;
			}else{
				newSprite.enabled=false;
			}
		}
	}
}
