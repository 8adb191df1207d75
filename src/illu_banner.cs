/*
 * Draws a full-width clickable banner along the bottom of the screen and opens an external page
 * when it is pressed. Start builds a one-pixel transparent texture as the button content, so only
 * the banner set as the style background shows.
 */
using UnityEngine;

public class illu_banner : MonoBehaviour {

	public Texture2D	banner;
	Texture2D			dummyTex;
	GUIStyle			buttonStyle = new GUIStyle();
 
	
	// Use this for initialization
	void Start () {
		
		
		dummyTex = new Texture2D(1, 1);
		dummyTex.SetPixel(0, 0, Color.clear);
		dummyTex.Apply();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		
		float resize = Screen.width/800.0f;
		float width = 0;
		float height = 0;
		
		float centerW = (Screen.width - width)/2;
		float centerH = 20*resize;
		
		
		width = Screen.width;
		// Height keeps the banner's proportions against a 1280-pixel-wide reference; e.g. a
		// 100-pixel-tall banner on a 640-wide screen becomes 50 pixels and sits at Screen.height
		// minus 50.
		height = banner.height*(Screen.width/1280.0f);
		
		centerW = (Screen.width - width)/2;
		centerH = Screen.height - height;
		buttonStyle.fixedWidth = width;
		buttonStyle.fixedHeight = height;
	
		
		buttonStyle.normal.background=banner;
		buttonStyle.hover.background=banner;
				
		if (GUI.Button(new Rect(centerW, centerH, width, height), dummyTex,buttonStyle)){
			Application.OpenURL("http://www.maker.example/");
		}
		
		
	}
}
