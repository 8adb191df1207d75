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
		// fixscreen scales to the screen's pixel size and ignores tw, th and position.
		if (fixscreen){
			Vector3 tmp = new Vector3(Screen.width,Screen.height,0.0f);
			transform.localScale =tmp;
		}else{
			asp = Screen.width/320.0f;
			asph = Screen.height/480.0f;
			Vector3 tmp = new Vector3(tw*asp,th*asp,th*asp);
			transform.localScale =tmp;
			float tmpx1 = transform.localPosition.x;
			float tmpx2 = transform.localPosition.y;
			Vector3 tmp1 = new Vector3(tmpx1*asp,tmpx2*asph,0.0f);
			transform.localPosition = tmp1;
			if (uipopupList){
				// Popup text grows with the width ratio, matching the layout scale.
				uipopupList.textScale = 1.0f*asp;
			}
		}
	}
}
