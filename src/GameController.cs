/*
 * Runs the match. It spawns the player after a countdown while lives remain, keeps enemies topped
 * up to a preferred count, and writes score, life and centre texts to text meshes found by name.
 * Player and enemy deaths arrive as messages that move respawn times, counts and score. Score
 * thresholds raise the enemy count.
 */
using UnityEngine;
using iGUI;

public class GameController : MonoBehaviour {
	public Transform Player;
	public Transform Enemy;
	public Transform BigEnemy;

	public float PlayerRespawnTimer = 3.0f;
	public float EnemyRespawnTimer = 1.0f;
	public int PreferedEnemyCount = 1;
	public int MaxEnemyCount = 5;
	public int MaxPlayerLifeCount = 3;

	public Transform HealthPowerup;

	// Save
	int PlayerLifeLeft;

	// Temp
	int CurrentEnemyCount;
	float PlayerRespawnTime;
	float EnemyRespawnTime;
	int GameScore;
	int EnemyKilled;
	/// <summary>
	/// Last countdown value shown, so the text is rebuilt only when the whole second changes; -1
	/// forces a redraw.
	/// </summary>
	int lastTime = -1;
	int ScoreToNextLevel = 300;
	bool bSpawnBossNext = false;

	void Start() {
		Screen.lockCursor = true;
		// Temp
		PlayerLifeLeft = MaxPlayerLifeCount;
		PlayerRespawnTime = 0;
		EnemyRespawnTime = 0;
		CurrentEnemyCount = 0;
		GameScore = 0;
		EnemyKilled = 0;
		
		// Set Text
		UpdateScore(0);
		UpdateLifeCount(0);
		
		Color tempColor;
		tempColor.r = 0.333f;
		tempColor.g = 1.0f;
		tempColor.b = 0.333f;
		tempColor.a = 0.75f;
		GameObject obj = GameObject.Find ("CenterText");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find ("CenterText2");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find ("ScoreText");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find("HealthText");
		obj.renderer.material.color = tempColor;
		obj = GameObject.Find("LifeText");
		obj.renderer.material.color = tempColor;

		tempColor.r = 1;
		obj = GameObject.Find("EnergyText");
		obj.renderer.material.color = tempColor;
	}

	void Update() {
		CheckPlayerState();
		CheckEnemyState();
		
		// Lives below zero mean game over; a left click then reloads scene 0.
		if (PlayerLifeLeft<0 && Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(0);
		}
	}

	void CheckPlayerState() {
		GameObject player = GameObject.FindWithTag("Player");
		if (!player) {
			if (PlayerLifeLeft>=0) {
			// Seconds left, rounded up: 1.2 left shows 2.
			int timeLeft = (int) Mathf.Ceil(PlayerRespawnTime-Time.timeSinceLevelLoad);
			GameObject obj = GameObject.Find ("CenterText");
			TextMesh tm = (TextMesh)obj.GetComponent("TextMesh");
			if (lastTime != timeLeft) {
				tm.text = "Respawn in "+timeLeft;
				lastTime = timeLeft;
			}
			if (Time.timeSinceLevelLoad>PlayerRespawnTime) {
				Instantiate(Player);
				tm.text = string.Empty;
			}
			}
		}
	}
	
	void CheckEnemyState() {
		// Spawns at most one enemy per frame, and only after the respawn delay; any spawn clears
		// the boss flag.
		if (CurrentEnemyCount<PreferedEnemyCount) {
			if (Time.timeSinceLevelLoad>EnemyRespawnTime) {
				if(bSpawnBossNext) {
					Instantiate(BigEnemy);
				} else {
					Instantiate(Enemy);
				}
				CurrentEnemyCount += 1;
				bSpawnBossNext = false;
			}
		}
	}

	void NotifyPlayerDeath() {
		UpdateLifeCount(-1);
		// Starts the respawn countdown and resets lastTime so the first value is drawn.
		PlayerRespawnTime = Time.timeSinceLevelLoad+PlayerRespawnTimer;
		lastTime = -1;
	}

	void NotifyEnemyDeath(GameObject enemy) {
		// Every kill sends the player 200 energy, which the player clamps. Every sixth kill makes
		// the next spawn the big enemy, and a big enemy drops a health powerup where it died.
		CurrentEnemyCount -= 1;
		EnemyKilled++;
		EnemyRespawnTime = Time.timeSinceLevelLoad+EnemyRespawnTimer;
		GameObject player = GameObject.FindWithTag("Player");
		if (player) {
		    player.SendMessage("ChangeEnergy" , 200.0f);
		}

		if (EnemyKilled % 6 == 0) {	// 6体倒したらBoss出す
			bSpawnBossNext = true;
		}
		
		if (enemy.name.Contains("BigEnemy")) {
			Instantiate(HealthPowerup,enemy.transform.position,enemy.transform.rotation);
		}
	}

	void UpdateScore(int score) {
		GameScore += score;
		GameObject obj = GameObject.Find ("ScoreText");
		TextMesh tm = (TextMesh)obj.GetComponent("TextMesh");
		tm.text = "Score: "+GameScore;
		// Passing the threshold adds one preferred enemy, up to MaxEnemyCount, and raises the
		// threshold by 500 per preferred enemy. From 300 with count 1, passing it gives count 2
		// and threshold 1300.
		if (GameScore>ScoreToNextLevel) {
			PreferedEnemyCount += 1;
			ScoreToNextLevel += PreferedEnemyCount*500;
			if (PreferedEnemyCount>MaxEnemyCount) {
				PreferedEnemyCount = MaxEnemyCount;
			}
		}
	}
	
	void UpdateLifeCount(int life) {
		PlayerLifeLeft += life;
		GameObject obj = GameObject.Find ("LifeText");
		TextMesh tm = (TextMesh)obj.GetComponent("TextMesh");
		// Shows zero instead of a negative count; going below zero brings up the game over text.
		tm.text = "LIFE x "+Mathf.Max(0,PlayerLifeLeft);
		if (PlayerLifeLeft<0) {
			GameOver();
		}
	}

	void GameOver() {
		GameObject obj = GameObject.Find("CenterText");
		TextMesh tm = (TextMesh)obj.GetComponent("TextMesh");
		tm.text = "GAME OVER";
		obj = GameObject.Find("CenterText2");
		tm = (TextMesh)obj.GetComponent("TextMesh");
		tm.text = "Press SPACE to exit...";
	}
}
