/*
 * Shows one figure at a time from the figure_obj slots, gated by the gameRank saved in
 * PlayerPrefs. Start parks the first five slots at y = -500 and then applies slot 0. SelectFigure
 * parks the current slot, steps nowSelect with wraparound, destroys any root object named
 * "Figure", reports the 1-based page and the selection through SendMessage, and calls changePosY
 * for the new slot. MakeFugire builds that "Figure" copy, and the Eye, Mayu and Kuti methods
 * broadcast morph indices to it.
 */
using UnityEngine;

[System.Serializable]
public class FigureMain : MonoBehaviour {
	public GameObject[] figure_obj;	// 画像格納変数
	private int nowSelect;		// 選択中のブロック
	private int maxNum;			// 選択できる数(ブロックの数
	public GameObject FigureObj;	// フィギュア格納用
	private int gameRank;		// ゲーム進行ランク
	public GameObject ZoomPanObj;
	
	// Use this for initialization
	public virtual void Start () {
		nowSelect = 0;
		// Read once here; changePosY compares it against slot numbers, and it is 0 when the key
		// was never saved.
		gameRank = PlayerPrefs.GetInt("gameRank", 0);
		if(figure_obj[0]) { 
			Vector3 vect = figure_obj[0].transform.position;
			vect.y = -500;
			figure_obj[0].transform.position = vect;
		}
		if(figure_obj[1]) { 
			Vector3 vect = figure_obj[1].transform.position;
			vect.y = -500;
			figure_obj[1].transform.position = vect;
		}
		if(figure_obj[2]) { 
			Vector3 vect = figure_obj[2].transform.position;
			vect.y = -500;
			figure_obj[2].transform.position = vect;
		}
		if(figure_obj[3]) { 
			Vector3 vect = figure_obj[3].transform.position;
			vect.y = -500;
			figure_obj[3].transform.position = vect;
		}
		if(figure_obj[4]) { 
			Vector3 vect = figure_obj[4].transform.position;
			vect.y = -500;
			figure_obj[4].transform.position = vect;
		}
		// SelectFigure wraps within maxNum, which comes from the array length rather than from the
		// five hard-coded slots above.
		maxNum = figure_obj.Length;
		// Slot 0 is the initial selection, so it is raised, or flagged as not collected, right
		// away.
		if(figure_obj[nowSelect]) changePosY(nowSelect);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Raises slot select to its display height only when gameRank is at least select + 1;
	/// otherwise the slot stays parked and setNotCollected true is sent. For example, with gameRank
	/// 2, slot 1 (2 &lt; 2 is false) rises to -13.37, while slot 2 (2 &lt; 3 is true) stays hidden
	/// and is reported as not collected.
	/// </summary>
	public virtual void changePosY(int select) {
		// The flag is cleared first, so a receiver sees true only for a locked slot; a receiver is
		// optional.
		gameObject.SendMessage("setNotCollected",false,SendMessageOptions.DontRequireReceiver);
		if(figure_obj[select]) {
			switch(select) {
			case 0:
			if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
			else {
				Vector3 vect = figure_obj[select].transform.position;
				vect.y = -14;
				figure_obj[select].transform.position = vect;
			}
			break;
			
			case 1:
			if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
			else {
				Vector3 vect = figure_obj[select].transform.position;
				vect.y = -13.37f;
				figure_obj[select].transform.position = vect;
			}
			break;
			
			case 2:
			if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
			else {
				Vector3 vect = figure_obj[select].transform.position;
				vect.y = -14;
				figure_obj[select].transform.position = vect;
			}
			break;
			
			case 3:
			if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
			else {
				Vector3 vect = figure_obj[select].transform.position;
				vect.y = -14.2f;
				figure_obj[select].transform.position = vect;
			}
			break;
			
			case 4:
			if(gameRank < select + 1)  gameObject.SendMessage("setNotCollected",true,SendMessageOptions.DontRequireReceiver);
			else {
				Vector3 vect = figure_obj[select].transform.position;
				vect.y = -4.2f;
				figure_obj[select].transform.position = vect;
			}
			break;
			}
		}
	}
	
	/// <summary>
	/// Spawns a copy of the slot at this object's position and rotation, and names it "Figure" so
	/// that SelectFigure can find and destroy it.
	/// </summary>
	public virtual void MakeFugire(int select) {
		FigureObj = (GameObject)Instantiate(figure_obj[select],transform.position,transform.rotation);
		if(FigureObj) {
			FigureObj.name = "Figure";
			// buttonAnimationPause and buttonSetAnimation are accessed through their type names,
			// so these are static fields shared by every instance.
			buttonAnimationPause.sampleAnimation = FigureObj.animation;
			buttonSetAnimation.animationChange = FigureObj.animation;
			switch(select) {
			case 0:
				Vector3 vect = FigureObj.transform.position;
				vect.y = -14;
				FigureObj.transform.position = vect;
				break;
				
			case 1:
				float y = -13.37f;
				Vector3 vecty = FigureObj.transform.position;
				vecty.y = y;
				FigureObj.transform.position = vecty;
				break;
				
			// Each copy gets the height changePosY gives the same slot.
			case 2:
				float z = -14;
				Vector3 vectz = FigureObj.transform.position;
				vectz.y = z;
				FigureObj.transform.position = vectz;
				break;
				
			case 3:
				float a = -14.2f;
				Vector3 vecta = FigureObj.transform.position;
				vecta.y = a;
				FigureObj.transform.position = vecta;
				break;
				
			case 4:
				float b = -4.2f;
				Vector3 vectb = FigureObj.transform.position;
				vectb.y = b;
				FigureObj.transform.position = vectb;
				break;
			}
		}
	}
	
	/// <summary>
	/// When type is true the selection steps forward, and when it is false it steps back. With five
	/// slots, stepping back from 0 gives -1, which wraps to maxNum - 1 = 4, and stepping forward
	/// from 4 gives 5, which wraps to 0.
	/// </summary>
	public virtual void SelectFigure(bool type) {

		if(figure_obj[nowSelect]) {
			Vector3 vect = figure_obj[nowSelect].transform.position;
			vect.y = -500;
			figure_obj[nowSelect].transform.position = vect;
		}
		
		if(type) nowSelect++;
		else nowSelect--;
		
		// The leading slash limits Find to root objects, which matches the copy that MakeFugire
		// names.
		GameObject find = GameObject.Find("/Figure");
		Destroy(find);
		
		if(nowSelect < 0) nowSelect = maxNum-1;
		else if(nowSelect >= maxNum) nowSelect = 0;

		// Page numbers are 1-based, so slot 0 is page 1.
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
	/// The morph methods broadcast to the spawned copy and its children; without a copy they do
	/// nothing.
	/// </summary>
	public virtual void EyeChange(int no) {
		if(FigureObj) FigureObj.BroadcastMessage("EyeMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void MayuChange(int no) {
		if(FigureObj) FigureObj.BroadcastMessage("MayuMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}

	public virtual void KutiChange(int no) {
		if(FigureObj) FigureObj.BroadcastMessage("KutiMorphChange",no,SendMessageOptions.DontRequireReceiver);
	}

}
