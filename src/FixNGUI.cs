/*
 * Fits this object once at start against a 320 by 480 screen, scaling all three axes by tw times
 * the width ratio and position by each axis' ratio.
 */
using UnityEngine;

public class FixNGUI : MonoBehaviour {
	public float tw;
	public float th;
	private float asp;
	private float asph;
	// Use this for initialization
	void Start () {
		asp = Screen.width/320.0f;
		asph = Screen.height/480.0f;
		Debug.Log(Screen.width);
		Debug.Log(asp);
		transform.localScale = new Vector3(tw*asp,tw*asp,tw*asp);
		transform.localPosition = new Vector3(transform.localPosition.x*asp,transform.localPosition.y*asph,0.0f);
	}
}
