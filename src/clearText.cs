/*
 * Empties its GUIText every frame, so text set elsewhere does not persist.
 */
using UnityEngine;




[System.Serializable]
[RequireComponent(typeof(GUIText))]
public class clearText : MonoBehaviour
{
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		guiText.text = string.Empty;
	}
}
