/*
 * Fits scale and position against a dw by dh screen; at 960 by 640 with the defaults, both ratios
 * are 2.
 */
using UnityEngine;

public class FixWH : MonoBehaviour {
	public float tw;
	public float th;
	private float asp;
	private float asph;
	public float dw = 480f;
	public float dh = 320f;
	// Use this for initialization
	void Start () {
		asp = Screen.width/dw;
		asph = Screen.height/dh;
		transform.localScale = new Vector3(tw*asp,th*asp,th*asp);
		transform.localPosition = new Vector3(transform.localPosition.x*asp,transform.localPosition.y*asph,0.0f);
	}
}
