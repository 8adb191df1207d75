using UnityEngine;

public class FixNGUI : MonoBehaviour {
	public float tw;
	public float th;
	private float asp;
	private float asph;
	// Use this for initialization
	void Start () {
		// Layout is authored for 320x480; a 640-wide screen gives asp 2.
		asp = Screen.width/320.0f;
		asph = Screen.height/480.0f;
		Debug.Log(Screen.width);
		Debug.Log(asp);
		// The width ratio alone scales all three axes, keeping proportions.
		Vector3 tmp = new Vector3(tw*asp,tw*asp,tw*asp);
		transform.localScale =tmp;
		float tmpx1 = transform.localPosition.x;
		float tmpx2 = transform.localPosition.y;
		Vector3 tmp1 = new Vector3(tmpx1*asp,tmpx2*asph,0.0f);
		transform.localPosition = tmp1;
	}
}
