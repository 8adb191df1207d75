using UnityEngine;

public class FixPos : MonoBehaviour {
	private float asp;
	private float asph;
	public UITweener uiPosition;
	void Start () {
		asp = Screen.width/320.0f;
		asph = Screen.height/480.0f;
		float tmpx1 = transform.localPosition.x;
		float tmpx2 = transform.localPosition.y;
		Vector3 tmp1 = new Vector3(tmpx1*asp,tmpx2*asph,0.0f);
		transform.localPosition = tmp1;
		if(uiPosition)
		{
			// uiPosition must be a TweenPosition, or this cast throws.
			TweenPosition tp = (TweenPosition) uiPosition;
			float ScreenWidth = Screen.width *0.5f;
			// Slides in from one screen width right of centre; y -207 is on the 480-high base.
			tp.from = new Vector3(Screen.width+ScreenWidth,-207*asph,0.0f);
			tp.to = new Vector3(ScreenWidth,-207*asph,0.0f);
		}
	}
}
