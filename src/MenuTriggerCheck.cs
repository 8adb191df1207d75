/*
 * Holds two static flags and resets both to false when Start runs.
 */
using UnityEngine;

public class MenuTriggerCheck : MonoBehaviour {

	public static bool CheckTrigger2 = false;
	public static bool CheckTrigger3 = false;
	
	// Use this for initialization
	void Start () {
	
		CheckTrigger2 = false;
		CheckTrigger3 = false;
	}
}
