/*
 * Builds the shooter scene from code. It first makes the sound and music sources and the rings of
 * spawn points. Then come the effect, projectile, dango and boss prefabs, the player's rig, the
 * HUD panels, two cameras and the clock. Last is the Player, whose Character_Script receives most
 * of the objects made before it. The order matters: each setup captures objects that must already
 * exist, and Character_Script looks two sounds up by path under the root "SE". RankingScene builds
 * five score rows, and the helpers here are shared by the scene methods of this partial class.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Player
{
	/// <summary>The shooter ("Game"): the player rig, the dango and their prefabs, the HUD and the clock.</summary>
	public static partial class Scenes
	{
		/// <summary>
		/// Layer that Dango puts each walking dango on. It is public, so code outside this class
		/// can read the same number.
		/// </summary>
		public const int EnemyLayer = 14;
		/// <summary>The shooter's bullet prefab (BulletController), which nothing in the scene fires.</summary>
		public static GameObject Bullet;

		/// <summary>
		/// Makes a child of parent named after the clip and gives it an AudioSource holding
		/// Clip(name, length). With playOnAwake off, no source sounds when the scene loads. Lookups
		/// by path such as "/SE/BeamEnemy_se" depend on the object carrying the clip's name.
		/// </summary>
		static AudioSource Sound(GameObject parent, string name, float length = 1)
		{
			return Add<AudioSource>(Obj(name, parent), a => { a.clip = Clip(name, length); a.playOnAwake = false; });
		}
		/// <summary>
		/// Adds an Animation that does not start by itself and registers each clip under its own
		/// name, so states can be indexed by name. The Animation is returned so the caller can set
		/// wrapMode for all clips at once or for one state.
		/// </summary>
		static Animation Clips(GameObject g, params string[] names)
		{
			Animation a = Add<Animation>(g, x => x.playAutomatically = false);
			foreach (string n in names) a.AddClip(Clip2(n), n);
			return a;
		}
		static AnimationClip Clip2(string name, float length = 1) { return new AnimationClip(name, length); }
		/// <summary>
		/// Creates an object named name under parent at (x, y), adds T with the optional setup, and
		/// returns the component, not the object. Callers that need the object read .gameObject.
		/// </summary>
		static T Ui<T>(GameObject parent, string name, float x, float y, Action<T> setup = null) where T : Component
		{
			return Add<T>(Obj(name, parent, x, y), setup);
		}
		/// <summary>
		/// Tags g and gives it a sphere collider marked as a trigger with the given radius. It
		/// returns g itself, so the call can wrap Obj directly.
		/// </summary>
		static GameObject Trigger(GameObject g, string tag, float radius = 0.5f)
		{
			g.tag = tag;
			Add<SphereCollider>(g, c => { c.isTrigger = true; c.radius = radius; });
			return g;
		}
		// A self-removing effect.
		static GameObject Effect(string name, float seconds)
		{
			// DestroySet_Script removes the object after the given seconds, for example 2 seconds
			// for the blood effect below.
			GameObject g = Obj(name);
			Add<DestroySet_Script>(g, d => d.destroyTime = seconds);
			return g;
		}

		/// <summary>
		/// Sections run in this order because later setups capture earlier objects. For example,
		/// the ragdoll and blood prefabs must exist before the projectiles and dango that take
		/// them.
		/// </summary>
		static void ShooterScene()
		{
			// ---- sounds, music, spawn points ----
			GameObject se = Obj("SE");
			// Fourteen sounds, each a child of SE named after its 0.5 second clip. Two of them are
			// later found by path for Character_Script, so these names and the root's name must
			// stay as written.
			foreach (string n in new[] { "Gun_se", "Beam_se", "Barrier_se", "PlayerDamage1_se", "PlayerDamage2_se", "Enemy_se",
				"RensaBomb_se", "BossStart_se", "BossWalk_se", "BossEnd1_se", "BossEnd2_se", "BeamEnemy_se", "EnemyStart_se", "Pe_se" })
				Sound(se, n, 0.5f);
			GameObject bgmRoot = Obj("BGM");
			GameObject[] bgm = new GameObject[5];
			// Five looping music sources, bgm0 to bgm4, each with a 90 second clip. The array
			// keeps them in that order and goes to GameLevelMain as BGM.
			for (int i = 0; i < bgm.Length; i++) { bgm[i] = Sound(bgmRoot, "bgm" + i, 90).gameObject; bgm[i].audio.loop = true; }
			GameObject spawn = Obj("SpawnPoints");
			// Fourteen points on a circle of radius 60, spaced 10 degrees apart. Point 1 is at -70
			// degrees and point 14 at -70 + 13 * 10 = 60.
			for (int i = 1; i <= 14; i++) SpawnPoint(spawn, i, 60, -70 + (i - 1) * 10);
			// Four points at radius 30 with angle (i - 107) * 15. That puts 106 at -15, 107 at 0
			// and 108 at 15. Point 130 lands at 23 * 15 = 345 degrees, the same direction as 106.
			foreach (int i in new[] { 106, 107, 108, 130 }) SpawnPoint(spawn, i, 30, (i - 107) * 15);
			// Three close points at radius 4: 201 at -20 degrees, 202 at 0 and 203 at 20.
			foreach (int i in new[] { 201, 202, 203 }) SpawnPoint(spawn, i, 4, (i - 202) * 20);
			Obj("Skeletons");

			// ---- effects and prefabs ----
			GameObject blood = Prefab(Effect("blood", 2));
			// The blood prefab goes to each projectile as bloodObj and to each dango as
			// EnemyBlood.
			Add<enemyBlood_Script>(blood);
			GameObject ragdoll = Obj("Ragdoll");
			// The ragdoll carries only the dango_end clip. It is shared by the projectiles, the
			// rocket and each dango.
			Clips(ragdoll, "dango_end");
			Add<Skeleton_Ragdoll_Script>(ragdoll);
			Prefab(ragdoll);
			// Chain area: a trigger of radius 3 tagged rensaArea, given as a prefab to each dango.
			GameObject rensaArea = Trigger(Obj("RensaArea"), "rensaArea", 3);
			Add<rensaAreaMain>(rensaArea);
			Prefab(rensaArea);
			GameObject rensaFlameP = Obj("RensaFlame");
			Add<rensaFlame>(rensaFlameP);
			Prefab(rensaFlameP);
			GameObject blob = Obj("Blob");
			Add<MeshRenderer>(blob);
			Add<BlobSetZero>(blob);
			Prefab(blob);
			// One beamDango prefab serves both dango colours. It holds a model with two clips,
			// emitters for small and big blood, three colour materials, and two coat renderers
			// that are created inside the setup.
			GameObject beamDango = Obj("beamDango");
			GameObject beamDangoModel = Obj("dango", beamDango);
			Clips(beamDangoModel, "kireru2", "kireru3");
			GameObject bloodSmall = Obj("blood", beamDango), bloodBig = Obj("blood_big", beamDango);
			Add<ParticleEmitter>(bloodSmall); Add<ParticleEmitter>(bloodBig);
			Add<beamDango_Script>(beamDango, b =>
			{
				b.dango = beamDangoModel; b.blood = bloodSmall; b.blood_big = bloodBig;
				b.mate_black = Mat("black"); b.mate_red = Mat("red"); b.mate_green = Mat("green");
				b.dango_coa1 = Add<MeshRenderer>(Obj("coa1", beamDango)); b.dango_coa2 = Add<MeshRenderer>(Obj("coa2", beamDango));
			});
			Prefab(beamDango);
			// The two walking dango differ only in name and coat material. Both share every prefab
			// built above.
			GameObject newDango = Dango("dango_black", "black", blob, beamDango, rensaArea, rensaFlameP, ragdoll, blood);
			GameObject greenDango = Dango("dango_green", "green", blob, beamDango, rensaArea, rensaFlameP, ragdoll, blood);

			// Three gun projectiles that differ only in name. Each is a trigger of radius 0.3
			// tagged projectile, with speed 40 and range 80, and takes the ragdoll and blood
			// prefabs.
			GameObject[] guns = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				guns[i] = Trigger(Obj("Projectile" + (i + 1)), "projectile", 0.3f);
				Add<Projectile_Script>(guns[i], p => { p.MoveSpeed = 40; p.ProjectileRange = 80; p.Ragdoll = ragdoll; p.bloodObj = blood; });
				Prefab(guns[i]);
			}
			// Barrier: a trigger of radius 6 tagged barrier. Its rotating mesh child is handed to
			// Projectile_Barrier, and Character_Script takes the whole prefab.
			GameObject barrier = Trigger(Obj("Projectile_Barrier"), "barrier", 6);
			GameObject barrierMesh = Obj("BarrierMesh", barrier);
			Add<MeshRenderer>(barrierMesh);
			Add<BarrierRotate>(barrierMesh);
			Add<RoteBarrier>(Obj("BarrierRing", barrier));
			Add<Projectile_Barrier>(barrier, b => b.barrier = barrierMesh);
			Prefab(barrier);

			// The trail goes to the laser tip's Projectile_Script, and the fire prefab goes to
			// BeamFire_Script on the laser.
			GameObject beamTrail = Prefab(Obj("BeamTrail"));
			GameObject beamFire = Prefab(Obj("beamFire"));
			Add<BeamFireEnd_Script>(beamFire);
			GameObject laser = Obj("beamWeapom");
			Add<BeamFire_Script>(laser, b => b.beamFire = beamFire);
			// The laser's damaging part is its child Lazer, a trigger of radius 2 tagged
			// projectile2. Of its start, main and end clips only lazer_main loops; that is set
			// through the AnimationState taken from the returned Animation.
			GameObject lazer = Trigger(Obj("Lazer", laser), "projectile2", 2);
			Clips(lazer, "lazer_start", "lazer_main", "lazer_end")["lazer_main"].wrapMode = WrapMode.Loop;
			Add<lazerAnim_Script>(lazer);
			// With beamFlag set, speed and range are 0, and BeamTip is the Lazer object itself.
			Add<Projectile_Script>(lazer, p => { p.beamFlag = true; p.MoveSpeed = 0; p.ProjectileRange = 0; p.BeamTrail = beamTrail; p.BeamTip = lazer; });
			// The prefab is the parent beamWeapom, which WeaponBeam on the rifle receives.
			Prefab(laser);

			// Rocket blast area: the chain-area script on a trigger of radius 4 tagged
			// targeterDamage. The rocket's missileHoming_Script receives it as RoketFlame.
			GameObject flame = Trigger(Obj("RoketFlame"), "targeterDamage", 4);
			Add<rensaAreaMain>(flame);
			Prefab(flame);
			// The rocket and the targeter are small triggers of radius 0.3 and 0.5. homing_Script
			// on the Player takes both.
			GameObject rocket = Trigger(Obj("Rocket"), "roket", 0.3f);
			Add<missileHoming_Script>(rocket, m => { m.Ragdoll = ragdoll; m.RoketFlame = flame; });
			Prefab(rocket);
			GameObject targeter = Trigger(Obj("Targeter"), "targeter", 0.5f);
			Add<Target_Script>(targeter);
			Prefab(targeter);
			// The shard has no gravity and is removed after 3 seconds. The boss dango's
			// EnemyController and Character_Script both take its transform.
			GameObject shard = Obj("Shard");
			Add<MeshRenderer>(shard, r => r.sharedMaterial = Mat("shard"));
			Add<Rigidbody>(shard, r => r.useGravity = false);
			Add<DestroySet_Script>(shard, d => d.destroyTime = 3);
			Prefab(shard);

			// ---- the player's rig ----
			GameObject character = Obj("character1");
			// The body path is character1/poze_obj01/A00_null_ue. The rifle (1 up, 0.5 forward),
			// CamPos and eye hang below it.
			GameObject body = Obj("A00_null_ue", Obj("poze_obj01", character));
			GameObject rifle = Obj("rifle", Obj("ASA", body), 0, 1, 0.5f);
			Obj("beam", rifle); Obj("beamtrailpos", rifle);
			Add<WeaponBeam>(rifle, w => w.BeamWeapom = laser);
			Obj("CamPos", body, 0, 3, -4); Obj("eye", body, 0, 1.5f, 0);
			// Two separate movers, each with its own CharacterController. RotateNULL2 carries the
			// muzzle Gun1 and BarrierPoint, and both movers go to Character_Script.
			GameObject rot = Obj("RotateNULL");
			Add<CharacterController>(rot);
			GameObject ship = Obj("RotateNULL2");
			Add<CharacterController>(ship);
			GameObject muzzle = Obj("Gun1", ship, 0, 1, 1.5f);
			GameObject flash = Obj("MuzzleFlash", muzzle);
			Add<MuzzleFlashAnimate>(flash);
			GameObject barrierPoint = Obj("BarrierPoint", ship, 0, 0, 0);
			GameObject bgCam = Obj("BGCamera");
			// The background camera's Eye (1 up) and Pos (2 up, 3 back) are passed on as camEye
			// and camPos.
			Transform eye = Obj("Eye", bgCam, 0, 1, 0).transform, pos = Obj("Pos", bgCam, 0, 2, -3).transform;
			GameObject skirt = Obj("Skirt", character);
			Add<MeshRenderer>(skirt);
			// The skirt starts inactive, and Character_Script holds it as SkirtObj.
			skirt.SetActive(false);
			GameObject damageArea = Obj("DamageArea");
			Material blue = Mat("damage_blue"), red = Mat("damage_red");
			// The damage area starts with the blue material. Both the blue and red materials go to
			// Character_Script.
			Add<MeshRenderer>(damageArea, r => r.sharedMaterial = blue);
			Add<ParticleEmitter>(Obj("SparkleParticlesSecondary", Obj("enegyReSet")));
			// The countdown sits under its own root, iGUI Root, apart from the UI Root (2D) tree.
			Add<iGUI.iGUICountdown>(Obj("barrier Countdown", Obj("iGUI Root")));

			// ---- the HUD and panels ----
			GameObject anchor = Obj("Anchor", Obj("Camera2D", Obj("UI Root (2D)")));
			// Positions are local x, y offsets under Anchor: the weapon icons at y 190, the labels
			// at 140, the time at 120, and the energy bar and effect checkbox at -140.
			GameObject gamePanel = Obj("GamePanel", anchor, 0, 0);
			Ui<UISprite>(gamePanel, "Barrier", 211, 190, s => s.spriteName = "barrier");
			Ui<UISprite>(gamePanel, "Lazer", -211, 190, s => s.spriteName = "lazer");
			// Each label script gets a UILabel added to its own object inside the setup. The score
			// and rank labels also get a prefix text.
			Ui<SetScoreLabel>(gamePanel, "Score", -150, 140, l => { l.def_st = "score"; l.score = Add<UILabel>(l.gameObject); });
			Ui<SetGameLevel>(gamePanel, "Level", -50, 140, l => l.label = Add<UILabel>(l.gameObject));
			Ui<SetPlayerZanki>(gamePanel, "Zanki", 50, 140, l => l.label = Add<UILabel>(l.gameObject));
			Ui<SetRankLabel>(gamePanel, "Rank", 150, 140, l => { l.def_st = "RANK:"; l.rank = Add<UILabel>(l.gameObject); });
			Ui<SetGameTime>(gamePanel, "Time", 0, 120, l => l.gametime = Add<UILabel>(l.gameObject));
			UISlider energy = Ui<UISlider>(gamePanel, "Energy", 0, -140);
			UILabel beamKaisu = Ui<UILabel>(gamePanel, "BeamKaisu", -211, 160);
			UICheckbox kouka = Ui<UICheckbox>(gamePanel, "GamenKouka", 200, -140);
			GameObject startPanel = Obj("GameStartPanel", anchor);
			Ui<UISprite>(startPanel, "Title", 0, 0, s => s.spriteName = "stage");
			GameObject overPanel = Obj("GameOverPanel", anchor);
			Ui<UISprite>(overPanel, "GameOver", 0, 40, s => s.spriteName = "gameover");
			GameObject push = Obj("Push", overPanel, 0, -40);
			Add<UISprite>(push, s => s.spriteName = "push");
			Add<GameOver_Script>(overPanel, g => g.gameOverPush = push);
			GameObject bossPanel = Obj("GameBossEnegy", anchor);
			UISlider bossSlider = Ui<UISlider>(bossPanel, "BossSlider", 0, 150);
			GameObject clearPanel = Obj("GameClearPanel", anchor);
			// Every clear-screen part is created inside the setup as a child of the clear panel
			// and stored as an object. Restart is the only one with no sprite.
			Add<GameClear_Script>(clearPanel, g =>
			{
				g.gameClearRogo = Ui<UISprite>(clearPanel, "ClearLogo", 0, 120, s => s.spriteName = "clear").gameObject;
				g.gameClearRank = Ui<UISprite>(clearPanel, "ClearRank", 100, 0, s => s.spriteName = "rank").gameObject;
				g.gameClearRankNo = Ui<UISprite>(clearPanel, "ClearRankNo", 140, 0, s => s.spriteName = "rankno").gameObject;
				g.gameRestart = Obj("Restart", clearPanel, -100, -120);
				g.gameGoTitle = Ui<UISprite>(clearPanel, "GoTitle", 100, -120, s => s.spriteName = "title").gameObject;
				g.gameClearResults = Obj("Results", clearPanel);
				g.getFigure = Ui<UISprite>(clearPanel, "GetFigure", 370, 0, s => s.spriteName = "figure").gameObject;
			});
			UISlicedSprite rankSprite = Ui<UISlicedSprite>(clearPanel, "RankSprite", 100, 0);
			// Five result labels stacked 30 apart: ClearScore at y 80, then 50, 20 and -10, with
			// ClearTotal at -40. The array keeps that order.
			Add<SetClearScoreLabel>(clearPanel, c => c.score = new[] { "ClearScore", "ClearBarrier", "ClearLaser", "ClearEnergy", "ClearTotal" }
				.Select((n, i) => Ui<UILabel>(clearPanel, n, -100, 80 - i * 30)).ToArray());
			GameObject ready = Ui<UISprite>(anchor, "GameReady", 0, 40, s => s.spriteName = "ready").gameObject;
			GameObject order = Ui<UISprite>(anchor, "GameStartOrder", 0, -40, s => s.spriteName = "start_order").gameObject;
			GameObject go = Ui<UISprite>(anchor, "GameGo", 0, 0, s => s.spriteName = "go").gameObject;
			GameObject timeUp = Ui<UISprite>(anchor, "GameTimeUp", 0, 0, s => s.spriteName = "timeup").gameObject;
			GameObject menu = Obj("MenuGroup", anchor, 0, 200);
			// The 2D camera sits on Camera2D, the anchor's parent, and is orthographic with size
			// 1.
			Camera camera2D = Add<Camera>(anchor.transform.parent.gameObject, c => { c.orthographic = true; c.orthographicSize = 1; });
			GameObject marker = Ui<UISprite>(anchor, "TargetMarker", 0, 0, m => m.spriteName = "marker").gameObject;
			GameObject debugText = Obj("DebugText");
			Add<GUIText>(debugText);
			Add<clearText>(debugText);

			// ---- camera, floor, clock ----
			GameObject cam = Obj("Main Camera", null, 0, 5, -10);
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<SmoothFollow>(cam);
			Add<PerFrameRaycast>(cam);
			// The marker's script gets the 2D camera, the perspective main camera, and the muzzle
			// Gun1 as its target object.
			Add<Targeter_Script>(marker, t => { t.tagetMarker = marker.transform; t.orthographicCamera = camera2D; t.perspectiveCamera = cam.camera; t.targetObject = muzzle.transform; });
			// The stone stands at (8, 0, 60), turned 180 degrees about y so its forward axis
			// points along -z. The maker at the same spot receives it.
			GameObject stone = Obj("Stone", null, 8, 0, 60);
			stone.transform.rotation = Quaternion.Euler(0, 180, 0);
			Add<Stone_Script>(stone);
			Add<StoneMake_Script>(Obj("StoneMaker", null, 8, 0, 60), m => m.StoneObj = stone);
			GameObject floor = Obj("yuka");
			Add<MeshRenderer>(floor, r => r.sharedMaterial = Mat("yuka"));
			Add<yuka_Script>(floor);
			GameObject timeKeeper = Obj("TimeKeeper");
			timeKeeper.tag = "TimeKeeper";
			Add<Timekeeper>(timeKeeper);
			// PauseHandler and PauseScreen both start disabled. The screen is given a 16 by 16
			// black texture and an empty skin.
			Add<PauseHandler>(timeKeeper, p => p.enabled = false);
			Add<PauseScreen>(timeKeeper, p => { p.black = Tex("black", 16, 16); p.skin = new GUISkin(); p.enabled = false; });
			GameObject flag = Obj("StageFlag", timeKeeper);
			// Clips turns automatic play off. The next two lines make flag the default clip and
			// turn automatic play back on, so in this scene only the flag starts on its own.
			Clips(flag, "flag").wrapMode = WrapMode.Loop;
			flag.animation.clip = flag.animation.GetClip("flag");
			flag.animation.playAutomatically = true;
			Add<PauseAnimation>(flag);

			Add<FadeScene>(Obj("FadeScene"), f => f.background = Tex("fade_black", 16, 16));
			// One object carries GG, Config, SystemMain and GameLevelMain. It is passed on as
			// systemObj to Boss_Script and as SystemMain to Character_Script.
			GameObject sys = Obj("SystemMain");
			Add<GG>(sys);
			Add<Config>(sys);
			Add<SystemMain>(sys, m => m.nextSceneString = "GameMode");
			Add<GameLevelMain>(sys, g =>
			{
				// GameLevelMain gets every panel, the four cue sprites, the menu group, both
				// sliders, the rank sprite, the beam counter, the effect checkbox and the music
				// array. bossEnegyBar is the boss slider's own object.
				g.gamePanel = gamePanel; g.gameStartPanel = startPanel; g.gameOverPanel = overPanel; g.gameBossEnegy = bossPanel;
				g.gameClearPanel = clearPanel; g.gameReady = ready; g.gameStartOrder = order; g.gameGo = go; g.gameTimeUp = timeUp;
				g.menuGroup = menu; g.mainEnegy = energy; g.bossEnegy = bossSlider; g.bossEnegyBar = bossSlider.gameObject;
				g.rankLabel = rankSprite; g.beamKaisu = beamKaisu; g.gamenKoukaUI = kouka; g.BGM = bgm;
			});

			// ---- the boss, and the small boss dango that Character_Script.makeBossDango sends out ----
			GameObject dust = Obj("BossDust");
			Add<ParticleEmitter>(dust);
			Prefab(dust);
			GameObject boss = Obj("Boss", null, 0, 0, 150);
			Clips(boss, "boss1", "boss2", "boss3");
			// boss1 and boss2 loop, while boss3 keeps the default wrap mode.
			boss.animation["boss1"].wrapMode = boss.animation["boss2"].wrapMode = WrapMode.Loop;
			MeshRenderer bossBody = Add<MeshRenderer>(Obj("BossBody", boss), r => r.sharedMaterial = Mat("boss"));
			Add<Boss_Script>(boss, b => { b.bossDustStorm = dust; b.bossRender = bossBody; b.systemObj = sys; });
			GameObject explosion = Obj("Explosion");
			Add<MeshRenderer>(explosion);
			// The explosion removes itself after 1 second. The boss dango and the bullet both take
			// its transform.
			Add<DestroySet_Script>(explosion, d => d.destroyTime = 1);
			Prefab(explosion);
			// Boss dango: tagged Enemy, with a non-trigger collider of radius 2 and no gravity. It
			// has smoke, a model with walk and roll clips, and an EnemyController whose coat and
			// three materials are set up in place.
			GameObject bossDango = Obj("bossDango");
			bossDango.tag = "Enemy";
			Add<SphereCollider>(bossDango, c => c.radius = 2);
			Add<Rigidbody>(bossDango, r => r.useGravity = false);
			Add<ParticleEmitter>(Obj("Smoke", bossDango));
			GameObject bossDangoModel = Obj("dango", bossDango);
			Clips(bossDangoModel, "dango_walk", "dango_rota");
			Add<EnemyController>(bossDango, e =>
			{
				e.Explosion = explosion.transform; e.Shard = shard.transform; e.dango = bossDangoModel;
				e.coa = Add<MeshRenderer>(Obj("coa", bossDangoModel), r => r.sharedMaterials = new[] { Mat("boss_dango") });
				e.DefaultTexture = Mat("boss_dango"); e.DamagedTexture = Mat("boss_dango_damaged"); e.DamagedTexture2 = Mat("boss_dango_damaged2");
			});
			Prefab(bossDango);
			GameObject bullet = Obj("Bullet");
			Add<SphereCollider>(bullet);
			Add<Rigidbody>(bullet, r => r.useGravity = false);
			Add<BulletController>(bullet, b => b.Explosion = explosion.transform);
			Prefab(bullet);
			Bullet = bullet;

			GameObject player = Obj("Player");
			player.tag = "Player";
			// The Player body is kinematic with no gravity and has a capsule collider.
			Add<Rigidbody>(player, r => { r.isKinematic = true; r.useGravity = false; });
			Add<CapsuleCollider>(player);
			Add<homing_Script>(player, h => { h.rocketPrefab = rocket; h.targeter = targeter; });
			Add<Character_Script>(player, c =>
			{
				c.Object_gun1 = guns[0]; c.Object_gun2 = guns[1]; c.Object_gun3 = guns[2]; c.Object_Projectile_Barrier = barrier;
				// Both sounds are found by absolute path, so this needs the SE root and its
				// children created at the top of this method.
				c.beamenemy_se = GameObject.Find("/SE/BeamEnemy_se").audio; c.enemyStart_se = GameObject.Find("/SE/EnemyStart_se").audio;
				c.SystemMain = sys; c.SkirtObj = skirt; c.camEye = eye; c.camPos = pos;
				c.Weapon_gun1 = muzzle; c.gunFlash = flash; c.RotateNULL = rot; c.RotateNULL2 = ship; c.BarrierPoint = barrierPoint;
				c.BeamWepon = rifle; c.newDango = newDango; c.greenDango = greenDango;
				// Both entries hold the same boss dango prefab.
				c.bossDango = new[] { bossDango, bossDango };
				c.damageArea_mate_blue = blue; c.damageArea_mate_red = red; c.Shard = shard.transform; c.GameClearPanel = clearPanel;
			});
		}

		// ---- the ranking screen ----
		static void RankingScene()
		{
			Add<FadeScene>(Obj("FadeScene"), f => f.background = Tex("fade_black", 16, 16));
			Add<SystemMain>(Obj("SystemMain"), m => m.nextSceneString = "GameMode");
			GameObject panel = Obj("RankingPanel", Obj("Anchor", Obj("Camera", Obj("UI Root"))));
			// Five rows at y = 150 - i * 50, from Rank1 at 100 down to Rank5 at -100.
			GameObject[] rows = Enumerable.Range(1, 5).Select(i => Obj("Rank" + i, panel, 0, 150 - i * 50)).ToArray();
			Add<ScoreSystem>(panel, r =>
			{
				r.scoreDataMain = rows;
				// Each array is built by walking rows in order, so index k in every array belongs
				// to row Rank(k+1). Each NoData label starts with the text "----".
				r.NoCountMain = rows.Select(g => Ui<UILabel>(g, "NoData", 0, 0, l => l.text = "----").gameObject).ToArray();
				r.scoreLabel = rows.Select(g => Ui<UILabel>(g, "Score", -100, 0)).ToArray();
				r.scoreDataY = rows.Select(g => Ui<UILabel>(g, "Year", 50, 0)).ToArray();
				r.scoreDataM = rows.Select(g => Ui<UILabel>(g, "Month", 100, 0)).ToArray();
				r.scoreDataD = rows.Select(g => Ui<UILabel>(g, "Day", 130, 0)).ToArray();
				r.scoreNew = rows.Select(g => Ui<UISprite>(g, "New", 170, 0, n => n.spriteName = "new")).ToArray();
			});
		}

		/// <summary>
		/// Places point no on a circle around the origin. Rotating (0, 0, radius) by d degrees
		/// about y gives (radius sin d, 0, radius cos d); for example, radius 60 at -70 degrees
		/// gives about (-56.4, 0, 20.5). The point is then turned to face the origin.
		/// </summary>
		static void SpawnPoint(GameObject parent, int no, float radius, float degrees)
		{
			GameObject p = Obj("SpawPoint" + no, parent);
			p.transform.position = Quaternion.Euler(0, degrees, 0) * new Vector3(0, 0, radius);
			p.transform.rotation = Quaternion.LookRotation(-p.transform.position);
		}

		// A walking dango: the unit (Skeleton_Script, on the enemy layer, tagged "skeleton"), its model with
		// the walk, roll and hop clips, and its coat's renderer.
		static GameObject Dango(string name, string colour, GameObject blob, GameObject beamDango, GameObject rensaArea,
			GameObject rensaFlame, GameObject ragdoll, GameObject blood)
		{
			// The unit is a trigger of radius 1 tagged skeleton on EnemyLayer. Its model child
			// carries three looping clips, and dangoWalkSpeed is set to walk.
			GameObject d = Trigger(Obj(name), "skeleton", 1);
			d.layer = EnemyLayer;
			GameObject model = Obj("dango", d);
			Clips(model, "walk", "roll", "hop").wrapMode = WrapMode.Loop;
			Add<dangoWalkSpeed>(model, w => w.animeName = "walk");
			GameObject coa = Obj("coa", model);
			// The colour argument picks the coat's only material. The three plain and three blood
			// materials are handed over as well.
			MeshRenderer coat = Add<MeshRenderer>(coa, r => r.sharedMaterials = new[] { Mat(colour) });
			Add<TouchEnemy_Script>(d);
			Add<Skeleton_Script>(d, s =>
			{
				// newDango is set to the unit itself before the unit is passed to Prefab.
				s.Blob = blob; s.newDango = d; s.beamDango = beamDango; s.RensaArea = rensaArea; s.RensaFlame = rensaFlame;
				s.Ragdoll = ragdoll; s.EnemyBlood = blood; s.dango = model; s.dango_coa = coat; s.coa = coa;
				s.mate_black = Mat("black"); s.mate_red = Mat("red"); s.mate_green = Mat("green");
				s.mate_black_blood = Mat("black_blood"); s.mate_red_blood = Mat("red_blood"); s.mate_green_blood = Mat("green_blood");
				s.animeName = new[] { "walk", "roll", "hop" };
			});
			// Character_Script stores this result as newDango or greenDango.
			return Prefab(d);
		}
	}
}
