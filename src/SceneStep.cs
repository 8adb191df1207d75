/*
 * Waits for the first touch, then starts a fade toward nextSceneString, plays a one-shot button
 * sound and ignores further touches; on Android the back key either closes the pose menu or
 * signals the fade. The fade is driven only through FadeScene's static fields. ExecuteInEditMode
 * makes Update and OnGUI run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SceneStep : MonoBehaviour {
	
	private enum MenuMode {
		MENU_OFF,
		MENU_POSE_LIST,
		MENU_FACE_LIST,
		MENU_FOCUS_MODES,
	}

	//==========================================================
	//Variable
	//==========================================================
	//レベルを読み込むときに使用するメッセージ
	public string nextSceneString = string.Empty;
	/// <summary>
	/// Only MENU_OFF is ever assigned in this class, so Update takes the default branch and OnGUI
	/// always calls DrawMenu.
	/// </summary>
	private MenuMode mMenuToShow;
	// Buttons are disabled?
	private bool pushFlag;
	public AudioClip btn_se;

	//==========================================================
	//関数
	//==========================================================

	public void OnPause() {
	}

	public void OnDestroy() {
	}

	public void Start() {
		pushFlag = false;
	}
	
	// Update is called once per frame
	public void Update() {
		switch (mMenuToShow)
		{
		case MenuMode.MENU_POSE_LIST:
			// If the Android back button is pressed, close the menu.
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
			{
				mMenuToShow = MenuMode.MENU_OFF;
			}
			break;
		default:
			// If the Android back button is pressed, signal the fade.
			if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
			{
				FadeScene.btnState0=true;
			}
			break;
		}
	}

	public void OnGUI() {        
		// Draw the corresponding menu contents.
		switch (mMenuToShow)
		{
		default:
			DrawMenu();
			break;
		}   
	}

	private void DrawMenu() {
				// pushFlag is cleared only in Start, so the scene change is requested at most once
				// per component instance.
				if(!pushFlag && Input.touchCount > 0){
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
				FadeScene.btnState0=true;
								FadeScene.loadLevelString = nextSceneString;
				PlayAudioClip(btn_se,this.transform.position,ConfigObj.se_vol);
								pushFlag = true;
						}
				}
	}

    /// <summary>
    /// Plays clip on a temporary GameObject that destroys itself after clip.length seconds, so the
    /// sound is independent of this component; clip must not be null because its length is read.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.rolloffMode = AudioRolloffMode.Logarithmic;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        GameObject.Destroy(go, clip.length);
        return source;
    }
}
