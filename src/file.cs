using System;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using UnityScript;

[Serializable]
public class Config : MonoBehaviour
{
	private float timeStart;
	private int count;
	private float asp;
	private float asph;

	public Config()
	{
	}

	public virtual void Awake()
	{
		// These ratios are taken against a 480x320 base layout. On a 960x640 screen both come to
		// 2.
		asp = Screen.width / 480F;
		asph = Screen.height / 320F;
	}

	public virtual void Update()
	{
		int num;
		// Every 10 frames the fps is worked out from real time, so a zero timeScale does not stop
		// it. If those 10 frames take 0.5 s, GG.fps becomes 20. The first reading counts from
		// startup, because timeStart begins at 0.
		if ((num = ++count) == 10)
		{
			GG.fps = (int) (10F / (Time.realtimeSinceStartup - timeStart));
			timeStart = Time.realtimeSinceStartup;
			count = 0;
		}
	}

	public static float GetUIScale()
	{
		// Wider screens get a smaller factor. Above 580 px it is 1/6, from 481 to 580 it is 1/4,
		// and at 480 or below it is 1/3.
		return Screen.width > 580 ? 0.16666667F : Screen.width > 480 ? 0.25F : 0.33333334F;
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class DestroySet_Script : MonoBehaviour
{
	public float destroyTime;
	private float timeCount;

	public DestroySet_Script()
	{
	}

	public virtual void Start()
	{
		timeCount = 0;
	}

	public virtual void Update()
	{
		// deltaTime is scaled, so this countdown halts while timeScale is 0.
		timeCount += Time.deltaTime;
		// With destroyTime at 0 or below, the object is destroyed on its first Update.
		if (destroyTime <= timeCount)
		{
			GameObject.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class GameClear_Script : MonoBehaviour
{
	public GameObject gameClearRogo;
	public GameObject gameClearRank;
	public GameObject gameClearRankNo;
	public GameObject gameRestart;
	public GameObject gameGoTitle;
	public GameObject gameClearResults;
	public GameObject getFigure;
	private float defpos2;
	private float defpos3;
	private float defpos4;
	private float defpos6;
	private float timeCount;

	public GameClear_Script()
	{
	}

	public virtual void Awake()
	{
		timeCount = (float) 0;
	}

	/// <summary>
	/// Each element remembers its editor x scale and then collapses to 0 in x, which hides it until
	/// Update restores it. getFigure is moved to x 1000, out of view.
	/// </summary>
	public virtual void Start()
	{
		defpos2 = gameClearRogo.transform.localScale.x;
		float num = (float) 0;
		Vector3 localScale = gameClearRogo.transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = gameClearRogo.transform.localScale = localScale;
		defpos3 = gameClearRank.transform.localScale.x;
		float num2 = (float) 0;
		Vector3 localScale2 = gameClearRank.transform.localScale;
		float x2 = localScale2.x = num2;
		Vector3 vector2 = gameClearRank.transform.localScale = localScale2;
		defpos4 = gameClearRankNo.transform.localScale.x;
		float num3 = (float) 0;
		Vector3 localScale3 = gameClearRankNo.transform.localScale;
		x = localScale3.x = num3;
		vector = gameClearRankNo.transform.localScale = localScale3;
		defpos6 = gameGoTitle.transform.localScale.x;
		float num4 = (float) 0;
		Vector3 localScale4 = gameGoTitle.transform.localScale;
		x = localScale4.x = num4;
		vector = gameGoTitle.transform.localScale = localScale4;
		float num5 = (float) 1000;
		Vector3 localPosition = getFigure.transform.localPosition;
		x = localPosition.x = num5;
		vector = getFigure.transform.localPosition = localPosition;
	}

	public virtual void Update()
	{
		// State 105 shows the logo, rank number and title button, then moves on to 106. Something
		// else has to set 107 before the rank animation starts.
		if (GG.gameLevel == 105)
		{
			float num = (float) defpos2;
			Vector3 localScale = gameClearRogo.transform.localScale;
			float x = localScale.x = num;
			Vector3 vector = gameClearRogo.transform.localScale = localScale;
			float num2 = (float) defpos4;
			Vector3 localScale2 = gameClearRankNo.transform.localScale;
			x = localScale2.x = num2;
			vector = gameClearRankNo.transform.localScale = localScale2;
			float num3 = (float) defpos6;
			Vector3 localScale3 = gameGoTitle.transform.localScale;
			x = localScale3.x = num3;
			vector = gameGoTitle.transform.localScale = localScale3;
			Time.timeScale = (float) 1;
			GG.gameLevel = 106;
		}
		else if (GG.gameLevel == 107)
		{
			timeCount += Time.deltaTime;
			gameClearRank.transform.RotateAroundLocal(Vector3.forward, Time.deltaTime);
			// The rank grows over about 1 s to 1.5 times its base size while spinning. timeCount
			// is capped at 1 so the next state starts from a known value.
			if (timeCount >= 1)
			{
				timeCount = 1F;
				GG.gameLevel = 108;
				Time.timeScale = (float) 1;
				float num = (float) 0;
				// Only the z component of the quaternion is zeroed, and w is left as it was.
				Quaternion localRotation = gameClearRank.transform.localRotation;
				float z = localRotation.z = num;
				Quaternion quaternion = gameClearRank.transform.localRotation = localRotation;
			}
			float num2 = defpos3 * timeCount * 1.5F;
			Vector3 localScale4 = gameClearRank.transform.localScale;
			float x = localScale4.x = num2;
			Vector3 vector = gameClearRank.transform.localScale = localScale4;
			float num3 = defpos3 * timeCount * 1.5F;
			Vector3 localScale5 = gameClearRank.transform.localScale;
			float y = localScale5.y = num3;
			Vector3 vector2 = gameClearRank.transform.localScale = localScale5;
		}
		else if (GG.gameLevel == 108)
		{
			// The rank shrinks from base + 0.5 to its base size over 0.5 s, since timeCount falls
			// by 2 per second. Then the game freezes with timeScale at 0.
			float num4 = defpos3 + timeCount * 0.5F;
			Vector3 localScale6 = gameClearRank.transform.localScale;
			float x = localScale6.x = num4;
			Vector3 vector3 = gameClearRank.transform.localScale = localScale6;
			float num5 = defpos3 + timeCount * 0.5F;
			Vector3 localScale7 = gameClearRank.transform.localScale;
			float y = localScale7.y = num5;
			Vector3 vector4 = gameClearRank.transform.localScale = localScale7;
			timeCount -= Time.deltaTime * 2F;
			if (timeCount <= 0)
			{
				timeCount = (float) 0;
				GG.gameLevel = 109;
				Time.timeScale = (float) 0;
				float num6 = (float) defpos3;
				Vector3 localScale8 = gameClearRank.transform.localScale;
				x = localScale8.x = num6;
				Vector3 vector5 = gameClearRank.transform.localScale = localScale8;
				float num7 = (float) defpos3;
				Vector3 localScale9 = gameClearRank.transform.localScale;
				y = localScale9.y = num7;
				Vector3 vector6 = gameClearRank.transform.localScale = localScale9;
				// The figure slides to x 370 only once per award, because the flag is cleared
				// here.
				if (GG.getFigureFlag)
				{
					float num8 = (float) 370;
					Vector3 localPosition = getFigure.transform.localPosition;
					x = localPosition.x = num8;
					Vector3 vector7 = getFigure.transform.localPosition = localPosition;
					GG.getFigureFlag = false;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class GameOver_Script : MonoBehaviour
{
	public GameObject gameOverPush;
	private float defpos2;
	private float timeCount;
	private int caseType;

	public GameOver_Script()
	{
	}

	public virtual void Start()
	{
		timeCount = (float) 0;
		caseType = 0;
		defpos2 = gameOverPush.transform.localScale.x;
		float num = (float) 0;
		Vector3 localScale = gameOverPush.transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = gameOverPush.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		// This runs only in state 2. It has to work before state 3 freezes time, because the
		// growth uses scaled deltaTime.
		if (GG.gameLevel == 2)
		{
			int num;
			if ((num = caseType) == 0)
			{
				timeCount = (float) 0;
				caseType++;
			}
			else if (num == 1)
			{
				// At a rate of 5 per second, the x scale grows from 0 to 1 in about 0.2 s.
				timeCount += Time.deltaTime * (float) 5;
				if (timeCount >= 1)
				{
					// The final scale is set to exactly 1 rather than to defpos2, so an editor
					// scale other than 1 is not brought back.
					float num2 = (float) 1;
					Vector3 localScale = gameOverPush.transform.localScale;
					float x = localScale.x = num2;
					Vector3 vector = gameOverPush.transform.localScale = localScale;
					timeCount = (float) 0;
					caseType++;
					GG.gameLevel = 3;
					Time.timeScale = (float) 0;
				}
				else
				{
					float num3 = (float) timeCount;
					Vector3 localScale2 = gameOverPush.transform.localScale;
					float x2 = localScale2.x = num3;
					Vector3 vector2 = gameOverPush.transform.localScale = localScale2;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class LoadAsyncMain : MonoBehaviour
{
	public string sceneName;

	public LoadAsyncMain()
	{
	}

	public virtual IEnumerator Start()
	{
		yield return StartCoroutine_Auto(LoadLevelWithProgress(sceneName));
	}

	public virtual IEnumerator LoadLevelWithProgress(string levelToLoad)
	{
		AsyncOperation async;
		async = Application.LoadLevelAsync(levelToLoad);
		// This waits until the load finishes. Once the new scene replaces this one, the coroutine
		// stops along with its object.
		while (!async.isDone)
		{
			yield return null;
		}
	}

	public virtual void setSceneName(string name)
	{
		sceneName = name;
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class PauseAnimation : MonoBehaviour
{
	private float[] speed;

	public PauseAnimation()
	{
	}

	public virtual void Awake()
	{
		int clipCount;
		clipCount = animation.GetClipCount();
		// The array holds one slot per clip that exists at Awake. Pause and resume walk the states
		// in the same order and depend on that count staying unchanged.
		speed = new float[clipCount];
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void PauseGame()
	{
		int num = 0;
		IEnumerator enumerator;
		enumerator = UnityRuntimeServices.GetEnumerator(animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			AnimationState animationState = (AnimationState) current;
			// The speed is saved before it is zeroed so that ResumeGame can bring it back. Calling
			// PauseGame twice would save zeros and overwrite the stored speeds.
			speed[num] = animationState.speed;
			UnityRuntimeServices.Update(enumerator, animationState);
			animationState.speed = 0;
			UnityRuntimeServices.Update(enumerator, animationState);
			num++;
		}
	}

	public virtual void ResumeGame()
	{
		int num = 0;
		IEnumerator enumerator;
		enumerator = UnityRuntimeServices.GetEnumerator(animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			AnimationState animationState = (AnimationState) current;
			animationState.speed = speed[num];
			UnityRuntimeServices.Update(enumerator, animationState);
			num++;
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class Projectile_Barrier : MonoBehaviour
{
	public GameObject barrier;
	private Vector3 InitialPosition;
	private float barrierCount;
	private float barrierAlpha;
	private int barrierFlag;
	private float scaleCount;

	public Projectile_Barrier()
	{
		barrierAlpha = (float) 1;
	}

	public virtual void Start()
	{
		// The barrier grows in z over 0.5 s, holds for 5 s, then shrinks over 0.5 s and is
		// destroyed. It uses Timekeeper.delta rather than Time.deltaTime.
		InitialPosition = transform.position;
		barrierFlag = 0;
		barrierCount = (float) 0;
		barrierAlpha = (float) 1.0;
		scaleCount = (float) 0;
		float num = (float) scaleCount;
		Vector3 localScale = transform.localScale;
		float z = localScale.z = num;
		Vector3 vector = transform.localScale = localScale;
	}

	public virtual void Update()
	{
		int num = barrierFlag;
		if (num == 0)
		{
			scaleCount += Timekeeper.delta * (float) 2;
			if (scaleCount >= 1)
			{
				scaleCount = (float) 1;
				barrierCount = (float) 0;
				barrierFlag = 1;
			}
			float num2 = (float) scaleCount;
			Vector3 localScale = transform.localScale;
			float z = localScale.z = num2;
			Vector3 vector = transform.localScale = localScale;
		}
		else if (num == 1)
		{
			barrierCount += Timekeeper.delta;
			if (barrierCount >= 5)
			{
				barrierCount = (float) 0;
				barrierFlag = 2;
			}
		}
		else if (num == 2)
		{
			scaleCount -= Timekeeper.delta * (float) 2;
			if (scaleCount <= 0)
			{
				scaleCount = (float) 0;
				barrierFlag = 3;
			}
			float num3 = (float) scaleCount;
			Vector3 localScale2 = transform.localScale;
			float z2 = localScale2.z = num3;
			Vector3 vector2 = transform.localScale = localScale2;
		}
		else if (num == 3)
		{
			// The flag is cleared before the barrier goes, which lets another one be used.
			GG.barrierUseFlag = false;
			GameObject.Destroy(gameObject);
		}
		barrier.transform.RotateAroundLocal(Vector3.forward, 4 * Timekeeper.delta);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		Debug.Log(collision.gameObject.tag);
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class Projectile_Script : MonoBehaviour
{
	public GameObject Ragdoll;
	public int ImpactForce;
	public int UpForce;
	public float MoveSpeed;
	public int ProjectileRange;
	public bool beamFlag;
	private Vector3 InitialPosition;
	public GameObject RensaArea;
	public GameObject RensaFlame;
	public GameObject BeamTrail;
	public Transform BeamTrailPos;
	public Transform BeamTrailPosTarget;
	public GameObject BeamTip;
	public GameObject bloodObj;

	public Projectile_Script()
	{
		ImpactForce = 1000;
		MoveSpeed = 10F;
		ProjectileRange = 20;
	}

	public virtual void Start()
	{
		InitialPosition = transform.position;
		if (beamFlag)
		{
			// This path is fixed, and if no object matches it, Find returns null and setting the
			// parent fails.
			GameObject gameObject = GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beamtrailpos");
			GameObject gameObject2 = (GameObject) UnityEngine.Object.Instantiate(BeamTrail, Vector3.zero, transform.rotation);
			gameObject2.transform.parent = gameObject.transform;
			gameObject2.transform.localPosition = new Vector3(1.6F, (float) 0, (float) 0);
			gameObject2.transform.localRotation = Quaternion.identity;
			gameObject2.transform.localScale = new Vector3((float) 1, (float) 1, (float) 1);
			gameObject2.SendMessage("SetTip", BeamTip.transform, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Update()
	{
		// The projectile moves in a straight line along its own forward direction. With a range of
		// 0 or less it is never removed by distance.
		transform.position = transform.position + transform.forward * MoveSpeed * Time.deltaTime;
		float num = Vector3.Distance(InitialPosition, transform.position);
		if (ProjectileRange > 0 && num > ProjectileRange)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "skeleton")
		{
			float num = 0;
			float currDamageCount = 0;
			float hp = 0;
			float num2 = 0;
			Skeleton_Script skeleton_Script = null;
			skeleton_Script = (Skeleton_Script) collision.gameObject.GetComponent("Skeleton_Script");
			// Invulnerable skeletons take no effect at all, and the projectile keeps flying.
			if (skeleton_Script.GetMutekiFlag())
			{
				return;
			}
			if (null != RensaArea)
			{
				// RensaArea's scale is doubled only for the Instantiate call and put back right
				// after, so the prefab itself ends this method at its original size. All three
				// axes are restored to the original x value, so a prefab with unequal axes comes
				// back uniform.
				float num3 = RensaArea.transform.localScale.x;
				float num4 = RensaArea.transform.localScale.x * 2;
				Vector3 localScale = RensaArea.transform.localScale;
				float x = localScale.x = num4;
				Vector3 vector = RensaArea.transform.localScale = localScale;
				float num5 = RensaArea.transform.localScale.y * 2;
				Vector3 localScale2 = RensaArea.transform.localScale;
				float y = localScale2.y = num5;
				Vector3 vector2 = RensaArea.transform.localScale = localScale2;
				float num6 = RensaArea.transform.localScale.z * 2;
				Vector3 localScale3 = RensaArea.transform.localScale;
				float z = localScale3.z = num6;
				Vector3 vector3 = RensaArea.transform.localScale = localScale3;
				GameObject gameObject = (GameObject) UnityEngine.Object.Instantiate(RensaArea, transform.position, transform.rotation);
				// The flame effect is skipped unless particles are on and the last measured fps is
				// above 20.
				if (GG.ggParticleFlag && GG.fps > 20)
				{
					GameObject gameObject2 = (GameObject) UnityEngine.Object.Instantiate(RensaFlame, transform.position, transform.rotation);
				}
				float num7 = num3;
				Vector3 localScale4 = RensaArea.transform.localScale;
				float x2 = localScale4.x = num7;
				Vector3 vector4 = RensaArea.transform.localScale = localScale4;
				float num8 = num3;
				Vector3 localScale5 = RensaArea.transform.localScale;
				float y2 = localScale5.y = num8;
				Vector3 vector5 = RensaArea.transform.localScale = localScale5;
				float num9 = num3;
				Vector3 localScale6 = RensaArea.transform.localScale;
				float z2 = localScale6.z = num9;
				Vector3 vector6 = RensaArea.transform.localScale = localScale6;
			}
			if (!beamFlag)
			{
				GameObject gameObject3 = null;
				if (GG.ggParticleFlag)
				{
					gameObject3 = (GameObject) UnityEngine.Object.Instantiate(bloodObj, transform.position, transform.rotation);
				}
				currDamageCount = skeleton_Script.GetDamage();
				hp = skeleton_Script.GetHP();
				// Damage rises by 1 per hit with particles on and by 2 with them off. Once the new
				// count would exceed HP, the enemy is knocked out instead of being damaged.
				if (GG.ggParticleFlag)
				{
					currDamageCount += 1;
				}
				else
				{
					currDamageCount += 2;
				}
				if (hp >= currDamageCount)
				{
					skeleton_Script.SetDamage(currDamageCount);
					skeleton_Script.OnDamageAction();
					collision.gameObject.SendMessage("DamageColorChange", string.Empty, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					num = skeleton_Script.GetScale();
					skeleton_Script.SetKO();
					Character_Script.score++;
					GG.gbscore = Character_Script.score;
					skeleton_Script.EnemyBakuhatsu();
					// position is a copy of the struct, so zeroing y places the ragdoll on the
					// ground plane and leaves the enemy untouched.
					Vector3 position = collision.gameObject.transform.position;
					float num10 = position.y = (float) 0;
					Vector3 vector7 = position;
					// The Ragdoll prefab is scaled by the enemy's GetScale() only while it is
					// being cloned, then reset to num2. With a scale of 1.5 and a prefab x of 2,
					// the clone gets 3 and the prefab returns to 2. All axes are reset to the
					// original x.
					num2 = Ragdoll.transform.localScale.x;
					float num11 = Ragdoll.transform.localScale.x * num;
					Vector3 localScale7 = Ragdoll.transform.localScale;
					float x3 = localScale7.x = num11;
					Vector3 vector8 = Ragdoll.transform.localScale = localScale7;
					float num12 = Ragdoll.transform.localScale.y * num;
					Vector3 localScale8 = Ragdoll.transform.localScale;
					float y3 = localScale8.y = num12;
					Vector3 vector9 = Ragdoll.transform.localScale = localScale8;
					float num13 = Ragdoll.transform.localScale.z * num;
					Vector3 localScale9 = Ragdoll.transform.localScale;
					float z3 = localScale9.z = num13;
					Vector3 vector10 = Ragdoll.transform.localScale = localScale9;
					GameObject gameObject4 = (GameObject) UnityEngine.Object.Instantiate(Ragdoll, position, collision.gameObject.transform.rotation);
					gameObject4.name = "Rag" + Character_Script.score;
					float num14 = num2;
					Vector3 localScale10 = Ragdoll.transform.localScale;
					float x4 = localScale10.x = num14;
					Vector3 vector11 = Ragdoll.transform.localScale = localScale10;
					float num15 = num2;
					Vector3 localScale11 = Ragdoll.transform.localScale;
					float y4 = localScale11.y = num15;
					Vector3 vector12 = Ragdoll.transform.localScale = localScale11;
					float num16 = num2;
					Vector3 localScale12 = Ragdoll.transform.localScale;
					float z4 = localScale12.z = num16;
					Vector3 vector13 = Ragdoll.transform.localScale = localScale12;
				}
				// A non-beam projectile is removed after any hit on a skeleton that is not
				// invulnerable, whether or not that hit knocked it out.
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				Character_Script.score++;
				GG.gbscore = Character_Script.score;
				skeleton_Script.OnBeamAction();
			}
		}
		else
		{
			if (collision.gameObject.tag == "HealthPowerup")
			{
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			if (collision.gameObject.tag == "BigFireball")
			{
				collision.gameObject.SendMessage("DestroyBullet", string.Empty, SendMessageOptions.DontRequireReceiver);
				if (!beamFlag)
				{
					UnityEngine.Object.Destroy(gameObject);
				}
			}
			else if (collision.gameObject.tag == "Enemy")
			{
				collision.gameObject.SendMessage("InflictDamage", 5F, SendMessageOptions.DontRequireReceiver);
				if (!beamFlag)
				{
					UnityEngine.Object.Destroy(gameObject);
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class Projectile_Script2 : MonoBehaviour
{
	public GameObject oya;
	public GameObject barrier;
	public int ImpactForce;
	public int UpForce;
	public float MoveSpeed;
	private Vector3 InitialPosition;
	private float barrierCount;
	private float barrierAlpha;
	private int barrierFlag;
	private float scaleCount;
	private Color barrierColor;

	public Projectile_Script2()
	{
		ImpactForce = 1000;
		MoveSpeed = 10F;
		barrierAlpha = 1F;
	}

	public virtual void Start()
	{
		InitialPosition = transform.position;
		barrierFlag = 0;
		barrierCount = (float) 0;
		barrierAlpha = (float) 1.0;
		scaleCount = (float) 0;
		float num = (float) scaleCount;
		Vector3 localScale = transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = transform.localScale = localScale;
		float num2 = (float) scaleCount;
		Vector3 localScale2 = transform.localScale;
		float y = localScale2.y = num2;
		Vector3 vector2 = transform.localScale = localScale2;
		float num3 = (float) scaleCount;
		Vector3 localScale3 = transform.localScale;
		float z = localScale3.z = num3;
		Vector3 vector3 = transform.localScale = localScale3;
		// Both reads and writes use sharedMaterial, so every object sharing this material fades
		// together and stays changed afterwards.
		barrier.renderer.sharedMaterial.SetColor("_TintColor", Color.white);
		barrierColor = (Color) barrier.renderer.sharedMaterial.GetColor("_TintColor");
	}

	public virtual void Update()
	{
		// The scale keeps growing at 3 per second with no upper limit until the object is
		// destroyed.
		scaleCount += Timekeeper.delta * (float) 3;
		float num = (float) scaleCount;
		Vector3 localScale = transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = transform.localScale = localScale;
		float num2 = (float) scaleCount;
		Vector3 localScale2 = transform.localScale;
		float y = localScale2.y = num2;
		Vector3 vector2 = transform.localScale = localScale2;
		float num3 = (float) scaleCount;
		Vector3 localScale3 = transform.localScale;
		float z = localScale3.z = num3;
		Vector3 vector3 = transform.localScale = localScale3;
		// Alpha fades by 0.6 per second and is held at a minimum of 0, so it is gone after about
		// 1.7 s.
		float num4 = barrierColor.a - Timekeeper.delta * 0.6F;
		Color color = barrierColor;
		float a = color.a = num4;
		Color color2 = barrierColor = color;
		if (barrierColor.a < 0)
		{
			barrierColor.a = 0;
		}
		barrier.renderer.sharedMaterial.SetColor("_TintColor", barrierColor);
		// The states last about 1 s, then one frame, then about 1 s more, after which the parent
		// oya is destroyed.
		if (barrierFlag == 0)
		{
			barrierAlpha = 1F;
			barrierCount += Timekeeper.delta;
			if (barrierCount >= 1)
			{
				barrierCount = (float) 0;
				barrierFlag = 1;
			}
		}
		else if (barrierFlag == 1)
		{
			barrierFlag = 2;
		}
		else if (barrierFlag == 2)
		{
			barrierAlpha -= Timekeeper.delta;
			if (barrierAlpha < 0)
			{
				barrierAlpha = (float) 0;
				barrierFlag = 3;
			}
		}
		barrier.transform.RotateAroundLocal(Vector3.forward, 4 * Timekeeper.delta);
		if (barrierFlag == 3)
		{
			UnityEngine.Object.Destroy(oya);
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "BigFireball")
		{
			collision.gameObject.SendMessage("DestroyBullet", string.Empty, SendMessageOptions.DontRequireReceiver);
		}
		else if (collision.gameObject.tag == "Enemy")
		{
			collision.gameObject.SendMessage("barrierAnime", string.Empty, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Main()
	{
	}
}

[Serializable]
public class Skeleton_Ragdoll_Script : MonoBehaviour
{
	private UnityEngine.AudioSource enemy_se;

	public Skeleton_Ragdoll_Script()
	{
	}

	public virtual void Start()
	{
		GameObject enemySeObject;
		enemySeObject = GameObject.Find("/SE/Enemy_se");
		if (null != enemySeObject)
		{
			enemy_se = enemySeObject.audio;
			enemy_se.Play();
		}
		// This requires the clip "dango_end" to be present, otherwise the indexer yields null. The
		// ragdoll removes itself after 2 s.
		animation["dango_end"].speed = (float) 3;
		GameObject.Destroy(gameObject, (float) 2);
	}

	public virtual void Main()
	{
	}
}
