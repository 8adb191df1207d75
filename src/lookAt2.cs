/*
 * Turns this transform, within small angle limits, toward a point two units above the target,
 * smoothing the motion over frames. Start records the rest rotation and the look and up directions
 * in its frame. Each LateUpdate resets the rotation to that rest pose and measures yaw and pitch
 * to the target with AngleAroundAxis. It then reduces, clamps and eases those angles and applies
 * them. ChangeTarget swaps the followed transform at any time.
 */
using UnityEngine;

public class lookAt2 : MonoBehaviour {
	
	public	Transform target;
	public Vector3 headLookVector			= Vector3.forward;
	public Vector3 headUpVector				= Vector3.up;
	
	public Vector3 dirUp;
	public Vector3 referenceLookDir;
	public Vector3 referenceUpDir;
	
	public float responsiveness			= 5.0f;
	public float angleHLimit			= 10;
	public float angleHLimit_p			= 6;
	public float angleVLimit			= 5;
	public float angleVLimit_p			= 2;
	
	private float angleH;
	private float angleV;
	/// <summary>
	/// Rest local rotation captured in Start; LateUpdate restores it first, so angles are measured
	/// from the rest pose and not from last frame's turned pose.
	/// </summary>
	private Quaternion origRotations;


	void Start(){
		Quaternion restRot = transform.localRotation;
		Quaternion invRestRot = Quaternion.Inverse(restRot);
		
		referenceLookDir = invRestRot * headLookVector.normalized;
		referenceUpDir = invRestRot * headUpVector.normalized;
		
		dirUp = referenceUpDir;
		
		angleH = 0.0f;
		angleV = 0.0f;
		
		origRotations = this.transform.localRotation;
	}
	
	void LateUpdate () {
		// With zero delta time the frame is skipped, so the last rotation stays in place.
		if (Time.deltaTime == 0.0f){
			return;
		}
		
		Transform t = this.transform;
		
		t.localRotation	= origRotations;

		
		Quaternion restRot = transform.localRotation;
		Quaternion invRestRot = Quaternion.Inverse(restRot);
		
		// Get the direction to the target object
		Vector3 targetPos = target.position;
		targetPos.y = targetPos.y + 2;
		Vector3 lookDir = (targetPos - transform.position).normalized;
		// The X and Z components of the world direction are negated, so the turn is computed
		// against this mirrored direction.
		lookDir.x = (-1) * lookDir.x;
		lookDir.z = (-1) * lookDir.z;
		
		Vector3 targetBaseLookDir = invRestRot * lookDir; // look Direction in reference frame of base

		float targetAngleH = AngleAroundAxis(referenceLookDir, targetBaseLookDir, referenceUpDir);
		
		// Horizontal direction
		Vector3 horizDir = Vector3.Cross(referenceUpDir, targetBaseLookDir);
		
		Vector3 relDir = targetBaseLookDir - Vector3.Project(targetBaseLookDir, referenceUpDir);
		float targetAngleV = AngleAroundAxis(relDir, targetBaseLookDir, horizDir);
		
		// Applies a dead zone: angles within angleHLimit or angleVLimit become zero, and larger
		// ones keep only the excess with their sign. E.g. H = 25 with a limit of 10 gives 15.
		float targetAngleH2 = Mathf.Max(0.0f, Mathf.Abs(targetAngleH) - angleHLimit);
		float targetAngleV2 = Mathf.Max(0.0f, Mathf.Abs(targetAngleV) - angleVLimit);
		targetAngleH2 = (targetAngleH2) * Mathf.Sign(targetAngleH);
		targetAngleV2 = (targetAngleV2) * Mathf.Sign(targetAngleV);
		
		// Scales the excess by 0.1 unless the angle exceeds 90 degrees, where the angle minus 90
		// wins; Sign(0.04f) is always 1. For H = 25: max(1.5, -65) = 1.5.
		targetAngleH = Mathf.Max(Mathf.Abs(targetAngleH2) * Mathf.Abs(0.1f), Mathf.Abs(targetAngleH) - 90) * Mathf.Sign(targetAngleH) * Mathf.Sign(0.04f);
		targetAngleV = Mathf.Max(Mathf.Abs(targetAngleV2) * Mathf.Abs(0.1f), Mathf.Abs(targetAngleV) - 90) * Mathf.Sign(targetAngleV) * Mathf.Sign(0.04f);
		
		// The horizontal range is asymmetric (-angleHLimit to angleHLimit_p); the vertical range
		// is fixed at -5..0 whatever angleVLimit holds.
		targetAngleH = Mathf.Clamp(targetAngleH, -angleHLimit, angleHLimit_p);
		targetAngleV = Mathf.Clamp(targetAngleV, -5f, 0f);
		
	
		Vector3 rightDir = Vector3.Cross(referenceUpDir, referenceLookDir);
		
		// Exponential easing: each frame closes deltaTime*responsiveness of the gap, e.g. 0.016*5
		// = 8%.
		angleH = Mathf.Lerp(angleH, targetAngleH, Time.deltaTime * responsiveness);
		angleV = Mathf.Lerp(angleV, targetAngleV, Time.deltaTime * responsiveness);
		

		Quaternion yaw = Quaternion.AngleAxis(angleH, referenceUpDir);
		Quaternion pitch = Quaternion.AngleAxis(angleV, rightDir);
		
		lookDir = yaw * pitch * referenceLookDir;
			
		Vector3 destUp = referenceUpDir;
		Vector3.OrthoNormalize(ref lookDir, ref destUp);
		
		Vector3 look = lookDir;
		
		dirUp = Vector3.Slerp(dirUp, destUp, Time.deltaTime * 10);
		Vector3.OrthoNormalize(ref look, ref dirUp);
		

		// With both angles zero the two look rotations cancel, and the product is the identity.
		Quaternion newRot = restRot * Quaternion.LookRotation(look, dirUp)
			* Quaternion.Inverse(restRot * Quaternion.LookRotation(referenceLookDir, referenceUpDir));

		// Slerp with weight 1 returns newRot itself.
		Quaternion finalRot = Quaternion.Slerp(Quaternion.identity, newRot, 1.0f);
		
		t.localRotation = finalRot;
	}
	
	/// <summary>
	/// Returns the signed angle in degrees from dirA to dirB around axis. Both are flattened onto
	/// the plane normal to axis, and the sign follows whether their cross product points along or
	/// against the axis.
	/// </summary>
	public static float AngleAroundAxis (Vector3 dirA, Vector3 dirB, Vector3 axis) {
		// Project A and B onto the plane orthogonal target axis
		dirA = dirA - Vector3.Project(dirA, axis);
		dirB = dirB - Vector3.Project(dirB, axis);
		
		// Find (positive) angle between A and B
		float angle = Vector3.Angle (dirA, dirB);
		
		// Return angle multiplied with 1 or -1
		return angle * (Vector3.Dot(axis, Vector3.Cross(dirA, dirB)) < 0 ? -1 : 1);
	}
	
	/// <summary>
	/// Takes effect on the next LateUpdate, which reads target.position unconditionally, so target
	/// must be set by then.
	/// </summary>
	public void ChangeTarget(Transform t){
		target = t;
	}
}
