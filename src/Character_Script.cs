/*
 * Drives the player ship in a Unity scene. Two on-screen turn buttons or device tilt rotate a
 * target pivot, and a second, visible pivot is eased toward it. The ship fires projectiles at a
 * per-weapon rate and handles the barrier and laser specials. Start looks up sounds, UI and
 * effects by scene path and fills two enemy spawn tables; each frame Update walks the active table
 * and spawns enemies through makeDango once a step's start second and pop interval have passed.
 * Game flow is shared through static fields on GG such as gameLevel, enegyValue and enemyNo, and
 * PlayerDamage drains energy and at zero destroys this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Character_Script : MonoBehaviour{

	public GameObject Object_gun1;//弾のオブジェクト
	/// <summary>
	/// Start assigns the one AudioSource found at /SE/Gun_se to gun1_se, gun2_se and gun3_se, so
	/// all three guns play through the same source.
	/// </summary>
	private AudioSource gun1_se;
	public GameObject Object_gun2;//弾のオブジェクト
	private AudioSource gun2_se;
	public GameObject Object_gun3;//弾のオブジェクト
	private AudioSource gun3_se;
	/// <summary>
	/// BarrierAction instantiates this prefab at BarrierPoint's position and rotation.
	/// </summary>
	public GameObject Object_Projectile_Barrier;//バリヤー用のオブジェクト
	private AudioSource beam_se;
	private AudioSource barrier_se;
	

	/// <summary>
	/// While the laser runs, the turn buttons play this sound once per change of turning direction,
	/// tracked by beamEnemyPlayFlag.
	/// </summary>
	public AudioSource beamenemy_se;
	public AudioSource enemyStart_se;
	
	public GameObject SystemMain;	
	public GameObject SkirtObj;	
	
	/// <summary>
	/// Start overwrites any Inspector value with the emitter found at a fixed scene path; it emits
	/// only while Update refills energy after a restart.
	/// </summary>
	public ParticleEmitter enegyReSet;
	
	public Transform camEye;//背景カメラ視点
	public Transform camPos;//背景カメラ位置
	
	//初期値保存用
	Vector3 default_camEye;	
	Vector3 default_camPos;

	
	//2/26 1280でのバレットの座標。この値と現在の補正アスペクト値から現在の座標を求める
	// バリヤー 211,190
	// ビーム	-211,190
	
	// -- ゲーム画面上のミニマル君に装備している武器のオブジェクト
	public GameObject Weapon_gun1;//銃
	public GameObject Weapon_gun2;//大砲
	public GameObject Weapon_rifle;//ライフル
	public GameObject Weapon_barrier;//バリア
	// -- つけている武器
	// つけている武器のポジションの番号
	private int weaponItemNo;
	
	// -- ジョイステックに似たような入力情報を反映するパッド ---
	// 左右のパッドは移動に使う１つにします。操作は少なくて済むし、ロジカルにあってるようで上下にキャラが歩くのは変だからです。
	
	// -- 移動方向
	// 移動する方向がこの中に入っています。x軸、ｙ軸、ｚ軸でそれぞれ移動する距離を登録する変数を何もない状態(zero)で作成します。		
	
	public float MoveSpeed = 5;
	/// <summary>
	/// Both vectors start at zero; joypad turns them into world space through their pivots and
	/// passes them to CharacterController.Move.
	/// </summary>
	private Vector3 ForwardDirection = Vector3.zero;
	private Vector3 ForwardDirection2 = Vector3.zero;
	
	/// <summary>
	/// charController comes from RotateNULL and charController2 from RotateNULL2, so both pivots
	/// must carry a CharacterController or Start fails on the cast result.
	/// </summary>
	private CharacterController charController;
	private 	CharacterController charController2;
	private float gravity = 9.81f;
	private float RunSpeed = 5;
	
	/// <summary>
	/// Static, so it outlives this component; Start resets it to 0.
	/// </summary>
	[System.NonSerialized]
	public static int score;
	
	public GameObject gunFlash;
	
	//画面の横半分を見るようにﾁｪｯｸ
	private float screenWHarf;

	private Touch touchBefore0 ;
	private Touch touchBefore1 ;
	private float tx;

	/// <summary>
	/// Seconds the muzzle flash has been visible; joypad hides the flash once this passes 0.2.
	/// </summary>
	private float gunFlashCount;
	private float asp;//widthの補正用アスペクト比, width/480
	private float asph;//heightの補正用アスペクト比, height/320

	
	/// <summary>
	/// joypad adds the frame time here each frame, and Action fires only when the count has reached
	/// nextShutCountLimit, then resets it to 0. Example: with weapon 2 the limit is 0.6, so at 60
	/// fps about 36 frames pass between shots.
	/// </summary>
	private float nextShutCount = 0;	//次ショットまでの時間count
	private float nextShutCountLimit = 0.1f;	//次ショットまでの時間
	/// <summary>
	/// Set back to 0 when the Action and BarrierAction coroutines finish.
	/// </summary>
	private int 	CurrentAction = 0;	//実行中アクション

	/// <summary>
	/// Tilt-mode turn step, kept between frames: while tilt is inside the dead zone the previous
	/// value keeps being applied.
	/// </summary>
	private float addmovey;
	private float AnglesY = 40;
	private float AnglesBeforeY;
	
	public GameObject barrier_obj;//ビーム状のバリヤー
	public GameObject beam_obj;//ビーム状のレーザー

	/// <summary>
	/// false selects the turn buttons and true selects tilt steering in joypad; ControlChange flips
	/// it.
	/// </summary>
	private bool controlFlag;
	
	/// <summary>
	/// RotateNULL takes the input rotation directly and is clamped; RotateNULL2 follows it smoothly
	/// in button mode and is the pivot that PlayerDamage hides.
	/// </summary>
	public GameObject RotateNULL;//自機移動先
	public GameObject RotateNULL2;//自機移動先2
	public GameObject BarrierPoint;//生成地点
	
	private float dis = 0.5f;//Untouch時の速度
	private float camdis = 0.5f;//バックグラウンドカメラ用

	[System.NonSerialized]
	public static bool[] startPosFlag = new bool[18];
	
	//ゲーム中で1のときのみショットを打つようにする（ビームモードのとき制限）
	private bool weaponChargeFlag;
	/// <summary>
	/// weaponChargeFlag3 is true while the laser runs: PressLazer sets it and FixedUpdate clears it
	/// once weaponCharge3 falls below 0. It also blocks PressFire and doubles the button turn rate.
	/// </summary>
	private bool weaponChargeFlag2;
	private bool weaponChargeFlag3;
	private float weaponCharge;
	private float weaponCharge3;
	
	public GameObject BeamWepon;	//ビーム元のオブジェクト

	/// <summary>
	/// While true, FixedUpdate holds the barrier button at x 300 and advances barrierEnegy at 0.4
	/// per second, clearing the flag after it passes 0.5, which is about 1.25 seconds.
	/// </summary>
	private bool  enegyUseFlag_barrier;
	private bool  enegyUseFlag_BeamWepon;

	private float barrierEnegy;

	public GameObject newDango;
	public GameObject greenDango;
	public GameObject[] bossDango;

	/// <summary>
	/// Held state of the left and right turn buttons, set by the Weapon_L/R Start and End handlers
	/// and read by joypad.
	/// </summary>
	private bool contL;
	private bool contR;

	/// <summary>
	/// Turn-rate multipliers: 0.5 when released or when both buttons are held, forced to 1 while a
	/// single button is held.
	/// </summary>
	private float contLPower;
	private float contRPower;
	
	/// <summary>
	/// 0 means no direction yet, 2 means the left sound was played last and 1 the right, so holding
	/// the same side again does not replay the sound.
	/// </summary>
	private int beamEnemyPlayFlag;
	
	public AudioSource Sound_damage1;	// 残機有、ノーダメージ
	public AudioSource Sound_damage2;
	
	/// <summary>
	/// Set to 10 and returned by GetHP; PlayerDamage subtracts from GG.enegyValue, not from this
	/// field.
	/// </summary>
	private int HP=10;	// ------自機ＨＰ
	
	public iGUI.iGUICountdown barrierCount;
	
	/// <summary>
	/// Set by PlayerDamage on a non-fatal hit; Update then shakes both cameras until the counter
	/// reaches 0.4 seconds.
	/// </summary>
	private bool playerDamageCamMoveFlag;
	private float playerDamageCamMoveCount;
	
	public Renderer damageArea;
	public Material damageArea_mate_blue;
	public Material damageArea_mate_red;

	public Transform Explosion;
	public Transform Shard;
	
	public GameObject GameClearPanel;
	
	/// <summary>
	/// Awake replaces any Inspector contents with 10 tables of 20 entries each; Start fills table
	/// 0, used in normal time, and table 1, used in boss time.
	/// </summary>
	public EManager[] eManager;
	
	/// <summary>
	/// Returns target minus the remaining gap scaled by exp(coeff * delta). With a negative coeff
	/// the gap shrinks each call: current 0, target 10, coeff -5 and delta 0.1 give 10 - 10 * 0.607
	/// = 3.93.
	/// </summary>
	static float EaseOut (float current, float target, float coeff) {
 		return target - (target - current) * Mathf.Exp (coeff * Timekeeper.delta);
	}
	

	public float maxVelocity=6.0f;
    public float sensibility=15.0f;
    public float inputTrim=0.4f;
    public float xRange=1.5f;
    public float xLimit=1.85f;

	private float normalizedVelocity;
	
	private bool gameStarted;     // Set to true when the "gameStart" message is received.
	
	public void OnGameStart() {
		gameStarted = true;
	}

	/// <summary>
	/// The flame value of the step that last spawned. In the normal table it lets other steps
	/// sharing that flame keep spawning while enemies are still alive; -1 matches no step.
	/// </summary>
	private int nowEnemyFlame=-1;
	
	/// <summary>
	/// Builds every table entry before Start runs, so Start can write fields without null checks;
	/// each table holds at most 20 steps.
	/// </summary>
	public void Awake(){
		
		eManager = new EManager[10];
		for(int i=0;i<eManager.Length;i++){
			eManager[i] = new EManager();
			eManager[i].eM = new EnemyData[20];
			for(int j=0;j<eManager[i].eM.Length;j++){
				eManager[i].eM[j] = new EnemyData();
			}
		}
		nowEnemyFlame=-1;
		beamEnemyPlayFlag=0;
		
	}
	
	
	
	// ---開始時処理---
	// ゲームスタートのときに呼ばれる処理です。	
	public void Start() {
		
		//ゲーム開始時ＨＰ
		HP = 10;	// ------自機ＨＰ
 		score = 0;
		
		// GetComponent is called with a type and cast, so a pivot without a CharacterController
		// leaves the field null and joypad's Move calls fail.
		charController = (CharacterController)RotateNULL.GetComponent( typeof( CharacterController ) );
		charController2 = (CharacterController)RotateNULL2.GetComponent( typeof( CharacterController ) );
		
		GameObject Object_SE	= null;
		AudioSource Audio_SE	= null;

		GameObject Object_damageArea	= null;
		Renderer Renderer_damageArea	= null;

		GameObject Object_barrierCount	= null;
		iGUI.iGUICountdown iGUI_barrierCount= null;
		
		ParticleEmitter Particle_enegyreset = null;
		
		//ガンの音
		Object_SE = GameObject.Find("/SE/Gun_se");
		// GameObject.Find returns null when nothing matches the path, so each of these scene
		// objects must exist or the following GetComponent call throws.
		Audio_SE  = (AudioSource)Object_SE.GetComponent(typeof(AudioSource));
		gun1_se = Audio_SE;
		gun2_se = Audio_SE;
		gun3_se = Audio_SE;

		//レーザーの音
		Object_SE = GameObject.Find("/SE/Beam_se");
		Audio_SE  = (AudioSource)Object_SE.GetComponent(typeof(AudioSource));
		beam_se = Audio_SE;

		//バリヤーの音
		Object_SE = GameObject.Find("/SE/Barrier_se");
		Audio_SE  = (AudioSource)Object_SE.GetComponent(typeof(AudioSource));
		barrier_se = Audio_SE;
		
		// These UI objects replace the Inspector values. Their local x is later moved between a
		// ready slot (211 for the barrier, -211 for the laser) and 300 by FixedUpdate,
		// PressBarrier, PressLazer and Update.
		barrier_obj = GameObject.Find("/UI Root (2D)/Camera2D/Anchor/GamePanel/Barrier");
		beam_obj = GameObject.Find("/UI Root (2D)/Camera2D/Anchor/GamePanel/Lazer");


		//ダメージ時のサウンド
		Object_SE = GameObject.Find("/SE/PlayerDamage1_se");
		Audio_SE  = (AudioSource)Object_SE.GetComponent(typeof(AudioSource));
		Sound_damage1   = Audio_SE;
		
		//残機0で死んだ時のサウンド
		Object_SE = GameObject.Find("/SE/PlayerDamage2_se");
		Audio_SE  = (AudioSource)Object_SE.GetComponent(typeof(AudioSource));
		Sound_damage2   = Audio_SE;

		Object_barrierCount = GameObject.Find("/iGUI Root/barrier Countdown");
		iGUI_barrierCount = (iGUI.iGUICountdown)Object_barrierCount.GetComponent(typeof(iGUI.iGUICountdown));
		barrierCount = iGUI_barrierCount;
		
		// The damage area is optional: it is only assigned when found, and every later use checks
		// it first.
		Object_damageArea = GameObject.Find("/DamageArea");
		
		if(Object_damageArea){
			Renderer_damageArea = (Renderer)Object_damageArea.GetComponent(typeof(Renderer));
			damageArea = Renderer_damageArea;
		}

		// Reuses the damage-area variable for the emitter lookup; unlike the damage area, this
		// object is required, since it is used unchecked just below.
		Object_damageArea = GameObject.Find("/enegyReSet/SparkleParticlesSecondary");
		Particle_enegyreset =  (ParticleEmitter)Object_damageArea.GetComponent(typeof(ParticleEmitter));
		enegyReSet   = Particle_enegyreset;
 
		// -- 射撃時に出るエフェクトを消します
		if ( gunFlash ){
			gunFlash.active = false;
			gunFlashCount = 0;
		}

		// Kept off until Update starts a post-restart refill.
		enegyReSet.emit=false;
		
		// -- 武器１を装備します
		ChangeWeapon(1);

		
		screenWHarf = Screen.width * 0.75f;
		
		gunFlashCount = 0;
		
		// Scale factors from a 480x320 reference layout: a 1280x720 screen gives asp 2.667 and
		// asph 2.25.
		asp = Screen.width/480.0f;
		asph =Screen.height/320.0f;
		
		nextShutCount=0;
		
		// Puts both special buttons in their ready slots at the start of a game.
		Vector3 barrierPos = barrier_obj.transform.localPosition;
		barrierPos.x=211;
		barrier_obj.transform.localPosition = barrierPos;
		Vector3 beamPos = beam_obj.transform.localPosition;
		beamPos.x=-211;
		beam_obj.transform.localPosition = beamPos;
		
		controlFlag=false;

		AnglesBeforeY=AnglesY=40;
		
		// Clears all 18 static flags, since static values survive this object being destroyed and
		// recreated.
		for(int i=0;i<18;i++)
		startPosFlag[i]=false;

		weaponChargeFlag =false;
		weaponChargeFlag2=false;
		weaponChargeFlag3=false;
		enegyUseFlag_BeamWepon =false;
		enegyUseFlag_barrier=false;
		contL=false;
		contR=false;
		contLPower=0;
		contRPower=0;
		
		// The barrier countdown stays disabled until PressBarrier enables it.
		barrierCount.enabled=false;


		default_camEye = camEye.localPosition;	
		default_camPos = camPos.localPosition;
	
		int current=0;
		int no=0;
		
		////////////////////////////////////////////////////////////////////////////
		//		easynormalenemy					//
		////////////////////////////////////////////////////////////////////////////
		
		current=0;
		no=0;
		
		
		// First step of the normal table: once the level clock passes second 0, it spawns 5 type-2
		// enemies, one every 0.2 seconds.
		eManager[current].eM[no].flame = 0;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;

		// A colorNo of 2 makes makeDango instantiate greenDango instead of newDango.
		eManager[current].eM[no].flame = 4;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		
		no++;
		
		eManager[current].eM[no].flame = 8;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 0;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;
		
		eManager[current].eM[no].flame = 8;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 1;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;
		
		// Scale, colour, speed and HP are passed unchanged to makeDango. A colorNo of 0 counts
		// toward GG.enemyNo when spawned.
		eManager[current].eM[no].flame = 12;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].enemyScale=2;
		eManager[current].eM[no].enemyColorNo=0;
		eManager[current].eM[no].enemySpeed=0.3f;
		eManager[current].eM[no].enemyHP=10;
		
		no++;
		
		eManager[current].eM[no].flame = 12;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		
		no++;
		
		eManager[current].eM[no].flame = 14;//フレーム
		eManager[current].eM[no].maxEnemy = 3;//最大エネミー
		eManager[current].eM[no].enemyType = 0;//タイプ	  
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間	
		eManager[current].eM[no].dangoType = 3;//爆発ダンゴ確定
		 

		no++;

		eManager[current].eM[no].flame = 14;//フレーム
		eManager[current].eM[no].maxEnemy = 3;//最大エネミー
		eManager[current].eM[no].enemyType = 1;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].dangoType = 3;//爆発ダンゴ確定
		
		no++;
		
		eManager[current].eM[no].flame = 14;//フレーム
		eManager[current].eM[no].maxEnemy = 3;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].dangoType = 3;//爆発ダンゴ確定
		
		no++;
		
		// A colorNo of 1 is never added to GG.enemyNo in Update, so this enemy does not hold back
		// the next frame group or the level end.
		eManager[current].eM[no].flame = 16;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ		
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		eManager[current].eM[no].enemyScale = 2;
		eManager[current].eM[no].enemyColorNo=1;
		eManager[current].eM[no].enemySpeed=0.2f;
		eManager[current].eM[no].enemyHP=15;
		 
		no++;
		
		eManager[current].eM[no].flame = 16;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 5;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].enemyScale = 2;
		eManager[current].eM[no].enemyColorNo=0;
		
		eManager[current].eM[no].enemySpeed=0.3f;
		eManager[current].eM[no].enemyHP=10;
		
		no++;
		
		eManager[current].eM[no].flame = 20;//フレーム
		eManager[current].eM[no].maxEnemy = 10;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間		
		
		eManager[current].eM[no].enemySpeed=0.8f;
		eManager[current].eM[no].voiceFlag=true;
		
		no++;
		
		eManager[current].eM[no].flame = 20;//フレーム
		eManager[current].eM[no].maxEnemy = 10;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		
		no++;

		eManager[current].eM[no].flame = 20;//フレーム
		eManager[current].eM[no].maxEnemy = 10;//最大エネミー
		eManager[current].eM[no].enemyType = 14;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間	
		
		eManager[current].eM[no].enemySpeed=0.8f;
		no++;

		eManager[current].eM[no].flame = 24;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ		
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		eManager[current].eM[no].enemyScale = 2;
		eManager[current].eM[no].enemyColorNo=1;
		eManager[current].eM[no].enemySpeed=0.2f;
		eManager[current].eM[no].enemyHP=12;
		no++;
		
		eManager[current].eM[no].flame = 36;//フレーム
		eManager[current].eM[no].maxEnemy = 15;//最大エネミー
		eManager[current].eM[no].enemyType =13;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].enemySpeed=1.0f;
		eManager[current].eM[no].voiceFlag=true;
		
		no++;
		
		eManager[current].eM[no].flame = 36;//フレーム
		eManager[current].eM[no].maxEnemy = 15;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		eManager[current].eM[no].enemySpeed=1.2f;

		no++;

		eManager[current].eM[no].flame = 36;//フレーム
		eManager[current].eM[no].maxEnemy = 15;//最大エネミー
		eManager[current].eM[no].enemyType = 14;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間	
		
		eManager[current].eM[no].enemySpeed=1;

		
		// no still indexes the last filled entry (17), so maxStep becomes 18, the number of steps
		// in this table.
		eManager[current].maxStep=no+1;
		
		
		
		////////////////////////////////////////////////////////////////////////////
		//		easybosstimeenemy					//
		////////////////////////////////////////////////////////////////////////////
		
		current=1;
		no=0;
		
		
		// Boss-time steps are gated by the enegyMax cap in Update rather than by waiting for the
		// field to clear.
		eManager[current].eM[no].flame = 0;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;

		eManager[current].eM[no].flame = 0;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		
		no++;
		
		eManager[current].eM[no].flame = 0;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 0;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;
		
		eManager[current].eM[no].flame = 0;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 1;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		
		no++;
		
		// Boss-time frames are small, so these steps open only a second or two after the boss
		// clock starts.
		eManager[current].eM[no].flame = 1;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].enemyScale=2;
		eManager[current].eM[no].enemyColorNo=0;
		eManager[current].eM[no].enemySpeed=0.3f;
		eManager[current].eM[no].enemyHP=10;
		
		no++;
		
		eManager[current].eM[no].flame = 1;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		no++;
		
		eManager[current].eM[no].flame = 1;//フレーム
		eManager[current].eM[no].maxEnemy = 1;//最大エネミー
		eManager[current].eM[no].enemyType = 5;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間
		eManager[current].eM[no].enemyScale = 2;
		eManager[current].eM[no].enemyColorNo=0;
		
		eManager[current].eM[no].enemySpeed=0.3f;
		eManager[current].eM[no].enemyHP=10;
		
		no++;
		
		eManager[current].eM[no].flame = 2;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 13;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間		
		
		eManager[current].eM[no].enemySpeed=0.8f;
				
		no++;
		
		eManager[current].eM[no].flame = 2;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 2;//タイプ
		eManager[current].eM[no].popTime = 0.6f;//出現待ち時間
		eManager[current].eM[no].enemyColorNo=2;
		eManager[current].eM[no].dangoType = 1;//エネミーモード
		
		no++;
		
		eManager[current].eM[no].flame = 2;//フレーム
		eManager[current].eM[no].maxEnemy = 5;//最大エネミー
		eManager[current].eM[no].enemyType = 14;//タイプ
		eManager[current].eM[no].popTime = 0.2f;//出現待ち時間		
		
		eManager[current].eM[no].enemySpeed=0.8f;
		no++;

		
		// The boss table is filled the same way, but its last entry is followed by no++, so no is
		// already the number of filled entries. Its frames are 0 to 2, so all steps start within
		// the first few seconds.
		eManager[current].maxStep=no;
		
		
	}
	
	/*-------------
	ショットの発射
	---------------*/
	
	public void  PressFire(){
  		// Update calls this every frame during play, so firing is automatic; the rate limit lives
  		// in Action, and no shot starts while the laser runs.
  		if(GG.gameLevel!=1)return;

		if(weaponChargeFlag3==true)return;
		
		StartCoroutine(Action());
	}
	
	/// <summary>
	/// Same as PressFire without the laser check; the scale argument is not read.
	/// </summary>
	public void  PressFire2(float scale){
  		if(GG.gameLevel!=1)return;
		
		StartCoroutine(Action());
	}
	
	/// <summary>
	/// Besides turning left, while the laser runs this plays beamenemy_se when the last sound was
	/// none (0) or right (1), then records left (2).
	/// </summary>
	public void Weapon_L_Start(){
		contL=true;

		if(weaponChargeFlag3==true){
  			if(beamEnemyPlayFlag==0 || beamEnemyPlayFlag==1){
  				beamEnemyPlayFlag=2;
			beamenemy_se.Play();
			}
  		}

	}
	
	public void Weapon_L_End(){
		contL=false;
	}	
		
	/// <summary>
	/// Mirror of Weapon_L_Start: plays the sound when the last state was none or left, then records
	/// right (1).
	/// </summary>
	public void Weapon_R_Start(){
		contR=true;

		if(weaponChargeFlag3==true){
 			if(beamEnemyPlayFlag==0 || beamEnemyPlayFlag==2){
  				beamEnemyPlayFlag=1;
			beamenemy_se.Play();
 			}
 		}


	}
	
	public void Weapon_R_End(){
		contR=false;

	}

	/// <summary>
	/// Works only during play: it enables the countdown, starts the 1.25-second barrier window
	/// handled in FixedUpdate, counts the use in GG.barrierKaisu and spawns the barrier through
	/// BarrierAction.
	/// </summary>
	public void  PressBarrier(){
  		if(GG.gameLevel!=1)return;

		barrierCount.enabled=true;
		enegyUseFlag_barrier=true;
		barrierEnegy=0;
		
		Vector3 barrierPos = barrier_obj.transform.localPosition;
		barrierPos.x=300;
		barrier_obj.transform.localPosition = barrierPos;
		
		GG.barrierKaisu++;//使った回数を数える
		GG.barrierUseFlag=true;
		StartCoroutine(BarrierAction());
		
	}

	/// <summary>
	/// Ignored while a laser is already running. weaponCharge3 starts at 1.6 and FixedUpdate drains
	/// 0.5 per second, so the laser lasts about 3.2 seconds. GG.lazerKaisu drops by one, the button
	/// moves to x 300 when none remain, and the count is clamped at 0.
	/// </summary>
	public void  PressLazer(){//レーザーを発射	


		if(weaponChargeFlag3==false){
		
			BeamWepon.SendMessage("beamWeapom", string.Empty,SendMessageOptions.DontRequireReceiver);
			
			beam_se.Play();
		
			enegyUseFlag_BeamWepon=true;
			
			GG.beamFlag=true;
			weaponChargeFlag3=true;
			weaponCharge3=1.6f;
			beamEnemyPlayFlag=0;
			
			GG.lazerKaisu--;
			
			
			if(GG.lazerKaisu<1){
				Vector3 beamPos = beam_obj.transform.localPosition;
				beamPos.x=300;
				beam_obj.transform.localPosition = beamPos;
			}
			
			if(GG.lazerKaisu<=0)GG.lazerKaisu=0;
		}

	}

	#region unused Left / Right widgets

	public void  PressLeftOn(){}
	public void  PressLeftOff(){}
	public void  PressRightOn(){}
	public void  PressRightOff(){}

	#endregion

	public void  ControlChange(){
		controlFlag = !controlFlag;
	}
	
	
	/// <summary>
	/// Runs the timers for the barrier window, laser duration and charge; the if/else chain gives
	/// the barrier window priority, so the laser timer does not drain during it.
	/// </summary>
	public void  FixedUpdate () {

	Vector3 barrierPos;

	// While the countdown is enabled its indicator spins; once it is disabled and its value has
	// reached 0, the barrier button returns to slot 211 and the value refills to 10.
	if(barrierCount.enabled)	((iGUI.iGUILoadingIndicator)barrierCount).rotationSpeed=Timekeeper.delta*25.0f;
	else if(!barrierCount.enabled && barrierCount.value<=0){//エネルギーが０ならチャージ固定

		barrierPos = barrier_obj.transform.localPosition;
		barrierPos.x=211;
		barrier_obj.transform.localPosition = barrierPos;
		barrierCount.value=10;
	}
	


	if(enegyUseFlag_barrier==true){

		barrierPos = barrier_obj.transform.localPosition;
		barrierPos.x=300;
		barrier_obj.transform.localPosition = barrierPos;

		barrierEnegy+=Timekeeper.delta*0.4f;
		
		if(barrierEnegy>0.5f){
			barrierEnegy=0;
			enegyUseFlag_barrier=false;
		}
	}else if(weaponChargeFlag3==true){//ビーム

		// This line uses Time.deltaTime, which in FixedUpdate is the fixed step: at 0.02 it drains
		// 0.01 per step, so 1.6 lasts 160 steps.
		weaponCharge3-=Time.deltaTime*0.5f;
		if(weaponCharge3<0){
			weaponCharge3=0;
			weaponChargeFlag3=false;
			// Looks the laser object up by its full hierarchy path each time the laser ends; if
			// the object is missing, lazer is null and the call throws.
			GameObject lazer = GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beamWeapom/Lazer");
 			lazer.SendMessage("SetEndLazer", string.Empty,SendMessageOptions.DontRequireReceiver);
		}
		
	}else if(weaponChargeFlag2==true){

		barrierPos = barrier_obj.transform.localPosition;
		barrierPos.x=300;
		barrier_obj.transform.localPosition = barrierPos;

		weaponCharge3+=Timekeeper.delta;
	}
		
	// Charge climbs 0.6 per second and is capped at 3; once it passes 0.2, weaponChargeFlag2 is
	// set, and the branch above then raises weaponCharge3.
	if(weaponChargeFlag==true){
		
		
 		weaponCharge+=Timekeeper.delta*0.6f;

		if(weaponCharge>0.2f){

			if(weaponChargeFlag2==false){
				GameObject beam = GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beam");
				weaponChargeFlag2=true;
			}
		}


 		if(weaponCharge>3){
 			weaponCharge=3;
 		}
 	}
  }
	
	/// <summary>
	/// Order matters: the energy refill and level resets run first, then joypad, then spawning,
	/// damage shake and automatic fire, which run only when GG.gameLevel is 1.
	/// </summary>
	public void Update(){//メイン処理
		
		int i;

		// Refills energy at 0.3 per second, so 0 to 1 takes about 3.3 seconds, then sends
		// GameReadyOut to SystemMain. On the first frame the emitter switches on, the visible
		// pivot is set back to y 0.
		if(GG.reStartFlag){//ゲーム再開してから〇秒エネルギー回復
			
			if(!enegyReSet.emit){
				enegyReSet.emit=true;
				
				Vector3 pos = RotateNULL2.transform.position;
				pos.y=0;
				RotateNULL2.transform.position = pos;
			}
			
			GG.enegyValue+=Timekeeper.delta*0.3f;
			if(GG.enegyValue>=1.0f){
				GG.enegyValue=1.0f;
				GG.reStartFlag=false;
				enegyReSet.emit=false;
				SystemMain.SendMessage("GameReadyOut", string.Empty,SendMessageOptions.DontRequireReceiver );
			}
		}
		


		// When time is paused or gameLevel is 102, the muzzle flash is hidden.
		if(Time.timeScale == 0 ||  GG.gameLevel == 102){//ポーズ止める
			if(gunFlash.active){
				gunFlash.active = false;
				gunFlashCount = 0;
			}
		}
		
		// At level 93 the facing is reset every frame; levels 100 and 1000 reset it once and move
		// on to 101 and 1001 so the reset does not repeat.
		if(GG.gameLevel == 93){//ゲームレベルはす向げリセット
			RotateNULL.transform.rotation = Quaternion.identity;
			if(gunFlash.active){
 				gunFlash.active = false;
				gunFlashCount = 0;
			}			
		}
		
		if(GG.gameLevel == 100){//ゲームレベルはす向げリセット
			RotateNULL.transform.rotation = Quaternion.identity;
			GG.gameLevel = 101;
		}
		
		if(GG.gameLevel == 1000){//ゲームレベルはす向げリセット
			RotateNULL.transform.rotation = Quaternion.identity;
			GG.gameLevel = 1001;
		}



		
		// joypad runs before the play check because it also advances the shot and flash timers and
		// handles the level-106 touch skip.
		joypad ();
		
		// On leaving play, the countdown state is stored in GG.barrierFlag and the countdown is
		// disabled; the block near the end of Update re-enables it on return.
		if(GG.gameLevel!=1){//ゲーム中でなければ
			
			if(barrierCount.enabled) {
				GG.barrierFlag = barrierCount.enabled;
				barrierCount.enabled=false;
			}
		} else {
			
			// Once the end flag is set and no counted enemies remain, gbGameLevel advances;
			// makeBossDango uses it as an index into bossDango.
			if(GG.enemyEndFlag && GG.enemyNo<=0){//エネミーたおしたらレベルアップ
				GG.enemyEndFlag=false;
				GG.gbGameLevel++;
			}
		
			if(GG.gameLevel==1 && !GG.enemyEndFlag && GG.enegyValue>0){//ゲーム中のコントロール処理
				
				// After the normal table finishes, this waits for the field to clear. It then
				// resets both tables' step flags and spawn timers and restarts the level clock.
				// The first time, it enters boss time with gameLevel 91 and grants one laser,
				// moving the button back to its slot if the count was 0.
				if(GG.enemyLevelUpNextFlag){//イージータイムが経過したら

					if(GG.enemyNo<=0){

						GG.enemyLevelUpNextFlag=false;
						GG.enemyLevelUpTime = Timekeeper.elapsed;	
						
						
						for(i=0;i<eManager[0].maxStep;i++)
						{
							eManager[0].eM[i].enemyFlag=false;
							eManager[0].eM[i].GameLevelTimeStart=0;
						}
						
						for(i=0;i<eManager[1].maxStep;i++)
						{
							eManager[1].eM[i].enemyFlag=false;
							eManager[1].eM[i].GameLevelTimeStart=0;
						}

						
						
						if(!GG.bossFlag){
						
							GG.bossFlag=true;
							GG.gameLevel=91;
							GG.bossReturnFlag=false;
							
							
							if(GG.lazerKaisu==0){
								Vector3 beamPos = beam_obj.transform.localPosition;
								beamPos.x=-211;
								beam_obj.transform.localPosition = beamPos;
							}
							
							GG.lazerKaisu++;

						}
					}
					
				}else{
					

					// Seconds since the level clock started, rounded up: 4.0 gives 4 and 4.01
					// gives 5. Because steps need a value strictly greater than their flame, a
					// flame-4 step opens only after more than 4 seconds.
					GG.gbGameTimeInt = Mathf.CeilToInt(Timekeeper.elapsed - GG.enemyLevelUpTime);//経過時間
					

					int enemyType = default(int);
					float scale = default(float);
					int colorNo = default(int);
					float speed = default(float);
					int hp = default(int);
					int dtype = default(int);
					bool voice = default(bool);



					// Cap on counted enemies in boss time: 10 below 10 fps, 20 below 20 fps,
					// otherwise 20 when the particle flag is on and 40 when it is off.
					int enegyMax=0;
					if(GG.fps<10)enegyMax=10;
					else if(GG.fps<20)enegyMax=20;
					else enegyMax=(GG.ggParticleFlag==true?20:40);
					
					
					if(!GG.bossFlag){
					
						for(i=0;i<eManager[0].maxStep;i++)
						{
							// A step opens when it is not finished and the clock has passed its
							// flame. It then spawns only if the field is empty or it shares the
							// last spawning step's flame, so same-second groups run together and
							// later groups wait.
							if(eManager[0].eM[i].enemyFlag==false && GG.gbGameTimeInt > eManager[0].eM[i].flame){	//イージエネミー
  								if(GG.enemyNo<=0 || nowEnemyFlame==eManager[0].eM[i].flame){

									// GameLevelTimeStart is 0 after a reset, so the first spawn of
									// a step is due as soon as the elapsed clock exceeds popTime;
									// later spawns are popTime apart.
									eManager[0].eM[i].GameLevelTime = Timekeeper.elapsed - eManager[0].eM[i].GameLevelTimeStart;
									
									nowEnemyFlame=eManager[0].eM[i].flame;
									
									if(eManager[0].eM[i].GameLevelTime > eManager[0].eM[i].popTime){


										eManager[0].eM[i].GameLevelTimeStart = Timekeeper.elapsed;
										
 										enemyType = eManager[0].eM[i].enemyType;
										scale = eManager[0].eM[i].enemyScale;
										colorNo = eManager[0].eM[i].enemyColorNo;
										speed = eManager[0].eM[i].enemySpeed;
										hp = eManager[0].eM[i].enemyHP;
										dtype = eManager[0].eM[i].dangoType;
										voice = eManager[0].eM[i].voiceFlag;
								
										if(colorNo!=1)GG.enemyNo++;
																			
										if(eManager[0].eM[i].voiceFlag)enemyStart_se.Play();
										

										makeDango(enemyType,scale,colorNo,speed,hp,dtype,voice);
										
										GG.gbGameStepEnemyCount ++;
										
										eManager[0].eM[i].enemyCount++;
									
									
										// After maxEnemy spawns the step is finished and
										// gbGameStep advances; reaching maxStep completes the
										// table.
										if(eManager[0].eM[i].enemyCount>=eManager[0].eM[i].maxEnemy){
											
											eManager[0].eM[i].enemyCount=0;
											eManager[0].eM[i].enemyFlag=true;
											eManager[0].gbGameStep++;
											
										}
									}
								}
							}
						}
						

					
					
						// Completing the normal table clears the step flags and sets
						// enemyLevelUpNextFlag, which sends the next frames into the
						// boss-transition branch above.
						if(eManager[0].gbGameStep>=eManager[0].maxStep){
							
							eManager[0].gbGameStep=0;
							GG.enemyLevelUpNextFlag = true;
														
							for(i=0;i<eManager[0].maxStep;i++)
							{
								eManager[0].eM[i].enemyFlag=false;
							}
						}
					
					
					//-------------------------------------
					// ボスタイムエネミー
					//-------------------------------------
					
					}else{
						
						for(i=0;i<eManager[1].maxStep;i++)
						{
							// Unlike the normal table, there is no field-empty wait here; spawning
							// pauses only while GG.enemyNo is at the enegyMax cap.
							if(eManager[1].eM[i].enemyFlag==false && GG.gbGameTimeInt > eManager[1].eM[i].flame && GG.enemyNo<enegyMax){	//イージエネミー

								eManager[1].eM[i].GameLevelTime = Timekeeper.elapsed - eManager[1].eM[i].GameLevelTimeStart;
								
								nowEnemyFlame=eManager[1].eM[i].flame;
								
								if(eManager[1].eM[i].GameLevelTime > eManager[1].eM[i].popTime){

									eManager[1].eM[i].GameLevelTimeStart = Timekeeper.elapsed;
									
									enemyType = eManager[1].eM[i].enemyType;
									scale = eManager[1].eM[i].enemyScale;
									colorNo = eManager[1].eM[i].enemyColorNo;
									speed = eManager[1].eM[i].enemySpeed;
									hp = eManager[1].eM[i].enemyHP;
									dtype = eManager[1].eM[i].dangoType;
									voice = eManager[1].eM[i].voiceFlag;
								
									if(colorNo!=1)GG.enemyNo++;

									makeDango(enemyType,scale,colorNo,speed,hp,dtype,voice);
									

									GG.gbGameStepEnemyCount ++;
								
									eManager[1].eM[i].enemyCount++;
								
								
									if(eManager[1].eM[i].enemyCount>=eManager[1].eM[i].maxEnemy){
										
										eManager[1].eM[i].enemyCount=0;
										eManager[1].eM[i].enemyFlag=true;
										eManager[1].gbGameStep++;
										
									}
								}
							}
						}
						

					
					
						// The boss table repeats: the clock restarts and the flags clear, so its
						// steps replay from second 0 for as long as boss time lasts.
						if(eManager[1].gbGameStep>=eManager[1].maxStep){
							
							eManager[1].gbGameStep=0;
							GG.enemyLevelUpTime = Timekeeper.elapsed;
							
							for(i=0;i<eManager[1].maxStep;i++)
							{
								eManager[1].eM[i].enemyFlag=false;
							}
							
						}					
					}
					
				}//ダンゴ出す処理はここまで
				
			}


			// For 0.4 seconds both cameras jump by up to 0.4 on x and y from their saved positions
			// each frame, with camPos z held at 2.5; afterwards they are restored and the damage
			// area turns back to blue.
			if(playerDamageCamMoveFlag){//Ｈｉｔ処理
				playerDamageCamMoveCount+=Timekeeper.delta;


				//back ground COntrol
				Vector3 eyePos = camEye.localPosition;
				eyePos.x = default_camEye.x + UnityEngine.Random.Range(-0.4f,0.4f);//left right
				eyePos.y = default_camEye.y + UnityEngine.Random.Range(-0.4f,0.4f);//
				camEye.localPosition = eyePos;

				Vector3 shakePos = camPos.localPosition;
				shakePos.x = default_camPos.x + UnityEngine.Random.Range(-0.4f,0.4f);//left right
				shakePos.y = default_camPos.y + UnityEngine.Random.Range(-0.4f,0.4f);//

				shakePos.z = 2.5f;
				camPos.localPosition = shakePos;

				if(playerDamageCamMoveCount >= 0.4f){


					playerDamageCamMoveCount=0;
					playerDamageCamMoveFlag=false;
					
					if(damageArea){
						damageArea.material = damageArea_mate_blue;	
					}
					
					camEye.localPosition = default_camEye;	
					camPos.localPosition = default_camPos;
				}
				
				
			}
			


			// Re-enables the countdown that was disabled when play was left.
			if(GG.barrierFlag){
				GG.barrierFlag=false;
				barrierCount.enabled=true;
			}
			
			PressFire();
		}
   
	}
	
	public void joypad () {

		float conms = 130*asp;			//コントローラーを置きたい横位置
		float convs = 200*asph;			//コントローラーを置きたい縦位置
	    float Width = conms;        // X座標で使う定数

		float marginf = 0.09f;//移動時間
		float velocity=0;

		// The shot timer keeps advancing outside play, so the first shot after resuming is not
		// delayed.
		nextShutCount+=Timekeeper.delta;

		if(gunFlash.active){
			gunFlashCount+= Timekeeper.delta;
			if(gunFlashCount > 0.2f){
				gunFlash.active = false;
				gunFlashCount = 0;
			}
		}
				
		// Angles are sampled before input is applied, so the clamps below know which side of the
		// range the pivot came from.
		float Angle=RotateNULL.transform.eulerAngles.y;
		float Angle2=RotateNULL2.transform.eulerAngles.y;//自機目的回転角度
		Vector3 angles;
		
		Touch t = new Touch();		
		Touch t2 = new Touch();		
		
		int touchAll=Input.touchCount;
		
		// At level 106, a touch that has just begun asks GameClearPanel to skip the score display.
		if(GG.gameLevel==106 && touchAll>0){
			t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began){
				if(GameClearPanel) GameClearPanel.SendMessage("SkipSetScore",string.Empty,SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if(GG.gameLevel!=1)return;



		
		if(controlFlag == false){
			
			// A single held button turns 60 degrees per second, or 120 while the laser runs,
			// because the power is forced to 1; holding both buttons sets both powers to 0.5 and
			// applies no rotation.
			if(contL==true){//左頂上クリック
 				if(contR==true)contLPower=contRPower=0.5f;
 				else {
			 	
 					contLPower+=Timekeeper.delta*4;
 					if(contLPower>1)contLPower=1;
			
 					contLPower=1;//ボタン使う時は最大に固定
		 
					angles = RotateNULL.transform.eulerAngles;
		 			if(weaponChargeFlag3==true) angles.y = RotateNULL.transform.eulerAngles.y - (120) * contLPower* Timekeeper.delta;
 					else  angles.y = RotateNULL.transform.eulerAngles.y - (60) * contLPower* Timekeeper.delta;
					RotateNULL.transform.eulerAngles = angles;
		 		}
			}else{
				contLPower=0.5f;
			}
		
		
		if(contR==true){//右押す
		
				if(contL==true)contLPower=contRPower=0.5f;
		
				else{
					contRPower+=Timekeeper.delta*4;
					if(contRPower>1)contRPower=1;
			
					contRPower=1;//ボタン使う時は最大に固定
		 	
					angles = RotateNULL.transform.eulerAngles;
		 			if(weaponChargeFlag3==true) angles.y = RotateNULL.transform.eulerAngles.y + (120) * contRPower* Timekeeper.delta;
 					else  
		 			angles.y = RotateNULL.transform.eulerAngles.y + (60) * contRPower* Timekeeper.delta;
					RotateNULL.transform.eulerAngles = angles;
		 		}
		}else{
			contRPower=0.5f;
		}

			
			// Euler y lies in [0, 360), so the allowed range is 0 to 30 and 330 to 360. A pivot
			// pushed into the gap snaps to 29.9 if its previous angle was at most 45, otherwise to
			// 330.1. Example: previous 29, pushed to 31, snaps to 29.9.
			if ( RotateNULL.transform.eulerAngles.y > 30 && RotateNULL.transform.eulerAngles.y < 330){
				
				angles = RotateNULL.transform.eulerAngles;
				if(Angle <= 45){
					angles.y=29.9f;
				} else {
					angles.y=330.1f;
				}
				RotateNULL.transform.eulerAngles = angles;
				
			}
			
			// velocity is a local reset to 0 on every call, so each frame eases with smoothTime
			// 0.09 from rest; SmoothDampAngle follows the shortest path across the 0/360 wrap.
			float MoveYAngle=Mathf.SmoothDampAngle(RotateNULL2.transform.eulerAngles.y,RotateNULL.transform.eulerAngles.y,ref velocity,marginf);
			
				angles = RotateNULL2.transform.eulerAngles;
				angles.y= MoveYAngle;
				RotateNULL2.transform.eulerAngles = angles;
				
		}else{
				
		
			// Tilt mode: 0.02 is subtracted from acceleration y, and within ±0.1 the previous step
			// is kept. The step is -20 times the tilt, clamped to ±20 and applied at 0.3 degrees
			// per frame, not scaled by time. Example: tilt 0.52 gives tempy 0.5, addmovey -10 and
			// -3 degrees per frame. RotateNULL2 is not eased in this mode.
			float tempy= Input.acceleration.y-0.02f;
			
			if(tempy>0.1f || tempy<-0.1f)
  				addmovey = -tempy  * 20;
			
			if(addmovey>20)addmovey = 20;
			if(addmovey<-20)addmovey = -20;
			
			angles = RotateNULL.transform.eulerAngles;
			angles.y= RotateNULL.transform.eulerAngles.y+addmovey*0.3f;
			RotateNULL.transform.eulerAngles = angles;
			
			// Same clamp as button mode, but at ±70 degrees, snapping to 69.9 or 290.1.
			if ( RotateNULL.transform.eulerAngles.y > 70 && RotateNULL.transform.eulerAngles.y < 290){
				
				angles = RotateNULL.transform.eulerAngles;
				if(Angle <= 70){
					angles.y=69.9f;
				} else {
 					angles.y=290.1f;
				}
				RotateNULL.transform.eulerAngles = angles;
				
			}
		}
		
		ForwardDirection = RotateNULL.transform.TransformDirection( ForwardDirection );
		
		ForwardDirection2 = RotateNULL2.transform.TransformDirection( ForwardDirection2 );
		
		charController.Move ( ForwardDirection );
		charController2.Move ( ForwardDirection2 );
  	}
	
	// ---射撃---
	// 射撃ルーチン
	
	//発射コントロール制御を作る
	public  IEnumerator Action(){
		
		// Rate gate: a shot requested before the interval has elapsed ends the coroutine without
		// firing.
		if(nextShutCount >= nextShutCountLimit)	nextShutCount = 0;
		else yield break; 
		
		CreateProjectile();
		yield return new WaitForSeconds(0.1f);
		
		CurrentAction=0;

	}
	
	// --- 射撃方法
	// 発射だまを作る・・・引数無し
	public void   CreateProjectile(){
		
		// Weapons 1 and 2 fire one projectile each, from Object_gun1 and Object_gun2; weapon 3
		// fires three from Object_gun3. All spawn at Weapon_gun1's transform.
		int currentW = weaponItemNo;//つけている武器が何か調べる
		
		if(currentW == 1){//ガン１

			GameObject projectile = (GameObject)Instantiate(Object_gun1, Weapon_gun1.transform.position, Weapon_gun1.transform.rotation);
			gun1_se.Play();
		}
		
		//-- つけている武器にあわせて発射方法を変える
		if(currentW == 2){//ガン2
			
			GameObject projectile = (GameObject)Instantiate(Object_gun2, Weapon_gun1.transform.position, Weapon_gun1.transform.rotation);
			gun2_se.Play();
		}
		if(currentW == 3){//ガン3
			
			GameObject projectile = (GameObject)Instantiate(Object_gun3, Weapon_gun1.transform.position, Weapon_gun1.transform.rotation);
			// The side shots copy the pivot's rotation and shift the raw quaternion y component by
			// +0.1 and -0.1; these are quaternion units, not degrees.
			Quaternion gun3Angle = RotateNULL.transform.rotation;
			gun3Angle.y=gun3Angle.y+0.1f;
			
			GameObject projectile2 = (GameObject)Instantiate(Object_gun3, Weapon_gun1.transform.position, gun3Angle);
			
			gun3Angle.y=RotateNULL.transform.rotation.y-0.1f;
			
			GameObject projectile3 = (GameObject)Instantiate(Object_gun3, Weapon_gun1.transform.position, gun3Angle);
			 		
			
 			gun3_se.Play();
		}
		
		// The flash is shown whatever the weapon number, even when no branch above matched.
		gunFlash.active = true;
		gunFlashCount = 0;
		
		
	}
	
	public IEnumerator BarrierAction(){
		
		
		GameObject MonProjectile4 = (GameObject)Instantiate(Object_Projectile_Barrier, BarrierPoint.transform.position,  BarrierPoint.transform.rotation);
		barrier_se.Play();

		yield return new WaitForSeconds(0.01f);
		CurrentAction=0;

	}
	
	
	
	// --- 武器を持ち替え
	//持っている武器を外して、新しい武器を持たせる
	public void  ChangeWeapon(int newWeapon){
		
		// 現在装備している武器と違っていれば変える
		if (weaponItemNo != newWeapon)
		{
			MountWeapon(weaponItemNo, false);	// -- つけている武器
			MountWeapon(newWeapon, true);			// -- 新しい武器
			
			// つけている武器の番号を変更
			weaponItemNo = newWeapon;
			nextShutCount = 0;
			
		}
					
	}
	
	/// <summary>
	/// Only mounting (Action true) changes the interval: 0.1 for weapon 1, 0.6 for weapon 2 and 0.3
	/// for weapon 3. Unmounting and weapon 0 change nothing.
	/// </summary>
	public void  MountWeapon(int WeaponNum,bool Action){ 
		
		if ( WeaponNum != 0 )
		{			
				switch( WeaponNum ){
					
				case 1: // --- ガン１
					if ( Action ) {
						nextShutCountLimit = 0.1f;	// -- 連射間隔の変更
					}					
					break;
					
				case 2: // --- ガン２
					if ( Action ) {
						nextShutCountLimit = 0.6f;	// -- 連射間隔の変更
					}					
					break;
					
				case 3: // --- ガン３
					if ( Action ) {
						nextShutCountLimit = 0.3f;	// -- 連射間隔の変更
					}					
					break;	
					
				default: 
				break;
					
				}					
		}
	}
	
	// 衝突処理
	public void OnCollisionEnter(Collision collision){//エネミーに当たったら処理。現在不使用
	
		
	}


	# region Damage
	public int GetHP(){//自機ＨＰ
		return HP;
	}
	
	/// <summary>
	/// Ignored during a refill or when energy is exactly 0. Damage is scaled by frame rate: times
	/// 0.4 below 10 fps and 0.8 below 25 fps. Example: 0.25 damage at 15 fps removes 0.2.
	/// </summary>
	public void PlayerDamage(float damage){//自機ダメージ
		

		if(GG.reStartFlag || GG.enegyValue==0)return;

		
		if(GG.fps<10)GG.enegyValue -= damage * 0.4f;
		else if(GG.fps<25)GG.enegyValue -= damage * 0.8f;
		else GG.enegyValue -= damage;
		
		if(GG.enegyValue <= 0){//０になったらゲーム終了
			GG.playerZanki--;
			GG.playerZanki=0;
		
			if(Sound_damage2) Sound_damage2.Play();
		
			GG.enegyValue = 0;
				
			// Spawns 30 blue shards of random size scattered around the ship, then pushes them
			// with an explosion force of 200 from the ship's position within radius 50.
			for(int i=0;i<30;i++){
 			
 				Transform newShard = (Transform)Instantiate(Shard, transform.position, transform.rotation);
 				newShard.renderer.material.color = Color.blue;
 				newShard.localScale = Vector3.one * UnityEngine.Random.Range(0.3f,0.6f);
 			
 				Vector3 pos = default(Vector3);
 				pos.x = transform.position.x + UnityEngine.Random.Range(-3.0f,3.0f);
 				pos.y = transform.position.y + UnityEngine.Random.Range(0,1.0f);
 				pos.z = transform.position.z + UnityEngine.Random.Range(-1.0f,1.0f);
 			
 				newShard.rigidbody.MovePosition(pos);
 				newShard.rigidbody.AddExplosionForce(200, transform.position, 50); // this force is in Newtons

 			}
   			
 			//自機を判定外に
			// The visible ship is moved to y = -1000 so nothing can hit it any more.
			Vector3 hidePos = RotateNULL2.transform.localPosition;
			hidePos.y = -1000;
			RotateNULL2.transform.localPosition = hidePos;
 			//自機角度戻し
			Quaternion angle = RotateNULL2.transform.localRotation;
			angle.y = 0;
			RotateNULL2.transform.localRotation = angle;
			
			SkirtObj.renderer.active = true;
		
			
			// Unity applies Destroy at the end of the frame, so the SendMessage below still runs
			// on this call.
			Destroy(gameObject);
			
			
			// SystemMain receives GameEnd when no lives remain, otherwise ReStartGame.
			if(GG.playerZanki <=0)	SystemMain.SendMessage("GameEnd", string.Empty,SendMessageOptions.DontRequireReceiver );
			else SystemMain.SendMessage("ReStartGame", string.Empty,SendMessageOptions.DontRequireReceiver );
			
		} else {//０になってなければダメージ演出

			if(Sound_damage1)Sound_damage1.Play();
			
			playerDamageCamMoveCount=0;
			playerDamageCamMoveFlag=true;
			
			if(damageArea) damageArea.material = damageArea_mate_red;
		}
	}
	# endregion

	/// <summary>
	/// Chooses greenDango for colorNo 2 and newDango otherwise, parents it under /Skeletons, and
	/// sends all seven settings to NewDango as strings in a fixed order. The conversions use .NET's
	/// default ToString, so a bool becomes "True" or "False" and a float such as 0.3 becomes "0.3".
	/// </summary>
	public void makeDango(int enemyType,float scale,int colorNo,float speed,int hp,int dtype,bool voice){

		GameObject dangoAct=null;
		
		if(colorNo==2) dangoAct = (GameObject)Instantiate(greenDango, transform.position, transform.rotation);
		else dangoAct = (GameObject)Instantiate(newDango, transform.position, transform.rotation);
		
		dangoAct.name = "dango";
		GameObject ObjSkeletons = GameObject.Find("/Skeletons");
		dangoAct.transform.parent =  ObjSkeletons.transform;	// -- 自分(MinimalEnemyAct.js)をぶら下げる相手を取得
		
		string type = ""+enemyType;
		string scaleStr = ""+scale;
		string colorStr = ""+colorNo;
		string speedStr = ""+speed;
		string hpStr = ""+hp;
		string dtypeStr = ""+dtype;
		string voiceStr = ""+voice;
	
		
		dangoAct.SendMessage("NewDango", new System.String[] {type,scaleStr,colorStr,speedStr,hpStr,dtypeStr,voiceStr} , SendMessageOptions.DontRequireReceiver);	
		
	}
	
	/// <summary>
	/// The prefab is chosen by GG.gbGameLevel, so that value must be a valid index into bossDango;
	/// the pos value is forwarded to CreateBossDango.
	/// </summary>
	public void makeBossDango(int enemyType,float pos){
		

		GameObject dangoAct = (GameObject)Instantiate(bossDango[GG.gbGameLevel], transform.position, transform.rotation);
		dangoAct.name = "bossDango";
		GameObject ObjSkeletons = GameObject.Find("/Skeletons");
		dangoAct.transform.parent =  ObjSkeletons.transform;	// -- 自分(MinimalEnemyAct.js)をぶら下げる相手を取得
		
	
		dangoAct.SendMessage("CreateBossDango", pos , SendMessageOptions.DontRequireReceiver);	

	}

	
	/// <summary>
	/// Item 1 equips weapon 2, item 2 equips weapon 3 and item 3 adds three lasers; each then sets
	/// gameLevel to 302.
	/// </summary>
	public void SelectWeaponItem1(){
		ChangeWeapon(2);
		GG.gameLevel=302;
	}
	public void SelectWeaponItem2(){
		ChangeWeapon(3);
		GG.gameLevel=302;		
	}
	public void SelectWeaponItem3(){
		GG.lazerKaisu+=3;
		GG.gameLevel=302;
	}

}
