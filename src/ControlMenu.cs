/*
 * Fades a full-screen background out on start and back in on a menu choice, then switches scenes.
 * A menu method stores an index into controllers, reverses the fade and sets endFlag. Once alpha
 * reaches 1, ChangeControls waits for the chosen scene to finish streaming, destroys the
 * destroyOnLoad objects, loads the scene and removes this object a second later. btnState allows
 * one choice per instance, and Escape quits after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControllerScene
{
	public string controlScene;
}

[ExecuteInEditMode]
public class ControlMenu : MonoBehaviour
{
	public Texture2D background;		
	public float fadeSpeed = 0.3f;
	public bool display;
	public ControllerScene[] controllers;		
	public Transform[] destroyOnLoad;
	
	private float alpha;
	private bool fadeFlag;
	private bool endFlag;
	/// <summary>
	/// Lower GUI.depth draws on top, so -1000 keeps the overlay above other GUI.
	/// </summary>
	private int drawDepth = -1000;
	private int fadeDir = 1;
	private int selection = -1;
	private bool btnState;
	private float asp;
	private float asph;

	private IEnumerator GameEnd()
	{
		yield return new WaitForSeconds(0.2f);
		Application.Quit();
	}
	
	// Use this for initialization
	void Start ()
	{
		// Starts opaque with fadeDir -1, so the overlay clears when the scene opens.
		alpha = 1;
		fadeDir = -1;
		fadeFlag = true;
		endFlag = false;
		display = true;
		// Ratios to a 1024 × 768 layout; e.g. 2048 × 1536 gives 2 and 2.
		asp = Screen.width /1024f;	//アスペクト比のオフセット計算
		asph = Screen.height /768f;
		btnState = false;
		ConfigObj.bgm_flag = true;
	}
		
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKey("escape"))
    		{
				StartCoroutine(GameEnd());
					
    		}
	}

	void OnGUI()
	{
		if(fadeFlag)
		{
			// With speed 0.3 a full fade takes about 3.3 seconds: it advances once a frame, on the
			// repaint, though OnGUI can run more than once per frame.
			if(Event.current.type == EventType.Repaint) alpha += fadeDir * fadeSpeed * Time.deltaTime;

			alpha = Mathf.Clamp01(alpha);
			if(alpha >= 1)
			{
				alpha = 1;
				fadeFlag = false;
				if(endFlag)
				{
					ChangeControls();
				}

			}else if(alpha <= 0)
			{
				alpha = 0;
				fadeFlag = false;
			}
			Color guiColor = GUI.color;
			guiColor.a = alpha;
			GUI.color = guiColor;
			GUI.depth = drawDepth;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);	
			
		}else if(alpha >=1)
		{
			// A scene still streaming when the fade ended is checked again until it has loaded.
			if(endFlag) ChangeControls();
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background,ScaleMode.StretchToFill,false);	
		}
	}

	private void ChangeControls()
	{
		//次の画面読み込み完了したかどうか
		if(Application.GetStreamProgressForLevel(controllers[selection].controlScene) == 1)
		{
			foreach(Transform tObj in destroyOnLoad)	//画面ごとに破棄されるオブジェクト判定
			{
				Destroy(tObj.gameObject);					//オブジェクトを破棄
			}
			
			Application.LoadLevel(controllers[selection].controlScene);	//画面を切り替える
			endFlag = false;
			Destroy(this.gameObject,1);													//各画面ごとに存在するコントロールメニューは破棄する
			
		}
	}
	
	private void GameModeStart(){
		if(!btnState){
			
			// GameModeStart uses 0, GararyModeStart 1, ScoreModeStart 2 and ConfigModeStart 3, so
			// controllers needs four entries to serve all of them.
			selection = 0;
			display = false;
			alpha = 0;
			fadeDir = 1;
			endFlag = true;
			fadeFlag = true;
			btnState = true;
		}
	}
	

	private void GararyModeStart(){
		if(!btnState){
			
			selection = 1;
			display = false;
			alpha = 0;
			fadeDir = 1;
			endFlag = true;
			fadeFlag = true;
			btnState = true;
		}
	}
	
	
	private void WebModeStart(){
		// Opens a web page only; the fade and selection state stay unchanged.
		Application.OpenURL("http://www.studio.example/");
	}
	
	private void ConfigModeStart(){
		if(!btnState){
			
			selection = 3;
			display = false;
			alpha = 0;
			fadeDir = 1;
			endFlag = true;
			fadeFlag = true;
			btnState = true;
		}
	}
	
	private void ScoreModeStart(){
		if(!btnState){
			
			selection = 2;
			display = false;
			alpha = 0;
			fadeDir = 1;
			endFlag = true;
			fadeFlag = true;
			btnState = true;
		}
	}
	
	
}
