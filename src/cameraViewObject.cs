/*
 * Keeps an inspector reference to a GUI object; its Start and Update do nothing.
 */
using UnityEngine;




[System.Serializable]
public class cameraViewObject : MonoBehaviour
{
	public GameObject guiObject;
	private Vector2 rotationVelocity;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
	}
}
