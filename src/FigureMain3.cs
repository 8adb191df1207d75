/*
 * Shows one of five posed figures at a time and steps through them as a looping gallery.
 * SelectFigure moves the shown figure out of view, wraps the index into 0 to 4 and calls
 * changePosY. changePosY either hides the figure when the stored rank has not reached that pose,
 * or spawns the pose prefab, moves the shared face object onto its locator, sets the face morphs
 * and replaces the previous figure. After each change a page number and a camera reset are sent by
 * message. EyeChange, MayuChange and KutiChange forward morph choices to the current figure.
 */
using UnityEngine;




[System.Serializable]
public class FigureMain3 : MonoBehaviour
{
	/// <summary>
	/// Face object shared by all poses; it is moved onto each new figure's locator rather than
	/// spawned per pose.
	/// </summary>
	public GameObject kao_obj;
	/// <summary>
	/// Pose prefabs indexed by selection; changePosY reads indices 0 to 4, so the array needs at
	/// least five entries.
	/// </summary>
	public GameObject[] figure_obj;
	/// <summary>
	/// Current pose index, kept in 0 to 4 by SelectFigure.
	/// </summary>
	private int nowSelect;
	private int maxNum;
	/// <summary>
	/// The one spawned figure instance; it stays null until the first unlocked pose is built.
	/// </summary>
	private GameObject FigureObj;
	/// <summary>
	/// A pose at index n is shown only when gameRank is at least n+1, so a rank of 3 unlocks
	/// indices 0, 1 and 2.
	/// </summary>
	private int gameRank;
	/// <summary>
	/// Must be assigned, since SelectFigure sends to it without a null check.
	/// </summary>
	public GameObject ZoomPanObj;
	
