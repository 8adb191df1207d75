using UnityEngine;

/// <summary>
/// The shooter's clock. It sits on the object tagged "TimeKeeper"; once that object is told
/// OnGameStart, delta is each frame's scaled time and elapsed their sum. Before that, and while
/// the game is paused, delta is 0.
/// </summary>
public class Timekeeper : MonoBehaviour {
	public static float delta;
	public static float elapsed;

	private bool gameStarted;
	private bool paused;

	void Awake() {
		delta = 0;
		elapsed = 0;
	}

	public void OnGameStart() {
		gameStarted = true;
	}

	public void PauseGame() {
		paused = true;
	}

	public void ResumeGame() {
		paused = false;
	}

	void Update() {
		delta = (gameStarted && !paused) ? Time.deltaTime : 0;
		elapsed += delta;
	}
}
