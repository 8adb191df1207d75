/*
 * Drives one enemy. It is placed at a set pose, rethinks its aim and strafing every ThinkTime
 * seconds, and pushes and turns its rigidbody each frame. It also reacts to messages for damage, a
 * barrier spin and its spawn x. While the barrier runs, all AI is skipped. Death spawns debris and
 * then either reports to a GameController or sets a shared flag.
 */
using UnityEngine;
using iGUI;

public class EnemyController : MonoBehaviour {
	public float MaxHealth = 100.0f;
	public float MoveSpeed = 80.0f;
	public float RotSpeed = 25.0f;
	public int PercentToStrafe = 75;
	public float ThinkTime = 0.25f;
	public float RateOfFire = 0.25f;
	public float PreferedDistance = 20.0f;
	public Transform Fireball;
	public Transform Explosion;
	public Transform Shard;
	public int Score = 100;
	public Renderer coa;
	public Material DefaultTexture;
	public Material DamagedTexture;
	public Material DamagedTexture2;

	// For AI
	float Health;
	/// <summary>
	/// Player position and velocity as last sampled; between think steps the enemy aims at these
	/// stale values.
	/// </summary>
	Vector3 targetPosRecocnized = Vector3.zero;
	Vector3 targetVelocityRecocnized = Vector3.zero;
	bool wantToStrafe;
	float strafeDir;
	/// <summary>
	/// Strafe direction saved when the player starts facing the enemy; while that lasts, strafeDir
	/// is held at its opposite instead of flipping every frame.
	/// </summary>
	float before_strafeDir;
	bool strafeDirFlag = false;
	float lastDecidedTime;
	float lastFiredTime;

	void Awake() {
		Health = MaxHealth;
		PreferedDistance = 20.0f;
	}

	/// <summary>
	/// Applied in Start, so a CreateBossDango message that arrives before Start moves the spawn
	/// along x.
	/// </summary>
	public Vector3 dpos = new Vector3(0, 0, 100);
	public Quaternion drote = new Quaternion(0, 180, 0, 0);
	void Start() {
		transform.position = dpos;
		transform.rotation = drote;
	}

	float dangoBarrierCount = 0;
	float dangoStartValue;
	bool dangoBarrierFlag = false;
	float dangoBarrierRoteCount = 0;
	public GameObject dango;
	void Update() {
		GameObject player = GameObject.FindWithTag("Player");
		if (!player) { return; }
		if (GG.enegyValue == 0) { return; }
		
		// バリア発動
		if(dangoBarrierFlag == true) {
			dangoBarrierCount -= Time.deltaTime;
			if (dangoBarrierCount < 0) {
				dangoBarrierFlag = false;
				dangoBarrierCount = 0;
				Quaternion localRot = dango.transform.localRotation;
				localRot.x = localRot.y = localRot.z = 0;
				dango.transform.localRotation = localRot; 
				dango.animation["dango_walk"].speed = 2;
				dango.animation.CrossFade("dango_walk");
			}
			if (dangoBarrierCount > 3) {
				transform.position -= transform.forward * dangoStartValue * Time.deltaTime;
			} else {
				dangoBarrierRoteCount -= Time.deltaTime * 4;
				if (dangoBarrierRoteCount < 0) { dangoBarrierRoteCount = 0; }
			}
			dango.transform.RotateAroundLocal(Vector3.up, dangoBarrierRoteCount * Time.deltaTime);
			return;
		}

		// Think step, at most once per ThinkTime of real time: resample the player, then either
		// start strafing (PercentToStrafe percent, random side) or stop strafing (20 percent).
		if (Time.realtimeSinceStartup - lastDecidedTime > ThinkTime) {
			targetPosRecocnized = player.transform.position;
			targetVelocityRecocnized = player.rigidbody.velocity;
			
			if (!wantToStrafe) {
				if (UnityEngine.Random.Range(0,100)<PercentToStrafe) {
					wantToStrafe = true;
					strafeDir = (UnityEngine.Random.Range(0,100)<50)?1.0f:-1.0f;
				}
			} else {
				if (UnityEngine.Random.Range(0,100)<20) {
					wantToStrafe = false;
					strafeDir = 0.0f;
				}
			}
			if (Health<60.0f) {
				PreferedDistance = 60;
			}
			if (Health<30.0f) {
				PreferedDistance = 10;
			}
			lastDecidedTime = Time.realtimeSinceStartup;
		}

		// Raycast 1.35 units down; when airborne, a downward impulse scaled by deltaTime*60 pulls
		// it back to the ground.
		bool isGrounded = Physics.Raycast(rigidbody.position, Vector3.down, 1.35f);
		if (!isGrounded) {
			rigidbody.AddForce(Vector3.down*3.0f*Time.deltaTime*60.0f,ForceMode.Impulse);
		}

		// Lead grows with distance: at 50 units the aim point is the sampled position plus 1.5
		// seconds of the sampled velocity.
		float leadTimePct = Vector3.Magnitude(targetPosRecocnized-transform.position)*0.03f;

		Vector3 predictedPos = targetPosRecocnized + targetVelocityRecocnized * leadTimePct;
		Vector3 targetRelPos = predictedPos - transform.position;
		Vector3 relPos = transform.InverseTransformDirection(targetRelPos);

		float rotDir = 0.0f;
		// Turns only when the aim point is about a unit or more to either side; inside that band
		// no torque is applied.
		if (relPos.x>=1.0f) {
			rotDir = 1.0f;
		}
		if (relPos.x<-1.0f) {
			rotDir = -1.0f;
		}
		rigidbody.AddTorque(Vector3.up*rotDir*RotSpeed*Time.deltaTime*60.0f);

		rigidbody.AddForce(transform.forward*MoveSpeed*Time.deltaTime*60, ForceMode.Acceleration);

		Vector3 playerPos = player.transform.position;
		Vector3 enemyPos= transform.position;
	    playerPos.y=enemyPos.y=0;
		Vector3 playerToEnemy = enemyPos-playerPos;

		// 逃げようとするかの判定
		float dot = Vector3.Dot(player.transform.forward, playerToEnemy.normalized);
		if (dot<=0.4f) {
			if(strafeDirFlag == false) {
			    strafeDirFlag = true;
				before_strafeDir = strafeDir;
			}
		    strafeDir = -before_strafeDir;
		} else if(strafeDirFlag == true && dot>=0.7f) {
			strafeDirFlag = false;
		}

		rigidbody.AddForce(transform.right*strafeDir*MoveSpeed*Time.deltaTime*60,ForceMode.Acceleration);

		// An enemy within 15 units of the world origin dies at once.
		if (Vector3.Distance(transform.position, Vector3.zero) < 15) {
			Death();
		}
	}
	
