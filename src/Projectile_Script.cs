using System;
using UnityEngine;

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
}
