/*
 * Scales width and height separately by the screen's ratios to 320 by 480.
 */
using UnityEngine;

public class FixScale : MonoBehaviour {
	public float tw;
	public float th;
	private float asp;
	private float asph;

	void Start () {
		asp = Screen.width/320f;
		asph = Screen.height/480f;

		transform.localScale = new Vector3(tw*asp,th*asph,1.0f);
	}
}
