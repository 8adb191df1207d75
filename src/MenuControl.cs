using UnityEngine;

/// <summary>
/// A title menu item: on hover it turns white and is scaled to 1.25; on release "Play" loads scene
/// 1 and "Quit" quits.
/// </summary>
[System.Serializable]
public class MenuControl : MonoBehaviour {
	private object defaultcolor;

	/// <summary>
	/// The color is captured on every enter, so OnMouseExit restores whatever was current before
	/// the hover highlight.
	/// </summary>
	public virtual void OnMouseEnter () {
		defaultcolor = renderer.material.color;
		renderer.material.color = Color.white;
		transform.localScale = Vector3.one * 1.25f;
	}

	public virtual void OnMouseExit () {
		renderer.material.color = (Color)defaultcolor;
		transform.localScale = Vector3.one;
	}

	public virtual void OnMouseUp () {
		if( name == "Play" ) Application.LoadLevel(1);
		if( name == "Quit" ) Application.Quit();
	}
}
