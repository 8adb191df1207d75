/*
 * Each late frame, eases the camera toward a point 7.5 units behind the player at a fixed height
 * of 7.5, and turns it toward a spot 5 units ahead of the player.
 */
using UnityEngine;
using iGUI;

public class CameraController : MonoBehaviour {
	void LateUpdate () {
		GameObject player = GameObject.FindWithTag("Player");
		if (!player) { return; }
		
		Vector3 targetPos = player.transform.position-player.transform.forward*7.5f;
		targetPos.y = 7.5f;
		transform.position = Vector3.Slerp(transform.position, targetPos, Time.deltaTime*20);
		
		Vector3 targetRelPos = player.transform.position + player.transform.rotation * Vector3.forward * 5 - transform.position;
		Quaternion targetRot = Quaternion.LookRotation(targetRelPos,Vector3.up);
		
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime*25);
	}
}
