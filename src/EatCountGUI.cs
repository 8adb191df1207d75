using UnityEngine;

/// <summary>
/// The gesture game's state and display. A press on START turns the title (playMode 0) into play
/// (playMode 1) with sp_flag on, resets the held chikuwa once without leaving the push
/// (gameStartFlag), and asks for a gesture: spGameModeNo 0 rub up and down, 1 left and right,
/// 2 right circles, 3 left circles, 4 and 5 the diagonals, 6 taps. game_ChikuwaCamera_part1 counts
/// the strokes and takes the bite, which clears spGameModeFlag; the next gesture is then asked,
/// sp_kosu_count counting the bites of this play. Shows the count, the gesture, the stroke steps
/// and, for a second after a bite, its speed rating.
/// </summary>
public class EatCountGUI : MonoBehaviour {

	public Texture2D[] modeTex;	// one picture per gesture, by spGameModeNo
	public Texture2D[] fontTex;	// the speed ratings, by step_font_no

	public static int playMode;
	public static bool gameStartFlag;
	public static bool sp_flag;
	public static int sp_kosu_count;
	public static bool spGameModeFlag;
	public static int spGameModeNo;

	// the strokes of the gesture asked
	public static int step_clear_count;
	public static float step_stroke;
	public static bool step_ok_flag;
	public static int move_rightleft_updown;
	public static string debug_str = string.Empty;
	public static string debug_str2 = string.Empty;
	public static string debug_str_before = string.Empty;
	public static bool roop_right_flag;
	public static bool roop_left_flag;
	public static int roop_right_or_left;

	// the speed rating: the time from the gesture's start (step_font_time) to its bite (step_font_time2)
	public static bool step_font_flag;
	public static int step_font_no;
	public static float step_font_time;
	public static float step_font_time2;

	// Statics outlive the scene, so each entry starts at the title from zero.
	void Start () {
		playMode = 0;
		gameStartFlag = false;
		sp_flag = false;
		sp_kosu_count = 0;
		spGameModeFlag = false;
		step_clear_count = 0;
		step_stroke = 0;
		step_ok_flag = false;
		debug_str = debug_str2 = debug_str_before = string.Empty;
		roop_right_flag = roop_left_flag = false;
		roop_right_or_left = 0;
		step_font_flag = false;
	}

	void Update () {
		if(playMode == 1 && !spGameModeFlag){
			sp_kosu_count++;
			NextMode();
		}
		if(step_font_flag && Time.time - step_font_time2 >= 1.0f){
			step_font_flag = false;
		}
	}

	void NextMode () {
		spGameModeNo = Random.Range(0, modeTex.Length);
		spGameModeFlag = true;
		step_clear_count = 0;
		step_font_time = Time.time;
	}

	void OnGUI () {
		if(playMode == 0){
			if(GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 40, 200, 80), "START")){
				playMode = 1;
				sp_flag = true;
				gameStartFlag = true;
				game_moveObject_part1.ikResetFlag = true;
				NextMode();
			}
			return;
		}
		GUI.Label(new Rect(10, 10, 200, 30), "EAT " + EndChikuwa.ChikuwaEatCount);
		if(spGameModeFlag){
			GUI.DrawTexture(new Rect(Screen.width / 2 - 64, 10, 128, 128), modeTex[spGameModeNo]);
		}
		GUI.Label(new Rect(10, 40, 200, 30), "STEP " + Mathf.Min(step_clear_count, 3) + "/3  STROKE " + (int)step_stroke + "/80");
		if(step_font_flag){
			GUI.DrawTexture(new Rect(Screen.width / 2 - 128, Screen.height / 2 - 32, 256, 64), fontTex[step_font_no]);
		}
	}
}
