/*
 * Scales pos from a 320 by 480 layout to the real screen, so (10,20) becomes (20,40) at 640 by
 * 960.
 */
using UnityEngine;

public class ViewCamFixPos : MonoBehaviour {
	
	public Vector2 pos;
	
	private float asp;
	private float asph;
	// Use this for initialization
	void Start () {
		
		asp = (float)Screen.width / 320;
		asph = (float)Screen.height / 480;
		
		transform.localPosition = new Vector3(pos.x * asp,pos.y * asph,0);
	}
	
}
