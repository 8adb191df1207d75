using UnityEngine;

public class SetPlayerZanki : MonoBehaviour {

	public UILabel label;
	// Use this for initialization
	void  Start (){
	}
	
	/// <summary>
	/// Refreshed every frame, so 3 remaining shows as "x3".
	/// </summary>
	void  Update (){
		label.text="x"+GG.playerZanki;
	}
}
