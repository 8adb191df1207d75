/*
 * Drives the in-game HUD and music from the shared integer GG.gameLevel, which Update reads each
 * frame as a state machine; most states do one-shot work and move the value on, others wait on a
 * timer. A panel is shown by returning it to the position captured in Start and parked by moving
 * it to y -340.55, with the before_pos fields remembering the layout so pause, restart and
 * stage-change states can put it back. ReStartGame and GameEnd only arm flags and hide the HUD;
 * Update then runs their timed second halves before the switch. Music changes go through the BGM
 * array indexed by GG.nowBGMNo.
 */
using UnityEngine;
using System;

public class GameLevelMain : MonoBehaviour
{

	public GameObject gamePanel;
	public GameObject gameStartPanel;
	public GameObject gameOverPanel;
	public GameObject gameBossEnegy;
	public GameObject gameClearPanel;
	public GameObject gameReady;
	public GameObject gameStartOrder;
	public GameObject gameGo;
	public GameObject gameTimeUp;
	public GameObject menuGroup;

	/// <summary>
	/// Positions captured in Start; setting a panel back to one of these shows it.
	/// </summary>
	private Vector3 defpos1;
	private Vector3 defpos2;
	private Vector3 defpos3;
	private Vector3 defpos4;
	private Vector3 defpos5;
	private Vector3 defpos6;
	private Vector3 defpos7;
	private Vector3 defpos8;
	private Vector3 defpos9;
	private Vector3 defpos10;

	/// <summary>
	/// Positions saved just before panels are parked, so pause, restart and stage-change states can
	/// restore whatever layout was on screen.
	/// </summary>
	private Vector3 before_pos1;
	private Vector3 before_pos2;
	private Vector3 before_pos3;
	private Vector3 before_pos4;
	private Vector3 before_pos5;
	private Vector3 before_pos6;
	private Vector3 before_pos7;
	private Vector3 before_pos8;
	private Vector3 before_pos9;
	private Vector3 before_pos10;

	/// <summary>
	/// Set by state 10; while set, the next Update restores every before_pos position and clears
	/// it, which is how leaving that state brings the HUD back.
	/// </summary>
	private bool pauseFlag;

	public UISlider mainEnegy;
	public UISlider bossEnegy;

	public GameObject bossEnegyBar;
	private Vector3 bossEnegyBar_defpos;

	public UISlicedSprite rankLabel;

	public UILabel beamKaisu;
	public UICheckbox gamenKoukaUI;

	/// <summary>
	/// Music sources indexed by GG.nowBGMNo: 0 at scene start, 1 from GameStart and BossRunAway, 2
	/// or 4 in state 91, 3 on clear.
	/// </summary>
	public GameObject[] BGM;

	/// <summary>
	/// Timer and flag pairs for the two delayed transitions: GameEnd arms gameEndFlag and
	/// ReStartGame arms gameReStartFlag, and Update advances the matching timer until it passes 1.5
	/// seconds.
	/// </summary>
	private float gameEndCount;
	private bool gameEndFlag;
	private float gameReStartCount;
	private bool gameReStartFlag;

	/// <summary>
	/// reStartCount times state 501; reStartBeforeGameLevel holds the state ReStartGame2
	/// interrupted, so state 502 can resume it.
	/// </summary>
	private float reStartCount;
	private int reStartBeforeGameLevel;

	private float nextStageTimeCount;

	/// <summary>
	/// stepCount times the one-second gap of state 901; goFlag and goCount keep the Go banner up
	/// for just over one second.
	/// </summary>
	private float stepCount;
	private bool goFlag;
	private float goCount;

	/// <summary>
	/// Time.timeScale is global and survives scene loads, so it is reset here along with the music
	/// flag before play begins.
	/// </summary>
	void Awake ()
	{
		ConfigObj.bgm_flag = false;
		stepCount = 0;
		goFlag = false;

		goCount = 0;

		Time.timeScale = 1;
	}

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;

		// Every panel except gameStartPanel is recorded and then parked, so the start panel is the
		// only one shown until a state moves others back.
		defpos1 = gamePanel.transform.position;
		defpos2 = gameOverPanel.transform.position;
		defpos3 = gameStartPanel.transform.position;
		defpos4 = gameBossEnegy.transform.position;
		defpos5 = gameClearPanel.transform.position;
		defpos7 = gameReady.transform.position;
		defpos8 = gameStartOrder.transform.position;
		defpos9 = gameGo.transform.position;
		defpos10 = gameTimeUp.transform.position;

