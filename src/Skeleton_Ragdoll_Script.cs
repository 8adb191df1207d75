/*
 * Plays the enemy sound if /SE/Enemy_se exists, runs dango_end at three times its speed and
 * destroys the ragdoll after two seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Skeleton_Ragdoll_Script : MonoBehaviour
{
	private UnityEngine.AudioSource enemy_se;

	public virtual void Start()
	{
		GameObject enemySeObject;
		enemySeObject = GameObject.Find("/SE/Enemy_se");
		if (null != enemySeObject)
		{
			enemy_se = enemySeObject.audio;
			enemy_se.Play();
		}
		animation["dango_end"].speed = 3;
		GameObject.Destroy(gameObject, 2);
	}
}
