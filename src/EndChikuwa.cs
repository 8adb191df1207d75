/*
 * Counts eats when something hits this object, and signals the morph and IK code through their
 * static fields.
 */
using UnityEngine;

public class EndChikuwa : MonoBehaviour {

	public static int ChikuwaEatCount = 0;
	public static bool ChikuwaTexChangeFlag;

	// Use this for initialization
	void Start () {
		ChikuwaEatCount = 0;
		ChikuwaTexChangeFlag = false;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		moveObject.ikResetFlag = true;
		// The count only rises for morph numbers 1, 4 and 5, so repeat hits while the number stays
		// at 2 are not counted again.
		if(game_MeshMorpher_part1.morpNo == 1
			||game_MeshMorpher_part1.morpNo == 4
			||game_MeshMorpher_part1.morpNo == 5){
			game_MeshMorpher_part1.morpNo = 2;
			ChikuwaEatCount++;
			game_MeshMorpher_part1.morpFlag = true;
		}
	}
	void OnCollisionExit(Collision collisionInfo)
	{
		
	}

}
