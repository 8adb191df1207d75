using UnityEngine;

/// <summary>
/// The arm's IK switch: ChikuwaMove aims the arm at the cursor only while IsEnabled. On from the
/// start, as HeadLookController.IsEnabled is; no script of the game turns it off.
/// </summary>
public class ikLimb : MonoBehaviour
{
	public static bool IsEnabled = true;
}
