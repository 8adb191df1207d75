using UnityEngine;

/// <summary>
/// The game's global state, shared by the shooter's scripts: level step, score, energy, boss,
/// weapons and timers. Static, so it holds across scene loads; the shooter scene carries one GG,
/// whose Awake sets the starting values of a run, so each entry begins with the ready sequence.
/// </summary>
public class GG : MonoBehaviour {
	public static int gameLevel;
	public static int before_gameLevel;
	public static int gbGameLevel;
	public static bool ggParticleFlag = true;
	public static int ggGameEasyMode;
	public static int fps;
	public static int nowBGMNo;

	public static int gbscore;
	public static int gbmaxscore;
	public static int gbrank;
	public static bool getFigureFlag;

	public static float enegyValue = 1.0f;
	public static int playerZanki;
	public static bool reStartFlag;
	public static int lazerKaisu;
	public static bool beamFlag;
	public static int barrierKaisu;
	public static bool barrierFlag;
	public static bool barrierUseFlag;

	public static int enemyNo;
	public static bool enemyEndFlag;
	public static bool enemyEndFlag2;
	public static bool enemyLastEndFlag;
	public static bool enemyLevelUpNextFlag;
	public static float enemyLevelUpTime;
	public static int gbGameStepEnemyCount;
	public static int redDangoFlag;
	public static int redDangoCount;

	public static bool bossFlag;
	public static bool bossReturnFlag;
	public static float bossEnegy;
	public static bool bossEnegyStart;
	public static bool smallBossClearFlag;

	// 制限時間(秒)
	public static float gbGameClearTime;
	public static float gbStartTime;
	public static float gbGameTime;
	public static int gbGameTimeInt;
	public static float gbGameLevelTimeStart;
	public static bool gbGameTimeUpFlag;

	void Awake() {
		gameLevel = 900;
		gbGameLevel = 0;
		gbscore = 0;
		gbmaxscore = PlayerPrefs.GetInt("gbmaxscore", 0);
		gbrank = PlayerPrefs.GetInt("gameRank", 0);
		getFigureFlag = false;

		enegyValue = 1.0f;
		playerZanki = 1;
		reStartFlag = false;
		lazerKaisu = 1;
		beamFlag = false;
		barrierKaisu = 0;
		barrierFlag = false;
		barrierUseFlag = false;

		enemyNo = 0;
		enemyEndFlag = false;
		enemyEndFlag2 = false;
		enemyLastEndFlag = false;
		enemyLevelUpNextFlag = false;
		gbGameStepEnemyCount = 0;

		bossFlag = false;
		bossReturnFlag = false;
		bossEnegy = 0;
		bossEnegyStart = false;
		smallBossClearFlag = false;

		gbGameClearTime = 180.0f;
		gbGameTimeUpFlag = false;
	}
}
