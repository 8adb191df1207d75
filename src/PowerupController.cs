/*
 * When the player enters its trigger, a health powerup heals it by 60; any powerup then
 * disappears.
 */
using UnityEngine;
using iGUI;

public class PowerupController : MonoBehaviour {
	void OnTriggerEnter(Collider col) {
		if (col.tag!="Player") {
			return;
		}
		
		if (name.Contains("HealthPowerup")) {
			col.SendMessage("ChangeHealth",60.0f);
		}
		
		Destroy(gameObject);
	}
}
