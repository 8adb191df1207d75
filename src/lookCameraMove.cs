using UnityEngine;

public class lookCameraMove : MonoBehaviour {
	
	private Vector3 targetPos = new Vector3(0,0,0);
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// While the right button is held, mouse motion moves the object in world X and Y; Z never
		// changes.
		if (Input.GetMouseButton(1)){
			
		targetPos = this.transform.position;
		targetPos += new Vector3(Input.GetAxis("Mouse X") * Time.deltaTime *10,Input.GetAxis("Mouse Y") * Time.deltaTime * 10, 0);
		
		transform.position = targetPos;
		
		}
    }
}
