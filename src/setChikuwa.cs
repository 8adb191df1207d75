using UnityEngine;

public class setChikuwa : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies this object's world position and rotation onto target every frame.
		target.transform.position = transform.position;
		target.transform.rotation = transform.rotation;
	}
}
