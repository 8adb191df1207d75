/*
 * Destroys its own object once it leaves the box x -30..30, y -5..30, z -30..60; a position
 * exactly on a limit is kept.
 */
using UnityEngine;

public class chikuwa_moveObject : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < -5){
			Destroy(gameObject);
		}
		else if(transform.position.y > 30){
			Destroy(gameObject);
		}
		else if(transform.position.x > 30){
			Destroy(gameObject);
		}
		else if(transform.position.x < -30){
			Destroy(gameObject);
		}
		else if(transform.position.z > 60){
			Destroy(gameObject);	
		}
		else if(transform.position.z < -30){
			Destroy(gameObject);	
		}
	}
	
	public void SetLookTarget(HeadLookController hl){
	}
}
