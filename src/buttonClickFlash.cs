/*
 * When this GUITexture button is clicked, plays a short pulse that grows the size on the sibling
 * buttonPosition and tints the button bluish for the length of a curve.
 */
using UnityEngine;




[System.Serializable]
[RequireComponent(typeof(GUITexture))]
[RequireComponent(typeof(buttonPosition))]
public class buttonClickFlash : MonoBehaviour
{
	private float flashStartTime;
	private AnimationCurve changeCurve;
	
	public virtual void  Start (){
		// The curve lasts 0.6 s, rising to 0.3 at 0.1 s and dipping to -0.1 at 0.3 s.
		changeCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.1f, 0.3f), new Keyframe(0.3f, -0.1f), new Keyframe(0.6f, 0));
	}
	
	public virtual void  Update (){
		if (Input.GetMouseButtonDown(0)) {
			if (guiTexture.HitTest(Input.mousePosition)) {
				flashStartTime = Time.time;
			}
		}
		
		buttonPosition script = (buttonPosition)GetComponent(typeof(buttonPosition));
		float changeValue;
		
		if (Time.time > flashStartTime && Time.time < flashStartTime + changeCurve.length) {
			float watchTime = Time.time - flashStartTime;
			changeValue = changeCurve.Evaluate(watchTime);
			
			// Added on every frame, so the size moves by the running sum of the curve samples
			// rather than following the curve itself.
			script.buttonSize += changeValue;
			
			// At the 0.3 peak, red and green become 0.59 and blue becomes 0.65.
			float newColor = 0.5f + changeCurve.Evaluate(watchTime) * 0.3f;
			float newColor2 = 0.5f + changeCurve.Evaluate(watchTime) * 0.5f;
			guiTexture.color = new Color(newColor,newColor,newColor2);
		}
		
	}
}
