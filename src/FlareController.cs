/*
 * Removes its object once it has existed longer than Duration seconds, counted in frame time.
 */
using UnityEngine;
using iGUI;

public class FlareController : MonoBehaviour {
	public float Duration;
	private float lifetime;
	private float range;
	private float intensity;
	
	void Awake() {
		lifetime = 0.0f;
	}

	void Update() {
		lifetime += Time.deltaTime;
		if (lifetime>Duration) {
			Destroy(gameObject);
		}
	}
}
