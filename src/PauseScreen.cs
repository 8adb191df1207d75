/*
 * While enabled, draws a dimmed full-screen overlay with a blinking paused label. PauseGame and
 * ResumeGame switch it on and off, and Awake picks the text by system language.
 */
using UnityEngine;

public class PauseScreen : MonoBehaviour {
	
	public GUISkin skin;
	public Texture2D black;
	
	private string stringPaused;
	private string stringTapToResume;
	
	public virtual void Awake(){
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			stringPaused = "ポーズ ちゅう";
		} else {
			stringPaused = "PAUSED";
		}
	}///endof Awake
	
	public virtual void PauseGame () {
		enabled = true;		
	}///endof PauseGame
	
	public virtual void ResumeGame () {
		enabled = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}///endof Update
	
	public virtual void OnGUI() {
		int sw = Screen.width;
		int sh = Screen.height;
		
		float scale = Config.GetUIScale();
		
		GUI.skin = skin;
		
		GUI.color = new Color(1,1,1,0.75f);
		// Drawing sw*scale wide under a 1/scale shrink covers exactly the screen; with scale 2,
		// 2*sw times 0.5 gives sw.
		GUIUtility.ScaleAroundPivot(new Vector2(1 / scale, 1 / scale), Vector2.zero);
		GUI.DrawTexture(new Rect(0, 0, sw * scale, sh * scale), black);
		// Shows the label for 0.25 s of every 0.5 s: at t=0.3, 1.2 > 1 shows it; at t=0.1, 0.4
		// hides it.
		if (Time.time * 4 % 2 > 1) {
			GUI.Label(new Rect(0,20,sw * scale,sh * 0.5f * scale), stringPaused);
		}		
		
	}///endof OnGUI
}
