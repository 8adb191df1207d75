using UnityEngine;

public class FullScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Scaling to pixel size makes a one-unit object span the screen.
		Vector3 tmp = new Vector3(Screen.width,Screen.height,1.0f);
		transform.localScale =tmp;
	}
}
