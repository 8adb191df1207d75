/*
 * Plain serializable data holders edited in the Inspector: a bending chain between two transforms
 * with angle limits and speed, plus joint and weight pairs. The internal fields hold working state
 * for each chain and are not serialized or shown for editing.
 */
using System;
using UnityEngine;

[Serializable]
public class BendingSegment
{
	public Transform firstTransform;
	public Transform lastTransform;
	public float bendingMultiplier = 0.6f;
	public float maxAngleDifference = 30.0f;
	public float maxBendingAngle = 80.0f;
	public float responsiveness = 5f;
	public float thresholdAngleDifference;
	
	internal float angleH;
	internal float angleV;
	internal Vector3 dirUp;
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	internal int chainLength;
	internal Quaternion[] origRotations;
}

[Serializable]
public class NonAffectedJoints
{
	public Transform joint;
	public float effect;
}

[Serializable]
public class EyeAffectedJoints
{
	public Transform joint;
	public float effect;
}
