/*
 * Scales the existing texture to screen height against a 768-pixel reference and centers it; 1536
 * pixels doubles it.
 */
using UnityEngine;


public class titleBack_old : MonoBehaviour {
	
	void Start () {

		float sh = Screen.height;
		float rate = sh/768;
		
		
		float texW = guiTexture.texture.width*rate;
		float texH = guiTexture.texture.height*rate;
		
		guiTexture.pixelInset = 
								new Rect(-(texW*0.5f),-(texH*0.5f),texW,texH);
	}

	void Update () {
	}
}
