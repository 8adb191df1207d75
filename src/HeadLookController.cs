using UnityEngine;

/// <summary>
/// Bends each segment's chain (firstTransform down to lastTransform) toward the target point.
/// headLookVector and headUpVector are the face's rest directions in this object's space. Only
/// the target is gated by IsEnabled: CursorHit stops handing it over while head look is off.
/// </summary>
public class HeadLookController : MonoBehaviour {

	public static bool IsEnabled = true;

	public BendingSegment[] segments;
	public NonAffectedJoints[] nonAffectedJoints;
	public Vector3 headLookVector = Vector3.forward;
	public Vector3 headUpVector = Vector3.up;
	public Vector3 target = Vector3.zero;

	private Quaternion[] jointRotations;

	void Start () {
		foreach (BendingSegment s in segments) {
			// Reference directions are kept in the frame of the chain's parent at rest.
			Quaternion parentRot = s.firstTransform.parent ? s.firstTransform.parent.rotation : Quaternion.identity;
			Quaternion invParentRot = Quaternion.Inverse(parentRot);
			s.referenceLookDir = invParentRot * (transform.rotation * headLookVector.normalized);
			s.referenceUpDir = invParentRot * (transform.rotation * headUpVector.normalized);
			s.dirUp = s.referenceUpDir;
			s.angleH = 0;
			s.angleV = 0;

			s.chainLength = 1;
			for (Transform t = s.lastTransform; t != s.firstTransform; t = t.parent) s.chainLength++;
			s.origRotations = new Quaternion[s.chainLength];
			Transform c = s.lastTransform;
			for (int i = s.chainLength - 1; i >= 0; i--, c = c.parent) s.origRotations[i] = c.localRotation;
		}
		jointRotations = new Quaternion[nonAffectedJoints.Length];
		for (int i = 0; i < nonAffectedJoints.Length; i++) jointRotations[i] = nonAffectedJoints[i].joint.localRotation;
	}

	public void setHeadLookTarget(Vector3 pos) {
		target = pos;
	}

	void LateUpdate () {
		// While paused the pose stays as it was.
		if (Time.deltaTime == 0) return;

		// Back to the rest pose first, so the bend never piles up from frame to frame.
		foreach (BendingSegment s in segments) {
			Transform c = s.lastTransform;
			for (int i = s.chainLength - 1; i >= 0; i--, c = c.parent) c.localRotation = s.origRotations[i];
		}
		Quaternion[] before = new Quaternion[nonAffectedJoints.Length];
		for (int i = 0; i < nonAffectedJoints.Length; i++) {
			nonAffectedJoints[i].joint.localRotation = jointRotations[i];
			before[i] = nonAffectedJoints[i].joint.rotation;
		}

		foreach (BendingSegment s in segments) {
			Quaternion parentRot = s.firstTransform.parent ? s.firstTransform.parent.rotation : Quaternion.identity;
			Vector3 lookDir = Quaternion.Inverse(parentRot) * (target - s.lastTransform.position).normalized;

			float angH = lookAt2.AngleAroundAxis(s.referenceLookDir, lookDir, s.referenceUpDir);
			Vector3 horAxis = Vector3.Cross(s.referenceUpDir, lookDir);
			Vector3 vertLookDir = lookDir - Vector3.Project(lookDir, s.referenceUpDir);
			float angV = lookAt2.AngleAroundAxis(vertLookDir, lookDir, horAxis);

			// Within thresholdAngleDifference nothing bends; beyond it the chain takes
			// bendingMultiplier of the excess, yet leaves at most maxAngleDifference to the eyes,
			// and never bends past maxBendingAngle.
			float cutH = Mathf.Max(0, Mathf.Abs(angH) - s.thresholdAngleDifference);
			float cutV = Mathf.Max(0, Mathf.Abs(angV) - s.thresholdAngleDifference);
			angH = Mathf.Max(cutH * s.bendingMultiplier, Mathf.Abs(angH) - s.maxAngleDifference) * Mathf.Sign(angH);
			angV = Mathf.Max(cutV * s.bendingMultiplier, Mathf.Abs(angV) - s.maxAngleDifference) * Mathf.Sign(angV);
			angH = Mathf.Clamp(angH, -s.maxBendingAngle, s.maxBendingAngle);
			angV = Mathf.Clamp(angV, -s.maxBendingAngle, s.maxBendingAngle);

			s.angleH = Mathf.Lerp(s.angleH, angH, Time.deltaTime * s.responsiveness);
			s.angleV = Mathf.Lerp(s.angleV, angV, Time.deltaTime * s.responsiveness);

			Vector3 rightDir = Vector3.Cross(s.referenceUpDir, s.referenceLookDir);
			Vector3 look = Quaternion.AngleAxis(s.angleH, s.referenceUpDir) * Quaternion.AngleAxis(s.angleV, rightDir) * s.referenceLookDir;
			Vector3 up = s.referenceUpDir;
			Vector3.OrthoNormalize(ref look, ref up);
			s.dirUp = Vector3.Slerp(s.dirUp, up, Time.deltaTime * s.responsiveness);
			Vector3.OrthoNormalize(ref look, ref s.dirUp);

			Quaternion bend = parentRot * Quaternion.LookRotation(look, s.dirUp)
				* Quaternion.Inverse(parentRot * Quaternion.LookRotation(s.referenceLookDir, s.referenceUpDir));
			// Every bone of the chain takes an equal share, so the last one turns by the whole bend.
			Quaternion share = Quaternion.Slerp(Quaternion.identity, bend, 1.0f / s.chainLength);
			Transform c = s.lastTransform;
			for (int i = 0; i < s.chainLength; i++, c = c.parent) c.rotation = share * c.rotation;
		}

		// A joint's effect is how much of the bend it keeps; 0 leaves it as it was before.
		for (int i = 0; i < nonAffectedJoints.Length; i++) {
			Transform j = nonAffectedJoints[i].joint;
			j.rotation = Quaternion.Slerp(before[i], j.rotation, nonAffectedJoints[i].effect);
		}
	}
}
