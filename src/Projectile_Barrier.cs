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
		barrierAlpha = 1;
	}

	public virtual void Start()
	{
		// The barrier grows in z over 0.5 s, holds for 5 s, then shrinks over 0.5 s and is
		// destroyed. It uses Timekeeper.delta rather than Time.deltaTime.
		InitialPosition = transform.position;
		barrierFlag = 0;
		barrierCount = 0;
		barrierAlpha = 1;
		scaleCount = 0;
		Vector3 localScale = transform.localScale;
		localScale.z = scaleCount;
		transform.localScale = localScale;
	}

	public virtual void Update()
	{
		if (barrierFlag == 0)
		{
			scaleCount += Timekeeper.delta * 2;
			if (scaleCount >= 1)
			{
				scaleCount = 1;
				barrierCount = 0;
				barrierFlag = 1;
			}
			Vector3 localScale = transform.localScale;
			localScale.z = scaleCount;
			transform.localScale = localScale;
		}
		else if (barrierFlag == 1)
		{
			barrierCount += Timekeeper.delta;
			if (barrierCount >= 5)
			{
				barrierCount = 0;
				barrierFlag = 2;
			}
		}
		else if (barrierFlag == 2)
		{
			scaleCount -= Timekeeper.delta * 2;
			if (scaleCount <= 0)
			{
				scaleCount = 0;
				barrierFlag = 3;
			}
			Vector3 localScale2 = transform.localScale;
			localScale2.z = scaleCount;
			transform.localScale = localScale2;
		}
		else if (barrierFlag == 3)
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
