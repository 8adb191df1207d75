/*
 * Each LateUpdate, while HeadLookController.IsEnabled, sends this object's position to headLookT's
 * HeadLookController as its look target.
 */
using UnityEngine;

public class CursorHit : MonoBehaviour
{
	public GameObject headLookT;
	void LateUpdate(){
	if(HeadLookController.IsEnabled){
		headLookT.GetComponent<HeadLookController>().setHeadLookTarget(this.transform.position);
	}
	}
}