	void InflictDamage(float damage) {
		// A dead enemy waits for its destruction at the end of the frame: a later hit dies no more.
		if (Health <= 0.0f) { return; }
		Health -= damage;
		// Smoke starts only below half health: with MaxHealth 100 and Health 25, healthPct is
		// (100-50)/100 = 0.5 and the emission is 10.
		float healthPct = (MaxHealth-Health*2)/MaxHealth;
		if(healthPct>0f) {
			Transform child = transform.FindChild("Smoke");
			ParticleEmitter emitter = (ParticleEmitter) child.GetComponent("ParticleEmitter");
			emitter.maxEmission = healthPct*20;
			emitter.minEmission = healthPct*20;
		}
		// Switches to the damaged material below two thirds and to the heavier one below one
		// third; nothing here switches it back.
		if (Health < MaxHealth*0.333) {
			Material[] sharedMat = coa.sharedMaterials;
			sharedMat[0] = DamagedTexture2;
			coa.sharedMaterials = sharedMat;
		}
		else if (Health < MaxHealth*0.666) {
			Material[] sharedMat = coa.sharedMaterials;
			sharedMat[0] = DamagedTexture;
			coa.sharedMaterials = sharedMat;
		}
		if (Health <= 0.0f) {
			Death();
		}
	}
	
	void Death() {
		Transform clone = Instantiate(Explosion,transform.position,transform.rotation) as Transform;
		clone.renderer.material.color = Color.red;
		
		int AmountOfShards = 40;
		for (int i=0;i<AmountOfShards;i++) {
			Transform shardClone = Instantiate(Shard,transform.position,transform.rotation) as Transform;
			shardClone.renderer.material.color = Color.red;
			shardClone.localScale = Vector3.one*UnityEngine.Random.Range(0.25f,0.5f);
			// Shards start within 2 units sideways and 1 unit vertically, no lower than 0.5, and
			// are then blasted outward from the enemy.
			Vector3 randomVector = new Vector3(transform.position.x+UnityEngine.Random.Range(-2.0f,2.0f),
			                                   transform.position.y+UnityEngine.Random.Range(-1.0f,1.0f),
			                                   transform.position.z+UnityEngine.Random.Range(-2.0f,2.0f));
			if (randomVector.y<0.5f) { randomVector.y = 0.5f; }
			shardClone.rigidbody.MovePosition(randomVector);
			shardClone.rigidbody.AddExplosionForce(200f, transform.position, 50.0f);
		}
		// The tank sample's GameController counts the kill and its score. Without one (the shooter),
		// set on every death, including the origin kill. While it is set, bullets deal no damage.
		GameObject gc = GameObject.Find("GameController");
		if (gc) { gc.SendMessage("NotifyEnemyDeath", gameObject); gc.SendMessage("UpdateScore", Score); }
		else GG.smallBossClearFlag = true;

		Material[] sharedMat = coa.sharedMaterials;
		sharedMat[0] = DefaultTexture;
		coa.sharedMaterials = sharedMat;
		DestroyObject(gameObject);
	}

	/// <summary>
	/// Starts a 5-second barrier unless one is already running, so repeats during it are ignored;
	/// the backward speed is drawn once, between 10 and 15.
	/// </summary>
	void barrierAnime() {
		if (dangoBarrierFlag == false) {
			dango.animation["dango_rota"].speed = 2;
			dango.animation.CrossFade("dango_rota");
			dangoBarrierFlag = true;
			dangoBarrierCount = 5;
			dangoBarrierRoteCount = 8;
			dangoStartValue = UnityEngine.Random.Range(10f, 15f);
		}
	}

	/// <summary>
	/// Takes effect only if it arrives before Start applies dpos.
	/// </summary>
	void CreateBossDango(float pos) {
		dpos.x = pos;
	}
}
