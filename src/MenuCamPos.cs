using UnityEngine;

public class MenuCamPos : MonoBehaviour {

	public Vector3 campos;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
		// Keeps the object's own height while x and z are pinned to campos every physics step.
		campos.y = this.gameObject.transform.position.y;
		this.gameObject.transform.position = campos;
	}
}
