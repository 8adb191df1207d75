using UnityEngine;

public class StartUp : MonoBehaviour {
	
	public GUISkin skin;
	
	// Use this for initialization
	public virtual void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Point filtering keeps the skin font's texture crisp instead of blurring when scaled.
		skin.font.material.mainTexture.filterMode = FilterMode.Point;
		
		// Loads build index 1, so the next scene must sit there in the build settings.
		Application.LoadLevel(1);
		
	}///endof Start
}
