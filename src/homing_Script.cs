/*
 * During level 1, a fresh single touch casts a ray from the main camera through the touch point
 * onto layer 14. On a hit, it places a targeter just above the hit point. It then fires a rocket
 * whose homing script is aimed at that targeter. touchFlag allows one launch per touch, until no
 * finger is down.
 */
using System;
using UnityEngine;

[Serializable]
public class homing_Script : MonoBehaviour
{
public GameObject rocketPrefab;

public GameObject targeter;
		
private bool touchFlag;
	
    public virtual void Start ()
			{
			touchFlag=false;
			}

    public virtual void LateUpdate ()
    {
			if(GG.gameLevel==1){
			Touch touch= new Touch();
			switch(Input.touchCount){
				case 1:
					if(!touchFlag)
					{
						touchFlag=true;
						touch = Input.GetTouch(0);
						RaycastHit hit = new RaycastHit();

						Ray ray = Camera.main.ScreenPointToRay(touch.position);

						const int layerMask = (1 << 14);
						if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask)) {
							Vector3 targetPos=hit.point+new Vector3(0,0.1f,0);
							GameObject target_obj = (GameObject) Instantiate(targeter,targetPos,Quaternion.identity);
		
							GameObject rocket;
							rocket=(GameObject)Instantiate(rocketPrefab,transform.position,transform.rotation);
							missileHoming_Script roketHoming=(missileHoming_Script) rocket.GetComponent(typeof(missileHoming_Script));
							roketHoming.target=target_obj;
							// The rocket keeps this object's x, with y forced to 1 and z to -1,
							// and faces along this object's up axis.
							var heightPos = rocket.transform.position;
							heightPos.y = 1;
							rocket.transform.position = heightPos;
							var depthPos = rocket.transform.position;
							depthPos.z = -1;
							rocket.transform.position = depthPos;
							rocket.transform.rotation=Quaternion.LookRotation(transform.up);
						}
					}
					break;
				case 0:	
				touchFlag=false;
					break;
			}
			}
    }
}
