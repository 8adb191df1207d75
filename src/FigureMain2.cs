/*
 * Shows five poses of a single figure object, one pose per page. Start parks the figure at y =
 * -500 and then applies slot 0. SelectFigure parks it again, steps nowSelect through 0 to 4 with
 * wraparound, destroys any root object named "Figure", reports the 1-based page and the selection
 * through SendMessage, and calls changePosY. changePosY sets the pose's height, cross-fades to its
 * animation clip and broadcasts fixed eye, Mayu and Kuti morph indices.
 */
using UnityEngine;

[System.Serializable]
public class FigureMain2 : MonoBehaviour {
	public GameObject figure_obj;	// 画像格納変数
	private int nowSelect;		// 選択中のブロック
	private int maxNum;			// 選択できる数(ブロックの数
	public GameObject FigureObj;	// フィギュア格納用
	private int gameRank;		// ゲーム進行ランク
	public GameObject ZoomPanObj;
	
	// Use this for initialization
	public virtual void Start () {
		nowSelect = 0;
		// The saved value is loaded here, but changePosY overwrites it before any comparison.
		gameRank = PlayerPrefs.GetInt("gameRank", 0);
		if(figure_obj) { 
			Vector3 vect = figure_obj.transform.position;
			vect.y = -500;
			figure_obj.transform.position = vect;
		}
		if(figure_obj) changePosY(nowSelect);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void changePosY(int select) {
		gameObject.SendMessage("setNotCollected",false,SendMessageOptions.DontRequireReceiver);
		// With gameRank fixed at 5 and select in 0 to 4, gameRank < select + 1 is never true, so
		// every slot takes its display branch. For select 4 the test is 5 < 5, which is false.
		gameRank = 5;

		if(figure_obj) {
			// The cases are numbered 1 to 5 against select + 1, and the clip order is not
			// sequential: case 3 plays pose4, case 4 plays pose5 and case 5 plays pose3.
			switch(select+1) {
			case 1:
				if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
				else {
					Vector3 vect = figure_obj.transform.position;
					vect.y = -14;
					figure_obj.transform.position = vect;
					figure_obj.animation.CrossFade("pose1");
					// Each pose also sets fixed morph indices on the figure and its children; the
					// receivers are optional.
					if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",1,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",3,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",2,SendMessageOptions.DontRequireReceiver);
				}
			break;

			case 2:
				if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
				else {
					Vector3 vect = figure_obj.transform.position;
					vect.y = -13.37f;
					figure_obj.transform.position = vect;
					figure_obj.animation.CrossFade("pose2");
					if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",6,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",6,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",13,SendMessageOptions.DontRequireReceiver);
				}
			break;

			case 3:
				if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
				else {
					Vector3 vect = figure_obj.transform.position;
					vect.y = -14;
					figure_obj.transform.position = vect;
					figure_obj.animation.CrossFade("pose4");
					if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",7,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",2,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",6,SendMessageOptions.DontRequireReceiver);
				}
			break;

			case 4:
				if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
				else {
					Vector3 vect = figure_obj.transform.position;
					vect.y = -14.2f;
					figure_obj.transform.position = vect;
					figure_obj.animation.CrossFade("pose5");
					if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",1,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",2,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",0,SendMessageOptions.DontRequireReceiver);
				}
			break;

			case 5:
				if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
				else {
					Vector3 vect = figure_obj.transform.position;
					vect.y = -5.2f;
					figure_obj.transform.position = vect;
					figure_obj.animation.CrossFade("pose3");
					if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",2,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",5,SendMessageOptions.DontRequireReceiver);
					if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",3,SendMessageOptions.DontRequireReceiver);
				}
			break;
			}

		}
	}
		

	
	/// <summary>
	/// Unlike FigureMain, the wrap bounds are fixed at 0 and 4 instead of coming from an array
	/// length, so stepping back from 0 gives 4 and stepping forward from 4 gives 0.
	/// </summary>
	public virtual void SelectFigure(bool type) {

		if(figure_obj) {
			Vector3 vect = figure_obj.transform.position;
			vect.y = -500;
			figure_obj.transform.position = vect;

		}
		
		if(type) nowSelect++;
		else nowSelect--;
		
		// This removes a root object named "Figure" if one exists; nothing in this class creates
		// one.
		GameObject find = GameObject.Find("/Figure");
		Destroy(find);
		
		if(nowSelect < 0) nowSelect = 4;
		else if(nowSelect >= 5) nowSelect = 0;

		gameObject.SendMessage("setPageNo",nowSelect+1,SendMessageOptions.DontRequireReceiver);
		ZoomPanObj.SendMessage("camReset",string.Empty,SendMessageOptions.DontRequireReceiver);

		ZoomPanObj.SendMessage("SetNowSelect",nowSelect,SendMessageOptions.DontRequireReceiver);
		changePosY(nowSelect);		
	}
	
	public virtual void SelectFigureUp() {
		SelectFigure(true);
	}
	
	public virtual void SelectFigureDown() {
		SelectFigure(false);
	}

	/// <summary>
	/// These calls override the pose's preset morphs until the next selection applies the presets
	/// again.
	/// </summary>
	public virtual void EyeChange(int no) {
		if(figure_obj) figure_obj.BroadcastMessage("EyeMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void MayuChange(int no) {
		if(figure_obj) figure_obj.BroadcastMessage("MayuMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void KutiChange(int no) {
		if(figure_obj) figure_obj.BroadcastMessage("KutiMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}
}
