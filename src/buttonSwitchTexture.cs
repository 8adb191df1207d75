/*
 * Each click on this GUITexture advances it to the next texture in textureList.
 */
using UnityEngine;




[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class buttonSwitchTexture : MonoBehaviour
{
	public Texture[] textureList;
	public int currentTextureID;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		if (Input.GetMouseButtonDown(0)) {
			if (guiTexture.HitTest(Input.mousePosition)) {
				currentTextureID++;
				// Wraps back to the first texture; with three textures, index 2 steps to 0.
				if (currentTextureID >= textureList.Length) currentTextureID = 0;
				guiTexture.texture = textureList[currentTextureID];
			}
		}
	}
}
