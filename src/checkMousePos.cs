/*
 * While CheckTrigger3 is clear, a single touch puts player at the world point under the finger, 15
 * units in front of the main camera. With no touch or more than one, player moves halfway toward
 * this object each LateUpdate and so closes in on it.
 */
using UnityEngine;

public class checkMousePos : MonoBehaviour {
	
	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {
		if(!MenuTriggerCheck.CheckTrigger3){
			
			int touchCount = Input.touchCount;
			
			Touch touch;

			if(touchCount == 1) {
				
				touch = Input.GetTouch(0);
				
				Vector3 screenPos = touch.position;
				screenPos.z = 15;
			
				Vector3 worldPos = Camera.main.ScreenToWorldPoint(screenPos);
				player.transform.position = worldPos;
			}
			else{
				player.transform.position = Vector3.Lerp(player.transform.position,transform.position,0.5f);
			}
		}
	}
}
