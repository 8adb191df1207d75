/*
 * Replaces the system cursor with a GUITexture that follows the mouse. Clicking the object also
 * locks the cursor, and the DidLockCursor and DidUnlockCursor handlers toggle the texture and the
 * system cursor.
 */
using UnityEngine;

public class Cursor : MonoBehaviour
{
	void DidLockCursor ()
	{
		Debug.Log ("Locking cursor");
		guiTexture.enabled = true;
		Screen.showCursor = false;
	}

	void DidUnlockCursor ()
	{
		Debug.Log ("Unlocking cursor");	
		guiTexture.enabled = false;
		Screen.showCursor = true;
	}

	void OnMouseDown ()
	{
		Debug.Log ("On Mouse Down");
	
		guiTexture.enabled = true;
		Screen.showCursor = false;
		Screen.lockCursor = true;
	}
	
	void Awake ()
	{
		Screen.showCursor = false;
		guiTexture.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 mousePos = Input.mousePosition;
		
		// Update the texture's rectangle to render at the mouse position
		Rect pixelRect = guiTexture.pixelInset;
		// Subtracting half the screen turns mouse pixels into an inset about the screen centre,
		// and subtracting the height hangs the texture below the pointer.
		pixelRect.x = mousePos.x - Screen.width/2;
		pixelRect.y = mousePos.y - Screen.height/2 - pixelRect.height;
		guiTexture.pixelInset = pixelRect;
	}
}
