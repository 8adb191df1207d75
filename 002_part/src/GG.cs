using UnityEngine;

/// <summary>
/// The game's global state, shared by the shooter's scripts: level step, score, energy, boss,
/// weapons and timers. Static, so it holds across scene loads.
/// </summary>
public class GG {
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
	public static int playerZanki = 1;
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
	public static float gbGameClearTime = 180.0f;
	public static float gbStartTime;
	public static float gbGameTime;
	public static int gbGameTimeInt;
	public static float gbGameLevelTimeStart;
	public static bool gbGameTimeUpFlag;
}
