/*
 * Scales this object's position against a 320 by 480 screen and, when a tween is set, points it to
 * slide in horizontally from past the right edge.
 */
using UnityEngine;

public class FixPos : MonoBehaviour {
	private float asp;
	private float asph;
	public UITweener uiPosition;
	void Start () {
		asp = Screen.width/320.0f;
		asph = Screen.height/480.0f;
		transform.localPosition = new Vector3(transform.localPosition.x*asp,transform.localPosition.y*asph,0.0f);
		if(uiPosition)
		{
			TweenPosition tp = (TweenPosition) uiPosition;
			float halfScreenWidth = Screen.width *0.5f;
			// At a width of 640 the tween runs from x 960 to x 320.
			tp.from = new Vector3(Screen.width+halfScreenWidth,-207*asph,0.0f);
			tp.to = new Vector3(halfScreenWidth,-207*asph,0.0f);
		}
	}
}
