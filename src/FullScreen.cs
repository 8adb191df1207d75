using UnityEngine;

public class FullScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Scaling to pixel size makes a one-unit object span the screen.
		transform.localScale = new Vector3(Screen.width,Screen.height,1.0f);
	}
}
