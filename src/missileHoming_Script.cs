/*
 * Flies the rocket toward target. For the first second it turns slowly by damping, and after that
 * it faces the target directly and takes an extra step. Entering a trigger tagged targeter spawns
 * RoketFlame and destroys both the target and the rocket.
 */
using System;
using UnityEngine;

[Serializable]
public class missileHoming_Script : MonoBehaviour
{
public GameObject target;
public GameObject Ragdoll;
public GameObject RoketFlame;
private float damping;
	
private int drivespeed;
private float roketCount;

public missileHoming_Script () {
		damping=0.2f;
		drivespeed=20;
		}
	
    public virtual void Start  ()
    {
		roketCount=0;	

    }

    public virtual void Update  ()
    {
		
		if(target != null){
			roketCount+=Time.deltaTime;
			transform.Translate(Vector3.forward * (Time.deltaTime * drivespeed));
			var rotation = Quaternion.LookRotation(target.transform.position - transform.position);
				if(roketCount>1.0f){
					transform.LookAt(target.transform);
				    transform.Translate(Vector3.forward * 0.2F);
			}
			else{
				// The Slerp factor is the frame time times 0.2, about 0.003 at 60 fps, so the
				// early turn is gradual.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}

		}
    
    }
 

    public virtual void OnTriggerEnter (Collider collision)
    {
        if(collision.gameObject.tag=="targeter"){
            GameObject newteki=(GameObject) Instantiate(RoketFlame,transform.position,transform.rotation);
				Destroy(target);
        Destroy(gameObject);
        }
    }
}
