/*
 * While the head-look switch is on, each LateUpdate passes this object's position to headLookT's
 * controller as its look target.
 */
using UnityEngine;

public class CursorHit2 : MonoBehaviour
{
    public GameObject headLookT;

    private void LateUpdate() {	
		if(HeadLookController.IsEnabled) {  
			headLookT.GetComponent<HeadLookController>().setHeadLookTarget(this.transform.position);
		}
    }
}
