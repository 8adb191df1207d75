using System;
using UnityEngine;

[Serializable]
public class DestroySet_Script : MonoBehaviour
{
	public float destroyTime;
	private float timeCount;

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
}
