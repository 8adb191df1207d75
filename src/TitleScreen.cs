/*
 * Frees and shows the mouse cursor, which the game scene locks, and tints the title, play and quit
 * text meshes, found by name, in pale green.
 */
using UnityEngine;
using iGUI;

public class TitleScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Color tempColor;
		tempColor.r = 0.333f;
		tempColor.g = 1.0f;
		tempColor.b = 0.333f;
		tempColor.a = 0.9f;
		GameObject menuText = GameObject.Find ("Title");
		menuText.renderer.material.color = tempColor;
		menuText = GameObject.Find ("Play");
		menuText.renderer.material.color = tempColor;
		menuText = GameObject.Find ("Quit");
		menuText.renderer.material.color = tempColor;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
