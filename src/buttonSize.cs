/*
 * Sets the sibling buttonPosition size to o every frame, overwriting whatever value it has held
 * since the previous frame.
 */
using UnityEngine;




[System.Serializable]
[RequireComponent(typeof(buttonPosition))]
public class buttonSize : MonoBehaviour
{
	private buttonPosition buttonPositionScript;
	public float o = 1;
	
	public virtual void  Start (){
		buttonPositionScript = (buttonPosition)GetComponent(typeof(buttonPosition));
	}
	
	public virtual void  Update (){
		buttonPositionScript.buttonSize = o;
	}
}
