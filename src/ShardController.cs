/*
 * Fades a debris shard from opaque to clear over a random half second to one second, then removes
 * it.
 */
using UnityEngine;
using iGUI;

public class ShardController : MonoBehaviour {

	float BornTime;
	float LifeTime;
	Color BaseColor;
	bool FirstUpdate;
	
	// Use this for initialization
	void Awake () {
		BornTime = Time.timeSinceLevelLoad;
		LifeTime = UnityEngine.Random.Range(0.5f,1);
		FirstUpdate = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (FirstUpdate == true) {
			// Read on the first frame rather than in Awake, so a tint set right after Instantiate
			// is kept.
			BaseColor = renderer.material.color;
			FirstUpdate = false;
		}
		
		float TimeLeft = LifeTime-(Time.timeSinceLevelLoad-BornTime);
		float AlphaPercent = TimeLeft/LifeTime;
		Color NewColor;
		NewColor.r = BaseColor.r;
		NewColor.g = BaseColor.g;
		NewColor.b = BaseColor.b;
		NewColor.a = AlphaPercent;
		renderer.material.color = NewColor;
		if (TimeLeft <= 0) {
			Destroy(gameObject);
		}
	}
}
