/*
 * A barrier that grows from nothing, fades its tint and spins, then destroys oya after about two
 * seconds. It is timed by Timekeeper.delta, so it stands still while the game is paused.
 * barrierFlag steps it through stages: 0 waits one second, 1 lasts a single frame, 2 counts
 * barrierAlpha down at 1 per second, and 3 triggers the destroy. While it lives, its trigger
 * removes big fireballs and sends enemies barrierAnime.
 */
using System;
using UnityEngine;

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
		barrierCount = 0;
		barrierAlpha = 1;
		// Scale starts at 0 and grows by 3 per second, reaching 1 after a third of a second and
		// about 6 by the time oya is destroyed.
		scaleCount = 0;
		Vector3 localScale = transform.localScale;
		localScale.x = scaleCount;
		transform.localScale = localScale;
		Vector3 localScale2 = transform.localScale;
		localScale2.y = scaleCount;
		transform.localScale = localScale2;
		Vector3 localScale3 = transform.localScale;
		localScale3.z = scaleCount;
		transform.localScale = localScale3;
		// sharedMaterial is the material asset shared by every renderer that uses it, so this
		// reset to white and the fade in Update reach all of them.
		barrier.renderer.sharedMaterial.SetColor("_TintColor", Color.white);
		barrierColor = barrier.renderer.sharedMaterial.GetColor("_TintColor");
	}

	public virtual void Update()
	{
		scaleCount += Timekeeper.delta * 3;
		Vector3 localScale = transform.localScale;
		localScale.x = scaleCount;
		transform.localScale = localScale;
		Vector3 localScale2 = transform.localScale;
		localScale2.y = scaleCount;
		transform.localScale = localScale2;
		Vector3 localScale3 = transform.localScale;
		localScale3.z = scaleCount;
		transform.localScale = localScale3;
		Color color = barrierColor;
		color.a = barrierColor.a - Timekeeper.delta * 0.6F;
		barrierColor = color;
		if (barrierColor.a < 0)
		{
			barrierColor.a = 0;
		}
		barrier.renderer.sharedMaterial.SetColor("_TintColor", barrierColor);
		if (barrierFlag == 0)
		{
			barrierAlpha = 1F;
			barrierCount += Timekeeper.delta;
			if (barrierCount >= 1)
			{
				barrierCount = 0;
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
				barrierAlpha = 0;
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
}