	public virtual void  Start (){
		nowSelect = 0;
		// Read only here, so a rank saved later takes effect only when this component starts
		// again.
		gameRank = PlayerPrefs.GetInt ("gameRank", 0);
		changePosY (nowSelect);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  changePosY ( int select  ){
		GameObject tmp = null;
		GameObject parentObj = null;
		Vector3 pos;
		
		// Clears the locked flag first; only the locked branches below set it back to true.
		gameObject.SendMessage ("setNotCollected", false, SendMessageOptions.DontRequireReceiver);
		
		// Unity null check on the slot: an empty prefab slot skips everything, leaving the
		// previous figure where SelectFigure moved it.
		if (figure_obj[select])
		{
			// All five branches take the same steps and differ only in the figure's height and the
			// three morph indices sent to the face.
			if (select == 0)
			{
				if (gameRank < select+1) {
					gameObject.SendMessage ("setNotCollected", true, SendMessageOptions.DontRequireReceiver);
					if ((FigureObj)) {
						pos = FigureObj.transform.position;
						// Raises the previous figure far above the view instead of destroying it;
						// it is destroyed only when the next unlocked pose is built.
						pos.y = 1000;
						FigureObj.transform.position = pos;
					}
				} else {
					tmp = Instantiate (figure_obj[select], transform.position, transform.rotation) as GameObject;
					if (tmp) {
						// The temporary name "Pose1" to "Pose5" lets the root-level path lookup
						// below find this new instance.
						tmp.name = "Pose" + (select + 1);
						parentObj = GameObject.Find ("/Pose" + (select+1) + "/locator");
						if (parentObj && kao_obj) {
							// When the locator is found, the face moves here before the old figure
							// is destroyed, which takes it out of that figure's hierarchy.
							kao_obj.transform.parent = parentObj.transform;
							kao_obj.transform.localPosition = Vector3.zero;
							kao_obj.transform.localRotation = Quaternion.identity;
						}
						Destroy (FigureObj);
						FigureObj = tmp;
						// Renaming to "Pose" after the lookup keeps later "/PoseN/locator" lookups
						// from matching this instance.
						FigureObj.name = "Pose";
					}
					pos = FigureObj.transform.position;
					// Height for this pose; the other branches use -13.37, -14, -14.2 and -5.2 for
					// indices 1 to 4.
					pos.y = -14;
					FigureObj.transform.position = pos;
					// Per-pose morph presets, broadcast to every component under the face; having
					// no receiver is allowed.
					if ((kao_obj))kao_obj.BroadcastMessage ("EyeMorphChange", 1, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("MayuMorphChange", 3, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("KutiMorphChange", 2, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (select == 1)
			{
				if (gameRank < select+1) {
					gameObject.SendMessage ("setNotCollected", true, SendMessageOptions.DontRequireReceiver);
					if ((FigureObj)) {
						pos = FigureObj.transform.position;
						pos.y = 1000;
						FigureObj.transform.position = pos;
					}
				} else {
					tmp = Instantiate (figure_obj[select], transform.position, transform.rotation) as GameObject;
					if (tmp) {
						tmp.name = "Pose" + (select + 1);
						parentObj = GameObject.Find ("/Pose" + (select+1) + "/locator");
						if (parentObj && kao_obj) {
							kao_obj.transform.parent = parentObj.transform;
							kao_obj.transform.localPosition = Vector3.zero;
							kao_obj.transform.localRotation = Quaternion.identity;
						}
						Destroy (FigureObj);
						FigureObj = tmp;
						FigureObj.name = "Pose";
					}
					pos = FigureObj.transform.position;
					pos.y = -13.37f;
					FigureObj.transform.position = pos;
					if ((kao_obj))kao_obj.BroadcastMessage ("EyeMorphChange", 6, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("MayuMorphChange", 6, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("KutiMorphChange", 13, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (select == 2)
			{
				if (gameRank < select+1) {
					gameObject.SendMessage ("setNotCollected", true, SendMessageOptions.DontRequireReceiver);
					if ((FigureObj)) {
						pos = FigureObj.transform.position;
						pos.y = 1000;
						FigureObj.transform.position = pos;
					}
				} else {
					tmp = Instantiate (figure_obj[select], transform.position, transform.rotation) as GameObject;
					if (tmp) {
						tmp.name = "Pose" + (select + 1);
						parentObj = GameObject.Find ("/Pose" + (select+1) + "/locator");
						if (parentObj && kao_obj) {
							kao_obj.transform.parent = parentObj.transform;
							kao_obj.transform.localPosition = Vector3.zero;
							kao_obj.transform.localRotation = Quaternion.identity;
						}
						Destroy (FigureObj);
						FigureObj = tmp;
						FigureObj.name = "Pose";
					}
					pos = FigureObj.transform.position;
					pos.y = -14;
					FigureObj.transform.position = pos;
					if ((kao_obj))kao_obj.BroadcastMessage ("EyeMorphChange", 7, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("MayuMorphChange", 2, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("KutiMorphChange", 6, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (select == 3)
			{
				if (gameRank < select+1) {
					gameObject.SendMessage ("setNotCollected", true, SendMessageOptions.DontRequireReceiver);
					if ((FigureObj)) {
						pos = FigureObj.transform.position;
						pos.y = 1000;
						FigureObj.transform.position = pos;
					}
				} else {
					tmp = Instantiate (figure_obj[select], transform.position, transform.rotation) as GameObject;
					if (tmp) {
						tmp.name = "Pose" + (select + 1);
						parentObj = GameObject.Find ("/Pose" + (select+1) + "/locator");
						if (parentObj && kao_obj) {
							kao_obj.transform.parent = parentObj.transform;
							kao_obj.transform.localPosition = Vector3.zero;
							kao_obj.transform.localRotation = Quaternion.identity;
						}
						Destroy (FigureObj);
						FigureObj = tmp;
						FigureObj.name = "Pose";
					}
					pos = FigureObj.transform.position;
					pos.y = -14.2f;
					FigureObj.transform.position = pos;
					if ((kao_obj))kao_obj.BroadcastMessage ("EyeMorphChange", 1, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("MayuMorphChange", 2, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("KutiMorphChange", 0, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (select == 4)
			{
				if (gameRank < select+1) {
					gameObject.SendMessage ("setNotCollected", true, SendMessageOptions.DontRequireReceiver);
					if ((FigureObj)) {
						pos = FigureObj.transform.position;
						pos.y = 1000;
						FigureObj.transform.position = pos;
					}
				} else {
					tmp = Instantiate (figure_obj[select], transform.position, transform.rotation) as GameObject;
					if (tmp) {
						tmp.name = "Pose" + (select + 1);
						parentObj = GameObject.Find ("/Pose" + (select+1) + "/locator");
						if (parentObj && kao_obj) {
							kao_obj.transform.parent = parentObj.transform;
							kao_obj.transform.localPosition = Vector3.zero;
							kao_obj.transform.localRotation = Quaternion.identity;
						}
						Destroy (FigureObj);
						FigureObj = tmp;
						FigureObj.name = "Pose";
					}
					pos = FigureObj.transform.position;
					pos.y = -5.2f;
					FigureObj.transform.position = pos;
					if ((kao_obj))kao_obj.BroadcastMessage ("EyeMorphChange", 2, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("MayuMorphChange", 5, SendMessageOptions.DontRequireReceiver);
					if ((kao_obj))kao_obj.BroadcastMessage ("KutiMorphChange", 3, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		
	}
	
	public virtual void  SelectFigure ( bool  type  ){
		if ((FigureObj))
		{
			Vector3 pos = FigureObj.transform.position;
			// Lowers the current figure out of view before changePosY runs; if the target pose is
			// locked, changePosY moves it to 1000 instead.
			pos.y = -500;
			FigureObj.transform.position = pos;
		}	
		
		if (type) nowSelect++;
		else nowSelect--;
		
		// Wraps both ways: stepping up from 4 gives 5 and then 0, and stepping down from 0 gives
		// -1 and then 4.
		if (nowSelect < 0) nowSelect = 4;
		else if (nowSelect >= 5) nowSelect = 0;
		
		changePosY (nowSelect);
		// Page numbers are 1-based, so index 0 is reported as page 1.
		gameObject.SendMessage ("setPageNo", nowSelect+1, SendMessageOptions.DontRequireReceiver);
		
		ZoomPanObj.SendMessage ("camReset", string.Empty, SendMessageOptions.DontRequireReceiver);
		ZoomPanObj.SendMessage ("SetNowSelect", nowSelect, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Parameterless entry points that step forward and back through the poses.
	/// </summary>
	public virtual void  SelectFigureUp (){
		SelectFigure (true);
	}
	
	public virtual void  SelectFigureDown (){
		SelectFigure (false);
	}
	
	public virtual void  EyeChange ( int no ){
		// Sent to the figure. It reaches the face while the face sits under the figure's locator.
		if ((FigureObj))FigureObj.BroadcastMessage ("EyeMorphChange", no, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Routes brow and mouth morphs in the same way as EyeChange; with no figure spawned yet, these
	/// calls do nothing.
	/// </summary>
	public virtual void  MayuChange ( int no ){
		if ((FigureObj))FigureObj.BroadcastMessage ("MayuMorphChange", no, SendMessageOptions.DontRequireReceiver);
	}
	public virtual void  KutiChange ( int no ){
		if ((FigureObj))FigureObj.BroadcastMessage ("KutiMorphChange", no, SendMessageOptions.DontRequireReceiver);
	}
}
