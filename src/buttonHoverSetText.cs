/*
 * While the mouse is over this GUITexture, writes textValue into chooseText and places that text
 * offset pixels to the right of the cursor.
 */
using UnityEngine;




[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class buttonHoverSetText : MonoBehaviour
{
	public GUIText chooseText;
	public string textValue;
	public float offset = 30;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		if (guiTexture.HitTest(Input.mousePosition)) {
			chooseText.text = textValue;
			Vector2 textOffset = chooseText.pixelOffset;
			textOffset.x = Input.mousePosition.x + offset;
			textOffset.y = Input.mousePosition.y;
			chooseText.pixelOffset = textOffset;
		}
	}
}