		Vector3 targetPos1;
		targetPos1 = defpos1;
		targetPos1.y = -340.55f;
		gamePanel.transform.position = targetPos1;

		Vector3 targetPos2;
		targetPos2 = defpos2;
		targetPos2.y = -340.55f;
		gameOverPanel.transform.position = targetPos2;

		Vector3 targetPos4;
		targetPos4 = defpos4;
		targetPos4.y = -340.55f;
		gameBossEnegy.transform.position = targetPos4;

		Vector3 targetPos5;
		targetPos5 = defpos5;
		targetPos5.y = -340.55f;
		gameClearPanel.transform.position = targetPos5;

		Vector3 targetPos7;
		targetPos7 = defpos7;
		targetPos7.y = -340.55f;
		gameReady.transform.position = targetPos7;

		Vector3 targetPos8;
		targetPos8 = defpos8;
		targetPos8.y = -340.55f;
		gameStartOrder.transform.position = targetPos8;

		Vector3 targetPos9;
		targetPos9 = defpos9;
		targetPos9.y = -340.55f;
		gameGo.transform.position = targetPos9;

		Vector3 targetPos10;
		targetPos10 = defpos10;
		targetPos10.y = -340.55f;
		gameTimeUp.transform.position = targetPos10;

		pauseFlag = false;

		mainEnegy.sliderValue = GG.enegyValue;
		bossEnegy.sliderValue = 0;
		bossEnegy.enabled = true;

		bossEnegyBar_defpos = bossEnegyBar.transform.localPosition;

		gameEndCount = 0;
		gameEndFlag = false;
		gameReStartCount = 0;
		gameReStartFlag = false;

		reStartCount = 0;

		GG.nowBGMNo = 0;

		GG.ggGameEasyMode = 0;

