using UnityEngine;

public class Timer : MonoBehaviour {
	
	public UILabel label;
	
	
	private float canma = 0;
	private bool canmaFlag = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Toggles once a second, so the colon in the clock blinks.
		canma += Time.deltaTime;
		if(canma > 1){
			canmaFlag = !canmaFlag;
			canma = 0;
		}
		
		if(canmaFlag){
			label.text = System.DateTime.Now.ToString("HH mm");
		}
		else{
			label.text = System.DateTime.Now.ToString("HH:mm");	
		}
	}
}
