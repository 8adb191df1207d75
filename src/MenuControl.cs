using UnityEngine;

/// <summary>
/// Hides five slots, pages through them with wraparound, and shows the current one only when the
/// saved gameRank reaches its page number.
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