		// A missing ggParticleFlag preference defaults to 1, so particles start on; the checkbox
		// is set to match the stored choice.
		if (PlayerPrefs.GetInt ("ggParticleFlag", 1) == 0) {
			GG.ggParticleFlag = false;
			gamenKoukaUI.isChecked = false;	
		} else {
			GG.ggParticleFlag = true;
			gamenKoukaUI.isChecked = true;
		}
	}

	// Update is called once per frame
	void Update ()
	{ 

		// ゲーム終了アニメ
		if (gameReStartFlag) {
			// These run before the switch, so when the 1.5-second delay ends and they set state
			// 500 or 2, that state is handled in the same frame.
			ReStartGame2 ();
		}

		if (gameEndFlag) {
			GameEnd2 ();
		}

		// While GG.enemyEndFlag is set the boss energy panel is forced back to the parked y every
		// frame, overriding any state that showed it; otherwise its slider follows GG.bossEnegy.
		if (GG.enemyEndFlag) {
			Vector3 targetPos;
			targetPos = defpos4;
			targetPos.y = -340.55f;
			gameBossEnegy.transform.position = targetPos;
		}

		if (!GG.enemyEndFlag) {
			bossEnegy.sliderValue = GG.bossEnegy;
		}

		// Works with state 10: each frame in that state first undoes the previous frame's hide and
		// then hides again, so before_pos keeps the pre-pause layout; the first frame after
		// GG.gameLevel leaves 10 only runs this restore.
		if (pauseFlag) {
			pauseFlag = false;
			gamePanel.transform.position = before_pos1;
			gameOverPanel.transform.position = before_pos2;
			gameStartPanel.transform.position = before_pos3;
			gameBossEnegy.transform.position = before_pos4;
			gameClearPanel.transform.position = before_pos5;
			gameReady.transform.position = before_pos7;
			gameStartOrder.transform.position = before_pos8;
			gameGo.transform.position = before_pos9;
			gameTimeUp.transform.position = before_pos10;

		}

		// The Go banner from states 95 and 1002 stays up until more than one second of scaled time
		// has passed.
		if (goFlag) {
			goCount += Time.deltaTime;
			if (goCount > 1) {
				goCount = 0;
				goFlag = false;
				Vector3 targetPos;
				targetPos = defpos9;
				targetPos.y = -340.55f;
				gameGo.transform.position = targetPos;				
			}
		}

		// Each case either does one-shot work and moves GG.gameLevel on, or waits on a timer;
		// values set here but not listed, such as 93, 100 and 1000, do nothing in this switch.
		switch (GG.gameLevel) {
		// Start sequence: 900 starts music 1 and shows the start order and Ready, 901 waits just
		// over a second, then 95 begins play.
		case 900:
			GameStart ();
			stepCount = 0;
			GG.gameLevel = 901;
			gameReady.transform.position = defpos7;
			break;

		case 901:
			stepCount += Time.deltaTime;
			if (stepCount > 1) {
				stepCount = 0;
				GG.gameLevel = 95;
			}
			break;

			
		case 91:
			// Hides the three main panels, saving their positions, shows the boss energy panel and
			// switches music by GG.gbGameLevel: 0 selects clip 2, 1 selects clip 4, and any other
			// value restarts the current index.
			before_pos1 = gamePanel.transform.position;
			Vector3 targetPos1;
			targetPos1 = defpos1;
			targetPos1.y = -340.55f;
			gamePanel.transform.position = targetPos1;
			
			before_pos2 = gameOverPanel.transform.position;
			Vector3 targetPos2;
			targetPos2 = defpos2;
			targetPos2.y = -340.55f;
			gameOverPanel.transform.position = targetPos2;
			
			before_pos3 = gameStartPanel.transform.position;
			Vector3 targetPos3;
			targetPos3 = defpos3;
			targetPos3.y = -340.55f;
			gameStartPanel.transform.position = targetPos3;

			gameBossEnegy.transform.position = defpos4;

			GG.gameLevel = 93;

			// BGM変更
			BGMStop ();
			BGM [GG.nowBGMNo].audio.Stop ();

			switch (GG.gbGameLevel) {
			case 0:
				GG.nowBGMNo = 2;
				break;

			case 1:
				GG.nowBGMNo = 4;
				break;
			}

			// A clip is played only when ConfigObj.bgm_mute is exactly 1, but SetBGM is still sent
			// with the chosen source and bgm_flag is set either way.
			if (ConfigObj.bgm_mute == 1) {
				BGM [GG.nowBGMNo].audio.Play ();
			}
			gameObject.SendMessage ("SetBGM", BGM [GG.nowBGMNo].audio, SendMessageOptions.DontRequireReceiver);
			ConfigObj.bgm_flag = true;

			break;


		case 95:
			// Enters play (state 1): shows the game panel, parks the start, Ready and order
			// panels, shows Go, sends OnGameStart to the TimeKeeper-tagged object and its
			// children, and stamps the three start times from Timekeeper.elapsed; with no tagged
			// object only the broadcast is skipped.
			GG.gameLevel = 1;

			gamePanel.transform.position = defpos1;

			Vector3 targetPos3_s;
			targetPos3_s = defpos3;
			targetPos3_s.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_s;

			Vector3 targetPos7;
			targetPos7 = defpos7;
			targetPos7.y = -340.55f;
			gameReady.transform.position = targetPos7;

			Vector3 targetPos8;
			targetPos8 = defpos8;
			targetPos8.y = -340.55f;
			gameStartOrder.transform.position = targetPos8;

			goFlag = true;
			goCount = 0;
			gameGo.transform.position = defpos9;
				
			GameObject gameTimeKeeper1 = GameObject.FindWithTag ("TimeKeeper");
			
			if (gameTimeKeeper1) {
				gameTimeKeeper1.BroadcastMessage ("OnGameStart");
			}

			GG.gbStartTime = Timekeeper.elapsed;
			GG.enemyLevelUpTime = Timekeeper.elapsed;
			GG.gbGameLevelTimeStart = Timekeeper.elapsed;

			break;

		case 97:
			// Same as 95 without the Go banner.
			GG.gameLevel = 1;

			gamePanel.transform.position = defpos1;

			Vector3 targetPos3_s1;
			targetPos3_s1 = defpos3;
			targetPos3_s1.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_s1;

			Vector3 targetPos7_s1;
			targetPos7_s1 = defpos7;
			targetPos7_s1.y = -340.55f;
			gameReady.transform.position = targetPos7_s1;

			Vector3 targetPos8_s1;
			targetPos8_s1 = defpos8;
			targetPos8_s1.y = -340.55f;
			gameStartOrder.transform.position = targetPos8_s1;

			GameObject gameTimeKeeper2 = GameObject.FindWithTag ("TimeKeeper");
			
			if (gameTimeKeeper2) {
				gameTimeKeeper2.BroadcastMessage ("OnGameStart");
			}

			GG.gbStartTime = Timekeeper.elapsed;
			GG.enemyLevelUpTime = Timekeeper.elapsed;
			GG.gbGameLevelTimeStart = Timekeeper.elapsed;

			break;
			
		case 99:
			// Hides the four main panels, saving positions, moves to 100 and stops the current
			// music.
			before_pos1 = gamePanel.transform.position;
			Vector3 targetPos1_p1;
			targetPos1_p1 = defpos1;
			targetPos1_p1.y = -340.55f;
			gamePanel.transform.position = targetPos1_p1;
			
			before_pos2 = gameOverPanel.transform.position;
			Vector3 targetPos2_p1;
			targetPos2_p1 = defpos2;
			targetPos2_p1.y = -340.55f;
			gameOverPanel.transform.position = targetPos2_p1;

			before_pos3 = gameStartPanel.transform.position;
			Vector3 targetPos3_p1;
			targetPos3_p1 = defpos3;
			targetPos3_p1.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_p1;

			before_pos4 = gameBossEnegy.transform.position;
			Vector3 targetPos4_p1;
			targetPos4_p1 = defpos4;
			targetPos4_p1.y = -340.55f;
			gameBossEnegy.transform.position = targetPos4_p1;


			GG.gameLevel = 100;

			BGM [GG.nowBGMNo].audio.Stop ();
		
			break;
			
		case 990:
			// Same hiding as 99, but moves to 1000 and leaves the music playing.
			before_pos1 = gamePanel.transform.position;
			Vector3 targetPos1_p2;
			targetPos1_p2 = defpos1;
			targetPos1_p2.y = -340.55f;
			gamePanel.transform.position = targetPos1_p2;

			before_pos2 = gameOverPanel.transform.position;
			Vector3 targetPos2_p2;
			targetPos2_p2 = defpos2;
			targetPos2_p2.y = -340.55f;
			gameOverPanel.transform.position = targetPos2_p2;
			
			before_pos3 = gameStartPanel.transform.position;
			Vector3 targetPos3_p2;
			targetPos3_p2 = defpos3;
			targetPos3_p2.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_p2;

			before_pos4 = gameBossEnegy.transform.position;
			Vector3 targetPos4_p2;
			targetPos4_p2 = defpos4;
			targetPos4_p2.y = -340.55f;
			gameBossEnegy.transform.position = targetPos4_p2;
			
			GG.gameLevel = 1000;
			
			break;

		// ゲームクリア
		case 104:

			int gsum = 0;
			bool ranflag = false;
			int shiftedScore = 0;
			string shiftedYear = string.Empty;
			string shiftedMonth = string.Empty;
			string shiftedDay = string.Empty;

			// Final score: game score plus 100 per GG.lazerKaisu, 1000 times the energy value,
			// minus 100 per barrierKaisu; for example 500 + 2×100 + 0.5×1000 − 1×100 = 1100.
			gsum = GG.gbscore;
			gsum += GG.lazerKaisu * 100;
			gsum += (int)(GG.enegyValue * 1000);
			gsum -= GG.barrierKaisu * 100;

			// The first stored slot whose score is strictly lower takes gsum and today's date;
			// from then on each later slot takes the carried entry and hands its own down, so the
			// fifth entry falls off. With 1200, 1000, 800, 0, 0 and gsum 1100 the result is 1200,
			// 1100, 1000, 800, 0; an equal score stays above the new one.
			for (int n=0; n < 5; n++) {
				int rn = PlayerPrefs.GetInt ("ranking" + (n + 1), 0);

				if (ranflag) {
					// 新しいスコアがランクインしていたら、それ以下のデータを１つ下にずらしていく
					int nextScore = rn;
					string nextYear = PlayerPrefs.GetString ("ranking Data h" + (n + 1));
					string nextMonth = PlayerPrefs.GetString ("ranking Data m" + (n + 1));
					string nextDay = PlayerPrefs.GetString ("ranking Data d" + (n + 1));
					
					PlayerPrefs.SetInt ("ranking" + (n + 1), shiftedScore);
					PlayerPrefs.SetString ("ranking Data h" + (n + 1), shiftedYear);
					PlayerPrefs.SetString ("ranking Data m" + (n + 1), shiftedMonth);
					PlayerPrefs.SetString ("ranking Data d" + (n + 1), shiftedDay);

					shiftedScore = nextScore;
					shiftedYear = nextYear;
					shiftedMonth = nextMonth;
					shiftedDay = nextDay;
				} else if (rn < gsum) {
					// trueならずらす
					shiftedScore = rn;
					shiftedYear = PlayerPrefs.GetString ("ranking Data h" + (n + 1));
					shiftedMonth = PlayerPrefs.GetString ("ranking Data m" + (n + 1));
					shiftedDay = PlayerPrefs.GetString ("ranking Data d" + (n + 1));
					
					PlayerPrefs.SetInt ("ranking" + (n + 1), gsum);
					PlayerPrefs.SetString ("ranking Data h" + (n + 1), System.DateTime.Now.ToString ("yyyy"));
					PlayerPrefs.SetString ("ranking Data m" + (n + 1), System.DateTime.Now.ToString ("MM"));
					PlayerPrefs.SetString ("ranking Data d" + (n + 1), System.DateTime.Now.ToString ("dd"));
					
					// Marks only the slot where the new score landed.
					PlayerPrefs.SetInt ("rankingNew" + (n + 1), 1);
					ranflag = true;
				}		
			}
			
			// Compares against the in-memory GG.gbmaxscore and writes only the preference.
			if (GG.gbmaxscore < gsum) {
				PlayerPrefs.SetInt ("gbmaxscore", gsum);
			}

			// ランキングに載ったかのチェック

			int nowGameRank = PlayerPrefs.GetInt ("gameRank", 0);
			GG.getFigureFlag = false;

			// Letter grade from gsum: 1300 and up S, 1150 A, 900 B, 700 C, else D, so the 1100
			// example gets B. gameRank only rises, and getFigureFlag is set only when this clear
			// raises it; GararySystem unlocks slots up to that number.
			if (gsum >= 1300) {
				rankLabel.spriteName = "S";
				if (nowGameRank < 5) {
					GG.getFigureFlag = true;	
					PlayerPrefs.SetInt ("gameRank", 5);
				}
			} else if (gsum >= 1150) {
				rankLabel.spriteName = "A";
				if (nowGameRank < 4) {
					GG.getFigureFlag = true;
					PlayerPrefs.SetInt ("gameRank", 4);
				}
			} else if (gsum >= 900) {
				rankLabel.spriteName = "B";
				if (nowGameRank < 3) {
					GG.getFigureFlag = true;
					PlayerPrefs.SetInt ("gameRank", 3);
				}
			} else if (gsum >= 700) {
				rankLabel.spriteName = "C";
				if (nowGameRank < 2) {
					GG.getFigureFlag = true;
					PlayerPrefs.SetInt ("gameRank", 2);
				}
			} else {
				rankLabel.spriteName = "D";
				if (nowGameRank < 1) {
					GG.getFigureFlag = true;
					PlayerPrefs.SetInt ("gameRank", 1);
				}
			}

			gameClearPanel.transform.position = defpos5;

			// メニューの位置を上に持ち上げて、表示されないような位置に表示する
			menuGroup.transform.localPosition = new Vector3(menuGroup.transform.localPosition.x, 1000, menuGroup.transform.localPosition.z);

			Time.timeScale = 1;

			// State 105 then keeps the clear panel shown at normal speed every frame.
			GG.gameLevel = 105;

			// BGM変更
			BGMStop ();
			// Clear music is index 3, with the same mute check and SetBGM message as state 91.
			GG.nowBGMNo = 3;
			
			if (ConfigObj.bgm_mute == 1) {
				BGM [GG.nowBGMNo].audio.Play ();
			}

			gameObject.SendMessage ("SetBGM", BGM [GG.nowBGMNo].audio, SendMessageOptions.DontRequireReceiver);
			ConfigObj.bgm_flag = true;

			break;


		// ゲームクリア画面
		case 105:

			gameClearPanel.transform.position = defpos5;
			Time.timeScale = 1;
		
			break;

		case 10:
			// Together with the pauseFlag block above, this keeps the whole HUD hidden for as long
			// as this state lasts.
			if (!pauseFlag) {
				pauseFlag = true;
				allGuiOff ();			
			}
			break;

		case 2:
			// Game-over state set by GameEnd2; it keeps normal speed, and the restart and end
			// timers do not count while in it.
			Time.timeScale = 1;
			break;

		case 1:

			// During play the energy slider and the laser count label, for example x3, are
			// refreshed every frame.
			mainEnegy.sliderValue = GG.enegyValue;
			beamKaisu.text = "x" + GG.lazerKaisu;

			break;

		case 300:
			// Stage change: hides five panels with saved positions, shows Ready and the start
			// order, waits over two seconds in 301, then 302 restores the saved panels, parks
			// Ready and resumes play.
			before_pos1 = gamePanel.transform.position;
			Vector3 targetPos1_p3;
			targetPos1_p3 = defpos1;
			targetPos1_p3.y = -340.55f;
			gamePanel.transform.position = targetPos1_p3;
			
			before_pos2 = gameOverPanel.transform.position;
			Vector3 targetPos2_p3;
			targetPos2_p3 = defpos2;
			targetPos2_p3.y = -340.55f;
			gameOverPanel.transform.position = targetPos2_p3;
			
			before_pos3 = gameStartPanel.transform.position;
			Vector3 targetPos3_p3;
			targetPos3_p3 = defpos3;
			targetPos3_p3.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_p3;
			
			before_pos4 = gameBossEnegy.transform.position;
			Vector3 targetPos4_p3;
			targetPos4_p3 = defpos4;
			targetPos4_p3.y = -340.55f;
			gameBossEnegy.transform.position = targetPos4_p3;

			before_pos5 = gameClearPanel.transform.position;
			Vector3 targetPos5_p3;
			targetPos5_p3 = defpos5;
			targetPos5_p3.y = -340.55f;
			gameClearPanel.transform.position = targetPos5_p3;

			gameReady.transform.position = defpos7;
			gameStartOrder.transform.position = defpos8;

			Time.timeScale = 1;

			GG.gameLevel = 301;
			nextStageTimeCount = 0;
			break;

		case 301:
			nextStageTimeCount += Time.deltaTime;
			if (nextStageTimeCount > 2) {
				nextStageTimeCount = 0;
				GG.gameLevel = 302;
			}
			break;

		case 302:

			gamePanel.transform.position = before_pos1;
			gameOverPanel.transform.position = before_pos2;
			gameStartPanel.transform.position = before_pos3;
			gameBossEnegy.transform.position = before_pos4;
			gameClearPanel.transform.position = before_pos5;

			Vector3 targetPos7_p1;
			targetPos7_p1 = defpos7;
			targetPos7_p1.y = -340.55f;
			gameReady.transform.position = targetPos7_p1;

			GG.gameLevel = 1;

			// The level-up timer is restarted from Time.time here, not from Timekeeper.elapsed as
			// in the start states.
			GG.enemyLevelUpTime = Time.time;

			break;

		// 再開画面メッセージ
		case 500:
			
			// Resume sequence: 500 shows Ready at normal speed, 501 waits 1.5 seconds and sets
			// GG.reStartFlag, and 502 returns to the state ReStartGame2 saved.
			Time.timeScale = 1;

			GG.gameLevel = 501;
			
			gameReady.transform.position = defpos7;


			break;

		case 501:
			reStartCount += Time.deltaTime;
			if (reStartCount >= 1.5) {
				GG.gameLevel = 502;
				reStartCount = 0;
				GG.reStartFlag = true;
			}
			break;

		// 再開
		case 502:
			
			// Restores the saved panels except Ready, Go and Time Up, so Ready stays shown until
			// something parks it, such as GameReadyOut.
			GG.gameLevel = reStartBeforeGameLevel;

			// 位置を元に戻す
			gamePanel.transform.position = before_pos1;
			gameOverPanel.transform.position = before_pos2;
			gameStartPanel.transform.position = before_pos3;
			gameBossEnegy.transform.position = before_pos4;
			gameClearPanel.transform.position = before_pos5;
			gameStartOrder.transform.position = before_pos8;

			break;

		case 600:

			// Time up: parks the game panel without saving its position, shows the Time Up banner
			// and settles in 601, which like 602 and 603 does nothing here.
			Vector3 targetPos1_p1_s;
			targetPos1_p1_s = defpos1;
			targetPos1_p1_s.y = -340.55f;
			gamePanel.transform.position = targetPos1_p1_s;

			gameTimeUp.transform.position = defpos10;
			GG.gameLevel = 601;
			break;

		case 601:
			break;

		case 602:
			break;

		case 603:
			break;

		case 1002:
			// Same as 95 but without the TimeKeeper broadcast.
			GG.gameLevel = 1;

			gamePanel.transform.position = defpos1;

			Vector3 targetPos3_p2_s;
			targetPos3_p2_s = defpos3;
			targetPos3_p2_s.y = -340.55f;
			gameStartPanel.transform.position = targetPos3_p2_s;

			Vector3 targetPos7_p2_s;
			targetPos7_p2_s = defpos7;
			targetPos7_p2_s.y = -340.55f;
			gameReady.transform.position = targetPos7_p2_s;

			Vector3 targetPos8_p2_s;
			targetPos8_p2_s = defpos8;
			targetPos8_p2_s.y = -340.55f;
			gameStartOrder.transform.position = targetPos8_p2_s;

			goFlag = true;
			goCount = 0;
			gameGo.transform.position = defpos9;

			GG.gbStartTime = Timekeeper.elapsed;
			GG.enemyLevelUpTime = Timekeeper.elapsed;
			GG.gbGameLevelTimeStart = Timekeeper.elapsed;

			break;

		
		}
	}

	/// <summary>
	/// Parks the start panel, shows the start order and switches from the current clip to index 1.
	/// </summary>
	void GameStart ()
	{
		// bgm再生
	
		Vector3 targetPos3_p4_s;
		targetPos3_p4_s = defpos3;
		targetPos3_p4_s.y = -340.55f;
		gameStartPanel.transform.position = targetPos3_p4_s;

		gameStartOrder.transform.position = defpos8;

		BGM [GG.nowBGMNo].audio.Stop ();
		GG.nowBGMNo = 1;
		
		if (ConfigObj.bgm_mute == 1) {
			BGM [GG.nowBGMNo].audio.Play ();
		}
		gameObject.SendMessage ("SetBGM", BGM [GG.nowBGMNo].audio, SendMessageOptions.DontRequireReceiver);
		ConfigObj.bgm_flag = true;
	}

	/// <summary>
	/// Arms the restart delay and hides the HUD, saving its layout; the wait itself runs in
	/// ReStartGame2.
	/// </summary>
	void ReStartGame ()
	{
		gameReStartFlag = true;
		gameReStartCount = 0;
		
		allGuiOff ();		

	}

	/// <summary>
	/// Counts scaled time unless already in game-over state 2; past 1.5 seconds it remembers the
	/// current state and jumps to 500. If state 2 is entered first, the flag stays set but the
	/// timer is frozen.
	/// </summary>
	void ReStartGame2 ()
	{
		if (GG.gameLevel != 2) {
			gameReStartCount += Time.deltaTime;
			
			if (gameReStartCount > 1.5f) {
				gameReStartCount = 0;
				gameReStartFlag = false;
			
				reStartBeforeGameLevel = GG.gameLevel;
				GG.gameLevel = 500;

				Time.timeScale = 1;

			}

		}
	}

	/// <summary>
	/// Hides the HUD and stops the music at once; GameEnd2 shows the game-over panel 1.5 seconds
	/// later.
	/// </summary>
	void GameEnd ()
	{
		gameEndFlag = true;
		gameEndCount = 0;
		
		allGuiOff ();

		BGM [GG.nowBGMNo].audio.Stop ();


	}

	/// <summary>
	/// When the delay ends it sets state 2, shows only the game-over panel, parks the game panel,
	/// stops the music again and clears bgm_flag.
	/// </summary>
	void GameEnd2 ()
	{
		if (GG.gameLevel != 2) {
			gameEndCount += Time.deltaTime;
			if (gameEndCount > 1.5f) {
				gameEndCount = 0;
				gameEndFlag = false;
				GG.gameLevel = 2;
				gameOverPanel.transform.position = defpos2;
				Vector3 targetPos1;
				targetPos1 = defpos1;
				targetPos1.y = -340.55f;
				gamePanel.transform.position = targetPos1;
				Time.timeScale = 1;
				
				BGM [GG.nowBGMNo].audio.Stop ();
				ConfigObj.bgm_flag = false;
			}
		}
	}

	/// <summary>
	/// GameInit and GameClear both stop music, set normal speed and reload the "GameMode" scene.
	/// </summary>
	void GameInit ()
	{
		BGM [GG.nowBGMNo].audio.Stop ();
		ConfigObj.bgm_flag = false;
		Time.timeScale = 1;
		
		Application.LoadLevel ("GameMode");
	}

	void GameClear ()
	{
		BGM [GG.nowBGMNo].audio.Stop ();
		ConfigObj.bgm_flag = false;
		Time.timeScale = 1;
		
		Application.LoadLevel ("GameMode");
	}

	/// <summary>
	/// Parks the Ready banner; states 300, 500 and 900 are the ones here that show it.
	/// </summary>
	void GameReadyOut ()
	{
		Vector3 targetPos;
		targetPos = defpos7;
		targetPos.y = -340.55f;

		gameReady.transform.position = targetPos;
	}

	/// <summary>
	/// Moves from whatever clip is playing to index 1, with the same mute check and SetBGM message.
	/// </summary>
	void BossRunAway ()
	{
		BGMStop ();
		
		BGM [GG.nowBGMNo].audio.Stop ();
		GG.nowBGMNo = 1;
		
		if (ConfigObj.bgm_mute == 1) {
			BGM [GG.nowBGMNo].audio.Play ();
		}
		gameObject.SendMessage ("SetBGM", BGM [GG.nowBGMNo].audio, SendMessageOptions.DontRequireReceiver);
		ConfigObj.bgm_flag = true;
	}

	void BGMStop ()
	{
		BGM [GG.nowBGMNo].audio.Stop ();
	}

	/// <summary>
	/// Saves and then parks all nine panels; a second call without a restore in between would save
	/// the parked positions, which is why the pause block restores before state 10 hides again.
	/// </summary>
	void allGuiOff ()
	{
		before_pos1 = gamePanel.transform.position;
		Vector3 targetPos1;
		targetPos1 = defpos1;
		targetPos1.y = -340.55f;
		gamePanel.transform.position = targetPos1;

		before_pos2 = gameOverPanel.transform.position;
		Vector3 targetPos2;
		targetPos2 = defpos2;
		targetPos2.y = -340.55f;
		gameOverPanel.transform.position = targetPos2;

		before_pos3 = gameStartPanel.transform.position;
		Vector3 targetPos3;
		targetPos3 = defpos3;
		targetPos3.y = -340.55f;
		gameStartPanel.transform.position = targetPos3;

		before_pos4 = gameBossEnegy.transform.position;
		Vector3 targetPos4;
		targetPos4 = defpos4;
		targetPos4.y = -340.55f;
		gameBossEnegy.transform.position = targetPos4;

		before_pos5 = gameClearPanel.transform.position;
		Vector3 targetPos5;
		targetPos5 = defpos5;
		targetPos5.y = -340.55f;
		gameClearPanel.transform.position = targetPos5;

		before_pos7 = gameReady.transform.position;
		Vector3 targetPos7;
		targetPos7 = defpos7;
		targetPos7.y = -340.55f;
		gameReady.transform.position = targetPos7;

		before_pos8 = gameStartOrder.transform.position;
		Vector3 targetPos8;
		targetPos8 = defpos8;
		targetPos8.y = -340.55f;
		gameStartOrder.transform.position = targetPos8;

		before_pos9 = gameGo.transform.position;
		Vector3 targetPos9;
		targetPos9 = defpos9;
		targetPos9.y = -340.55f;
		gameGo.transform.position = targetPos9;

		before_pos10 = gameTimeUp.transform.position;
		Vector3 targetPos10;
		targetPos10 = defpos10;
		targetPos10.y = -340.55f;
		gameTimeUp.transform.position = targetPos10;
	}

}
