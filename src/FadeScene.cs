/*
 * Draws a full-screen texture that fades out at scene start, then sets display so the static
 * button flags are acted on; btnState0 starts a fade back in that, once opaque, loads
 * loadLevelString (or "Title" when empty) and destroys this object a second later.
 */
using UnityEngine;

public class FadeScene : MonoBehaviour
{
	public Texture2D background;
	public float fadeSpeed = 0.3f;
	public int drawDepth = -1000;
	public static string loadLevelString = string.Empty;
	public static bool display = false;
	public static bool btnState0=false;
	public static bool btnState1=false;
	public static bool btnState2=false;
	public static bool endFlag=false;

	private float alpha;
	private int fadeDir = 1;
	private bool fadeFlag;
	
	void Awake()
	{
		
	}

	/// <summary>
	/// Starting opaque with direction -1 makes every scene open by fading the cover away.
	/// </summary>
	void Start () {
		alpha = 1.0f;
		fadeDir = -1;
		fadeFlag = true;
		endFlag=false;
		display = false;
		btnState0=false;
		btnState1=false;
		btnState2=false;
	}

	void Update(){
		if(display){
			if(btnState0) {
				display = false;
				fadeFlag = true;
				// Starting just above zero keeps the alpha <= 0 branch from ending the fade in at
				// once, since events other than a repaint leave alpha unchanged.
				alpha = 0.01f;
				fadeDir = 1;
				endFlag = true;
				btnState0 = false;
			}
			if(btnState1){
				btnState1 = false;
			}
			if(btnState2) {
				display = false;
			}
		}
	}

	void OnGUI(){
		if(fadeFlag && (Time.deltaTime > 0)){
			// At fadeSpeed 0.3 a full fade takes about 3.3 seconds: it advances on the repaint alone,
			// once a frame, though OnGUI can run more than once per frame.
			if(Event.current.type == EventType.Repaint) alpha += fadeDir * fadeSpeed * Time.deltaTime;
			alpha = Mathf.Clamp01(alpha);
			
			if(alpha >= 1.0f){
				alpha = 1.0f;
				fadeFlag = false;
				if(endFlag){
					ChangeControls();
				}
			}
			else if(alpha <= 0.0f){
				alpha = 0.0f;
				fadeFlag = false;
				display = true;
			}
			Color tempAlpha = GUI.color;
			tempAlpha.a = alpha;
			GUI.color = tempAlpha;
			GUI.depth = drawDepth;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), background);
		}
		else if(alpha >= 1.0f){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), background, ScaleMode.StretchToFill,false);
		}
	}
	private void ChangeControls(){
		if(loadLevelString == string.Empty){
			loadLevelString = "Title";
		}
		Application.LoadLevel(loadLevelString);
		loadLevelString = string.Empty;
		Destroy(gameObject, 1.0f);
	}
}
