using UnityEngine;

public class game_lookAt2 : MonoBehaviour {
	
	public Transform target;
	public Vector3 dirUp;
	public Vector3 headLookVector = Vector3.forward;
	public Vector3 headUpVector = Vector3.up;
	public Vector3 referenceLookDir;
	public Vector3 referenceUpDir;
	private float angleH;
	private float angleV;

	public float responsiveness = 5;
	public float angleHLimit = 10.0f;
	public float angleHLimit_p = 6.0f;
	public float angleVLimit = 5.0f;
	public float angleVLimit_p = 2.0f;
	
	Quaternion origRotations;

	// Use this for initialization
	void Start () {
		Quaternion startRot = transform.localRotation;
		Quaternion invStartRot = Quaternion.Inverse( startRot );
		
		referenceLookDir = invStartRot * headLookVector.normalized;					// Store some reference values
		referenceUpDir = invStartRot * headUpVector.normalized;
		
		dirUp = referenceUpDir;
		
		angleH = 0;
		angleV = 0;
		
		origRotations = transform.localRotation;
	}
	
	
	
	// Update is called once per frame
	void LateUpdate () {
		
		// While paused nothing is reset, so the last pose stays.
		if(Time.deltaTime == 0)
		{
			return;
		}
		
		
		
		Transform t = transform;
		// Restoring the stored rotation each frame stops the result compounding with last frame's.
		// Running in LateUpdate puts this after the Animation update.
		t.localRotation = origRotations;
		
		Quaternion startRot = transform.localRotation;
		Quaternion invStartRot = Quaternion.Inverse( startRot );
		
		Vector3 dir = (target.position - transform.position).normalized;			// Get the local direction, to the target
		// Negating x and z turns the direction 180° about world Y before it is made local.
		dir.x = dir.x*-1;
		dir.z = dir.z*-1;
		Vector3 localTargetDir = invStartRot * dir;
		
		float angH = AngleAroundAxis( referenceLookDir, localTargetDir, referenceUpDir );			// Get the horizontal angle
		
		Vector3 horAxis = Vector3.Cross( referenceUpDir, localTargetDir );							// Determine the vertical default axis
		Vector3 vertLookDir = localTargetDir - Vector3.Project( localTargetDir, referenceUpDir );	// Remove horizontal angle from the target vector
		
		float angV = AngleAroundAxis( vertLookDir, localTargetDir, horAxis );						// Get the vertical angle
		
		
		
		// This is a dead zone: within ±angleHLimit the cut is 0, and beyond it only the excess
		// remains.
		float cutH = Mathf.Max(0,Mathf.Abs(angH) - angleHLimit) * Mathf.Sign(angH);
		float cutV = Mathf.Max(0,Mathf.Abs(angV) - angleVLimit) * Mathf.Sign(angV);
		
		// Sign(0.04f) is 1. For angH 30 with limit 10, the cut is 20 and max(2, -60) gives 2. For
		// angH 150, max(14, 60) gives 60 before clamping.
		angH = Mathf.Max(Mathf.Abs(cutH)*Mathf.Abs(0.1f), Mathf.Abs(angH) - 90)*Mathf.Sign(angH) * Mathf.Sign(0.04f);
		angV = Mathf.Max(Mathf.Abs(cutV)*Mathf.Abs(0.1f), Mathf.Abs(angV) - 90)*Mathf.Sign(angV) * Mathf.Sign(0.04f);
		

		
		// The horizontal result stays in [-angleHLimit, angleHLimit_p]. The vertical result stays
		// in [-5, 30] degrees.
		angH = Mathf.Clamp( angH, -angleHLimit, angleHLimit_p );									// Clamp horizontal values
		angV = Mathf.Clamp( angV, -5.0f, 30.0f );												// Clamp vertical values
		
		
		
		Vector3 horTargetAxis = Vector3.Cross( referenceUpDir, referenceLookDir );				// Determine the real horizontal axis	

		// With responsiveness 5, each frame moves about 8% of the way at 60 fps.
		angleH = Mathf.Lerp( angleH, angH ,Time.deltaTime*responsiveness );						// Smoothly interpolate values
		angleV = Mathf.Lerp( angleV, angV ,Time.deltaTime*responsiveness );
						
		Vector3 look = Quaternion.AngleAxis( angleH , referenceUpDir )						// Calculate the adjusted vectors
		                              * Quaternion.AngleAxis( angleV , horTargetAxis ) 
		                              * referenceLookDir;
		
		
		Vector3 up = referenceUpDir;															// Orthonormalize vectors (to prevent runaway rotations)
		Vector3.OrthoNormalize( ref look, ref up );
		
		Vector3 look2 = look;
		
		// dirUp eases toward the new up and is re-orthonormalized against look2, so roll changes
		// gradually.
		dirUp = Vector3.Slerp(dirUp, up, Time.deltaTime * 10);
		
		
		Vector3.OrthoNormalize( ref look2, ref dirUp );
		
		
		Quaternion rot = startRot 															// Calculate rotation quaternion
		                 * Quaternion.LookRotation( look2, dirUp )
		                 * Quaternion.Inverse( startRot * Quaternion.LookRotation( referenceLookDir, referenceUpDir ) );
		
		Quaternion rot2 = Quaternion.Slerp( Quaternion.identity, rot, 1 );						// Calculate partial rotation
		
		t.localRotation = rot2;																	// Set target rotation
	}
	
	
	
	/// <summary>
	/// Returns a value in [-180, 180], with the sign given by which side of axis the turn from A to
	/// B lies on.
	/// </summary>
	public static float AngleAroundAxis ( Vector3 dirA, Vector3 dirB, Vector3 axis )			// Should really be in the library, but is not, so here is the function
	{
		// Project A and B onto the plane orthogonal target axis
		dirA = dirA - Vector3.Project( dirA, axis );
		dirB = dirB - Vector3.Project( dirB, axis );
		
		// Find (positive) angle between A and B
		float angle = Vector3.Angle( dirA, dirB );
		
		// Return angle multiplied with 1 or -1
		return angle * (Vector3.Dot( axis, Vector3.Cross( dirA, dirB ) ) < 0 ? -1 : 1);
	}
	
	/// <summary>
	/// target is dereferenced every LateUpdate, so it must be set before the first frame.
	/// </summary>
	public void ChangeTarget(	Transform t)
	{
		target = t;
	}
}
