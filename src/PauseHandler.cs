/*
 * Enables its own updates at game start and disables them at game end; ResumeGame clears the
 * static paused flag shared by every instance.
 */
using UnityEngine;

public class PauseHandler : MonoBehaviour {
	
	public static bool paused = false;
	
	public virtual void OnGameStart () {
		enabled = true;
	}
	
	public virtual void OnGameEnd () {
		enabled = false;
	}
	
	public virtual void ResumeGame () {
		paused = false;		
	}
	
	public virtual void OnApplicationPause(bool toPause) {
	}///endof OnApplicationPause

	// Update is called once per frame
	public virtual void Update () {
		
	}
}
