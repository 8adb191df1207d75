/*
 * Reads the gameRank preference once in Start into five 0/1 unlock flags, then sets each slot's
 * sprite and collider from them. ColliderFalse blocks every slot, and ColliderTrue reopens only
 * the cached unlocked ones, so input can be suspended and restored without reading preferences
 * again. A rank change after Start is not seen until the object starts again.
 */
using UnityEngine;

/// <summary>
/// Gallery page: each of the five slots shows its picture and takes clicks only if the stored
/// gameRank (the figures won by clears) reaches its number.
/// </summary>
public class GararySystem : MonoBehaviour {

	///////////////////////////////////////////////////////
	int g1;
	int g2;
	int g3;
	int g4;
	int g5;

	//////////////////////////////////////////////////////
	public UISlicedSprite g1_sprite;
	public UISlicedSprite g2_sprite;
	public UISlicedSprite g3_sprite;
	public UISlicedSprite g4_sprite;
	public UISlicedSprite g5_sprite;

	/////////////////////////////////////////////////////////
	public Collider g1_collider;
	public Collider g2_collider;
	public Collider g3_collider;
	public Collider g4_collider;
	public Collider g5_collider;

	void Start () {

		// A missing gameRank reads 0 and locks every slot; with gameRank 3, slots 1 to 3 show sam1
		// to sam3 and accept clicks while 4 and 5 show the not collect sprite.
		g1 = PlayerPrefs.GetInt ("gameRank", 0) >= 1 ? 1 : 0;
		g2 = PlayerPrefs.GetInt ("gameRank", 0) >= 2 ? 1 : 0;
		g3 = PlayerPrefs.GetInt ("gameRank", 0) >= 3 ? 1 : 0;
		g4 = PlayerPrefs.GetInt ("gameRank", 0) >= 4 ? 1 : 0;
		g5 = PlayerPrefs.GetInt ("gameRank", 0) >= 5 ? 1 : 0;

		if (g1 == 0) {
			g1_sprite.spriteName = "not collect";
			g1_collider.enabled = false;
		}else{
			g1_sprite.spriteName = "sam1";
			g1_collider.enabled = true;
		}


		if (g2 == 0) {
			g2_sprite.spriteName = "not collect";
			g2_collider.enabled = false;
		}else{
			g2_sprite.spriteName = "sam2";
			g2_collider.enabled = true;
		}


		if (g3 == 0) {
			g3_sprite.spriteName = "not collect";
			g3_collider.enabled = false;
		}else{
			g3_sprite.spriteName = "sam3";
			g3_collider.enabled = true;
		}


		if (g4 == 0) {
			g4_sprite.spriteName = "not collect";
			g4_collider.enabled = false;
		}else{
			g4_sprite.spriteName = "sam4";
			g4_collider.enabled = true;
		}


		if (g5 == 0) {
			g5_sprite.spriteName = "not collect";
			g5_collider.enabled = false;
		}else{
			g5_sprite.spriteName = "sam5";
			g5_collider.enabled = true;
		}


	}
	

	void Update () {
	}

	// Colliderを禁止する
	void ColliderFalse(){
		g1_collider.enabled = false;
		g2_collider.enabled = false;
		g3_collider.enabled = false;
		g4_collider.enabled = false;
		g5_collider.enabled = false;
	}

	// 取得済みのものだけを再び押せるようにする
	void ColliderTrue(){
		// Uses the flags cached in Start, so locked slots stay disabled.
		if (g1 == 1) {
			g1_collider.enabled = true;
		}
		if (g2 == 1) {
			g2_collider.enabled = true;
		}
		if (g3 == 1) {
			g3_collider.enabled = true;
		}
		if (g4 == 1) {
			g4_collider.enabled = true;
		}
		if (g5 == 1) {
			g5_collider.enabled = true;
		}
	}
}
