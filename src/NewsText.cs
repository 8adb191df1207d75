/*
 * Draws text_ja in OnGUI through a GUI matrix scaled by Screen.height/160 horizontally and
 * Screen.height/240 vertically, placed at posObj's local x plus setpos.x and at setpos.y.
 */
using UnityEngine;

public class NewsText : MonoBehaviour {
	public GUISkin gskin;
	public string text_ja;
	public GameObject posObj;
	public Vector3 setpos;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void  Update () {
	}

	void  OnGUI (){

		Vector3 setPos=posObj.transform.localPosition;

		if (gskin) {
			GUI.skin = gskin;
		}
        setPos.y = setpos.y;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(Screen.height / 160f, Screen.height / 240f, 1));


        GUI.Label(new Rect(setPos.x+setpos.x, setpos.y, 800,800),text_ja);
	}
}
