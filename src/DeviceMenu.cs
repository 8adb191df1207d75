/*
 * Draws two icon buttons on screen, sized and placed against a 768x1024 reference screen. The back
 * button raises FadeScene.btnState0 and plays a sound. The camera-reset button raises the reset
 * flag of the camera chosen by cameraType, turns head-look back on and plays a cancel sound. On
 * Android, Update maps the Escape key to closing the pose list if it is shown, and otherwise to
 * the same back flag. Each sound plays through a temporary GameObject.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DeviceMenu : MonoBehaviour
{
    public Font font;

    //  戻るボタン,カメラリセットボタン
    public Texture2D return_icon;
    public Texture2D return_icon_b;
    public Texture2D cam_reset_icon;
    public Texture2D cam_reset_icon_b;

    //  1:Chikuwa_Mob_Only 2:Pinch_ImgEffect
    public int cameraType;

    /// <summary>
    /// When true, the next DrawMenu call draws no buttons and clears the flag, so the buttons are
    /// hidden for one OnGUI pass.
    /// </summary>
    private bool pushFlag = false;

    // クリックとはじめに戻るボタン押下時に呼ばれるAudio
    public AudioClip btn_se;
    public AudioClip btn_se_cancel;

    // アイコンにマウスオーバーした際のaudio
    public AudioClip btn_hover_se;

    public static bool iconHover = false;

    public static bool iconHover2 = false;

    /// <summary>
    /// A transparent 1x1 texture is passed as button content, so only the style backgrounds (the
    /// icons) are visible.
    /// </summary>
    private Texture2D dummyTex;

    private enum MenuMode
    {
        MENU_OFF,
        MENU_POSE_LIST,
        MENU_FACE_LIST,
        MENU_FOCUS_MODES

    }

    private MenuMode mMenuToShow;

    private GUIStyle buttonStyle = new GUIStyle();  //  ボタンのstyle

    public void OnPause()
    {
    }

    public void OnDestroy()
    {
    }

    public void Start() {
        pushFlag = false;
        iconHover = false;
        iconHover2 = false;

        dummyTex = new Texture2D(1, 1);
        dummyTex.SetPixel(0, 0, Color.clear);
        dummyTex.Apply();
    }

    public void Update()
    {
        // mMenuToShow starts at MENU_OFF, the enum default, so Escape takes the default branch
        // unless the pose list is showing.
        switch (mMenuToShow) {
			case MenuMode.MENU_POSE_LIST:
                if( Application.platform == RuntimePlatform.Android ) {
                    if (Input.GetKeyUp (KeyCode.Escape))
                    mMenuToShow = MenuMode.MENU_OFF;
                }
				break;
			default:
                if( Application.platform == RuntimePlatform.Android ) {
                    if (Input.GetKeyUp (KeyCode.Escape))
                		FadeScene.btnState0 = true;
                }
				break;
        	}
    }

    public void OnGUI()
    {
        DrawMenu();
    }

    private void DrawMenu() {
        if( !pushFlag ) {
            // These are scale factors against the 768x1024 portrait reference. On a 1536x2048
            // screen both are 2.0, so a 64 px icon is drawn at 128 px.
            float rat_x = (float)Screen.width / 768.0f;
            float rat_y = (float)Screen.height / 1024.0f;
            float iconW = 0f;
            float iconH = 0f;
            float tex_on_x = 0f;
            float tex_on_y = 0f;
            //--------------------------------------------------------
            //  戻るボタン
            //--------------------------------------------------------
            if(return_icon) {
                iconW = return_icon.width * rat_x;
                // The height also uses rat_x, so the icon keeps its aspect ratio when the screen's
                // proportions differ from the reference.
                iconH = return_icon.height * rat_x;
                tex_on_x = 6.0f * rat_x;
                tex_on_y = 3.0f * rat_y;

                // A single buttonStyle is shared by both buttons, so each button must set all four
                // fields before its GUI.Button call.
                buttonStyle.fixedWidth = iconW;
                buttonStyle.fixedHeight = iconH;
                buttonStyle.normal.background = return_icon;
                buttonStyle.hover.background = return_icon_b;
                if (GUI.Button(new Rect(tex_on_x, tex_on_y, iconW, iconH), dummyTex, buttonStyle)) {
                    // Presses are ignored while FadeScene.endFlag is set, so neither the flag nor
                    // the sound repeats.
                    if( !FadeScene.endFlag ) {
                        FadeScene.btnState0 = true;
                        PlayAudioClip(btn_se, transform.position, ConfigObj.se_vol);
                    }
                }
            }

            //--------------------------------------------------------
            //  カメラリセットボタン
            //--------------------------------------------------------
            if(cam_reset_icon) {
                iconW = cam_reset_icon.width * rat_x;
                iconH = cam_reset_icon.height  * rat_x;
                // The icon is right-aligned with an unscaled 3 px margin. For example, on a 768 px
                // wide screen a 64 px icon sits at x = 701.
                tex_on_x = Screen.width - iconW - 3.0f;
                tex_on_y = 3.0f * rat_y;

                buttonStyle.fixedWidth = iconW;
                buttonStyle.fixedHeight = iconH;
                buttonStyle.normal.background = cam_reset_icon;
                buttonStyle.hover.background = cam_reset_icon_b;
                if (GUI.Button(new Rect(tex_on_x, tex_on_y, iconW, iconH), dummyTex, buttonStyle)) {
                    // With cameraType 0, no camera is reset, but head-look is still re-enabled and
                    // the sound still plays.
                    if( cameraType == 0 ) {
                    }else if( cameraType == 1) {
                        //  チクワ
                        ChikuwaCamera.cameraResetFlag = true;
                    }else if( cameraType == 2) {
                        //  ピンチ
                        ZoomPan.cameraResetFlag = true;
                    }
                    HeadLookController.IsEnabled = true;

                    PlayAudioClip(btn_se_cancel, transform.position, ConfigObj.se_vol);
                }
            }
        }else {
            pushFlag = false;
        }
    }

    /// <summary>
    /// Creates a GameObject at the given position with a logarithmic-rolloff AudioSource and starts
    /// the clip. The caller gets the source back, while the object removes itself.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio"); // create the temp object
        go.transform.position = position; // set its position
        AudioSource source = go.AddComponent<AudioSource>(); // add an audio source
        source.rolloffMode = AudioRolloffMode.Logarithmic;
        source.clip = clip; // define the clip
        source.volume = volume;
        source.Play(); // start the sound
        // The delay equals the clip length, so the object is destroyed once playback ends at
        // normal pitch.
        Destroy(go, clip.length); // destroy object after clip duration
        return source; // return the AudioSource reference
    }
}
