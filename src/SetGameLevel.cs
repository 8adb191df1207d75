using UnityEngine;

public class SetGameLevel : MonoBehaviour {
	
	public UILabel label;
	// Use this for initialization
	void  Start (){
	}
	
	/// <summary>
	/// Refreshed every frame, so level changes show without any notification.
	/// </summary>
	void  Update (){
		label.text="LV:"+GG.gbGameLevel;
	}
}
