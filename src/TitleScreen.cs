using UnityEngine;
using iGUI;

public class TitleScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Frees and shows the cursor that GameController locks during play.
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Color tempColor;
		tempColor.r = 0.333f;
		tempColor.g = 1.0f;
		tempColor.b = 0.333f;
		tempColor.a = 0.9f;
		GameObject obj = GameObject.Find ("Title");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find ("Play");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find ("Quit");
		obj.renderer.material.color = tempColor;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
