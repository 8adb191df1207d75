using UnityEngine;




/// <summary>
/// Lays out its GUITexture button: the texture's size times buttonSize, centred on the object's
/// screen position. buttonSize and buttonClickFlash change buttonSize.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class buttonPosition : MonoBehaviour
{
	public float buttonSize = 1;
	
	public virtual void  LateUpdate (){
		float w = guiTexture.texture.width * buttonSize;
		float h = guiTexture.texture.height * buttonSize;
		guiTexture.pixelInset = new Rect(-w / 2, -h / 2, w, h);
	}
}
