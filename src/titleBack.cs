/*
 * Scales the first texture to screen height against a 768-pixel reference and centers it. Unless a
 * root object named LoadAsyncObj exists, it creates one from loadAsyncObj and sends it nextScene.
 */
using UnityEngine;


public class titleBack : MonoBehaviour 
{
	public		Texture2D[]		someTexture;
	public	GameObject	loadAsyncObj;
	public string nextScene;

	
	void Awake() {
		
	}
	void Start () 
	{

		
		
		float sh = Screen.height;
		float rate = sh/768;
		
		guiTexture.texture = someTexture[0];
		float texW = guiTexture.texture.width*rate;
		float texH = guiTexture.texture.height*rate;
		
		guiTexture.pixelInset = 
								new Rect(-(texW*0.5f),-(texH*0.5f),texW,texH);
		
		
		// Naming the new instance LoadAsyncObj lets later visits find it and skip creating
		// another.
		GameObject existing = GameObject.Find("/LoadAsyncObj");
		if(!existing)
		{
			GameObject loader = Instantiate(loadAsyncObj, Vector3.zero,Quaternion.identity) as GameObject;
			loader.name = "LoadAsyncObj";
			loader.SendMessage("setSceneName",nextScene,SendMessageOptions.DontRequireReceiver);
		}

	}
}
