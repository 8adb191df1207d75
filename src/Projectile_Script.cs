/*
 * Moves a shot straight ahead each frame and, when ProjectileRange is positive, removes it once it
 * is farther than that from where it started. When its trigger meets a "skeleton" that isn't
 * invulnerable, it may first spawn an enlarged RensaArea and a flame. An ordinary shot then adds
 * damage and, once the total passes the skeleton's HP, knocks it out into a scaled ragdoll; a beam
 * instead scores and calls OnBeamAction. Ordinary shots are destroyed on these hits and on
 * "BigFireball" and "Enemy" contacts, while beams pass through, and a beam also attaches a trail
 * to the rifle in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class Projectile_Script : MonoBehaviour
{
	public GameObject Ragdoll;
	public int ImpactForce;
	public int UpForce;
	public float MoveSpeed;
	/// <summary>
	/// Zero or less turns off the range check in Update, so the shot flies until something destroys
	/// it.
	/// </summary>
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
			// Found by absolute path each time a beam starts; if the rifle node isn't there,
			// trailParent is null and the parenting below throws.
			GameObject trailParent = GameObject.Find("/character1/poze_obj01/A00_null_ue/ASA/rifle/beamtrailpos");
			GameObject trail = (GameObject) UnityEngine.Object.Instantiate(BeamTrail, Vector3.zero, transform.rotation);
			trail.transform.parent = trailParent.transform;
			trail.transform.localPosition = new Vector3(1.6F, 0, 0);
			trail.transform.localRotation = Quaternion.identity;
			trail.transform.localScale = new Vector3(1, 1, 1);
			// Hands the beam tip's transform to the trail; DontRequireReceiver means no error if
			// the trail has no SetTip.
			trail.SendMessage("SetTip", BeamTip.transform, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Update()
	{
		// Uses Time.deltaTime, not Timekeeper.delta, so Timekeeper's pause does not hold the shot
		// still.
		transform.position = transform.position + transform.forward * MoveSpeed * Time.deltaTime;
		float distance = Vector3.Distance(InitialPosition, transform.position);
		// With the defaults, MoveSpeed 10 and range 20, a shot is destroyed about 2 seconds after
		// Start.
		if (ProjectileRange > 0 && distance > ProjectileRange)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "skeleton")
		{
			float enemyScale = 0;
			float currDamageCount = 0;
			float hp = 0;
			float ragdollScale = 0;
			Skeleton_Script skeleton_Script = null;
			skeleton_Script = (Skeleton_Script) collision.gameObject.GetComponent("Skeleton_Script");
			// An invulnerable skeleton is ignored outright: no damage, no score, and the shot
			// isn't destroyed.
			if (skeleton_Script.GetMutekiFlag())
			{
				return;
			}
			if (null != RensaArea)
			{
				// Only x is kept, and the restore below writes it to all three axes, so a prefab
				// of (1,2,1) is cloned at (2,4,2) and left at (1,1,1).
				float rensaAreaScale = RensaArea.transform.localScale.x;
				Vector3 localScale = RensaArea.transform.localScale;
				// The prefab itself is scaled so that the clone takes the doubled size, and it is
				// put back after cloning.
				localScale.x = RensaArea.transform.localScale.x * 2;
				RensaArea.transform.localScale = localScale;
				Vector3 localScale2 = RensaArea.transform.localScale;
				localScale2.y = RensaArea.transform.localScale.y * 2;
				RensaArea.transform.localScale = localScale2;
				Vector3 localScale3 = RensaArea.transform.localScale;
				localScale3.z = RensaArea.transform.localScale.z * 2;
				RensaArea.transform.localScale = localScale3;
				UnityEngine.Object.Instantiate(RensaArea, transform.position, transform.rotation);
				if (GG.ggParticleFlag && GG.fps > 20)
				{
					UnityEngine.Object.Instantiate(RensaFlame, transform.position, transform.rotation);
				}
				Vector3 localScale4 = RensaArea.transform.localScale;
				localScale4.x = rensaAreaScale;
				RensaArea.transform.localScale = localScale4;
				Vector3 localScale5 = RensaArea.transform.localScale;
				localScale5.y = rensaAreaScale;
				RensaArea.transform.localScale = localScale5;
				Vector3 localScale6 = RensaArea.transform.localScale;
				localScale6.z = rensaAreaScale;
				RensaArea.transform.localScale = localScale6;
			}
			if (!beamFlag)
			{
				if (GG.ggParticleFlag)
				{
					UnityEngine.Object.Instantiate(bloodObj, transform.position, transform.rotation);
				}
				// Damage builds up on the skeleton, by 1 per shot with particles on and by 2 with
				// them off. With HP 3 and particles on, the hit that raises the count from 2 to 3
				// is survived (3 >= 3), and the next one, giving 4, kills.
				currDamageCount = skeleton_Script.GetDamage();
				hp = skeleton_Script.GetHP();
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
					enemyScale = skeleton_Script.GetScale();
					skeleton_Script.SetKO();
					Character_Script.score++;
					GG.gbscore = Character_Script.score;
					skeleton_Script.EnemyBakuhatsu();
					Vector3 position = collision.gameObject.transform.position;
					position.y = 0;
					// The Ragdoll prefab is scaled by the enemy's GetScale() only while it is
					// being cloned, then reset to ragdollScale. With a scale of 1.5 and a prefab x of 2,
					// the clone gets 3 and the prefab returns to 2. All axes are reset to the
					// original x.
					ragdollScale = Ragdoll.transform.localScale.x;
					Vector3 localScale7 = Ragdoll.transform.localScale;
					localScale7.x = Ragdoll.transform.localScale.x * enemyScale;
					Ragdoll.transform.localScale = localScale7;
					Vector3 localScale8 = Ragdoll.transform.localScale;
					localScale8.y = Ragdoll.transform.localScale.y * enemyScale;
					Ragdoll.transform.localScale = localScale8;
					Vector3 localScale9 = Ragdoll.transform.localScale;
					localScale9.z = Ragdoll.transform.localScale.z * enemyScale;
					Ragdoll.transform.localScale = localScale9;
					GameObject ragdollClone = (GameObject) UnityEngine.Object.Instantiate(Ragdoll, position, collision.gameObject.transform.rotation);
					// Named after the score that was just raised, so each ragdoll gets a different
					// name.
					ragdollClone.name = "Rag" + Character_Script.score;
					Vector3 localScale10 = Ragdoll.transform.localScale;
					localScale10.x = ragdollScale;
					Ragdoll.transform.localScale = localScale10;
					Vector3 localScale11 = Ragdoll.transform.localScale;
					localScale11.y = ragdollScale;
					Ragdoll.transform.localScale = localScale11;
					Vector3 localScale12 = Ragdoll.transform.localScale;
					localScale12.z = ragdollScale;
					Ragdoll.transform.localScale = localScale12;
				}
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				// A beam scores on each skeleton it touches and is not destroyed, so one beam can
				// hit many.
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
