/*
 * In play mode 1, horizontal mouse movement slides the object along its own right axis, unless the
 * damage flag is set.
 */
using UnityEngine;

public class eatTargetMove : MonoBehaviour {
	
	private float moveX;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(game_MeshMorpher.gamePlayMode == 1){
			
			moveX = 0;
			if(!game_MeshMorpher.damegaFlag){	
				moveX = Time.deltaTime * 60 * Input.GetAxis ("Mouse X");
			}
			
			Matrix4x4 mat = transform.worldToLocalMatrix;	
			Vector3 vx = new Vector3(mat.m00, mat.m01, mat.m02).normalized;
			
			Vector3 finpos = transform.position;
			finpos -= moveX * vx;
			// A step that ends beyond 5 on world x in either direction is undone rather than
			// clamped, so the object stops short of the edge.
			if(finpos.x > 5f){
				finpos += moveX * vx;
			}
			else if(finpos.x < -5f){ 
				finpos += moveX * vx;  
			} 
			transform.position = finpos;
		}
	}
}
