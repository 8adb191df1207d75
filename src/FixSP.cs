/*
 * Either stretches this object over the whole screen in pixels, or fits its scale, its position
 * and any popup list text against a 320 by 480 screen.
 */
using UnityEngine;

public class FixSP : MonoBehaviour {
	public bool fixscreen;
	public float tw;
	public float th;
	private float asp;
	private float asph;
	public UIPopupList uipopupList;
	// Use this for initialization
	void Start () {
		if (fixscreen){
			transform.localScale = new Vector3(Screen.width,Screen.height,0.0f);
		}else{
			asp = Screen.width/320.0f;
			asph = Screen.height/480.0f;
			transform.localScale = new Vector3(tw*asp,th*asp,th*asp);
			transform.localPosition = new Vector3(transform.localPosition.x*asp,transform.localPosition.y*asph,0.0f);
			if (uipopupList){
				uipopupList.textScale = 1.0f*asp;
			}
		}
	}
}
