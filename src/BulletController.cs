/*
 * Pushes a fired bullet forward once when it is created and removes it when its lifetime runs out.
 * On a hit it sends damage messages to the struck collider, spawns an explosion and removes
 * itself.
 */
using UnityEngine;
using iGUI;

public class BulletController : MonoBehaviour {
	public float Speed = 100.0f;
	public float MinDamage = 5.0f;
	public float MaxDamage = 10.0f;
	public float Duration = 1.0f;
	public Transform Explosion;
	public int Score = 0;

	void Awake() {
		rigidbody.AddForce(transform.forward*Speed);
	}

	void Update() {
		Duration -= Time.deltaTime;
		if (Duration<0) {
			Destroy(gameObject);
		} 
	}
	
	void OnCollisionEnter(Collision col) {
		// While either shared value holds, a hit does nothing, and the bullet lives on until
		// Duration runs out.
		if(GG.smallBossClearFlag || GG.enegyValue == 0) {
			return;
		}
		if (col.gameObject.tag == "Player") {
			col.collider.SendMessage("PlayerDamage" , 0.1f , SendMessageOptions.DontRequireReceiver);
		}
		col.collider.SendMessage("InflictDamage" , UnityEngine.Random.Range(MinDamage,MaxDamage) , SendMessageOptions.DontRequireReceiver);

		Instantiate(Explosion,transform.position,transform.rotation);
		Destroy(gameObject);
	}

	void DestroyBullet() {
		Instantiate(Explosion,transform.position,transform.rotation);
		Destroy(gameObject);
	}
}
