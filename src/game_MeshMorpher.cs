using UnityEngine;

/// <summary>
/// The throw-and-dodge game's state, read by ChikuwaFire and eatTargetMove: gamePlayMode 1 while
/// the game plays, damegaFlag once a hit is shown. It sits on the eat target: each entry starts
/// play; a thrown hammer (tagged "hammer") reaching it is the hit, which stops the throws and the
/// target; a chikuwa reaching it is eaten, and the dropping one (game_moveobject) drops again.
/// </summary>
public class game_MeshMorpher : MonoBehaviour
{
	public static int gamePlayMode;
	public static bool damegaFlag;

	// Statics outlive the scene, so each entry starts play again from zero eaten.
	void Start ()
	{
		gamePlayMode = 1;
		damegaFlag = false;
		EatChikuwa.ChikuwaEatCount = 0;
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		if(collisionInfo.gameObject.tag == "hammer"){
			damegaFlag = true;
			return;
		}
		EatChikuwa.ChikuwaEatCount++;
		if(collisionInfo.gameObject.GetComponent<game_moveobject>()){
			game_moveobject.eatResetFlag = true;
		}
	}
}
