using System;
using UnityEngine;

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
}
