/*
 * Logs this object's name whenever it becomes selected.
 */
using UnityEngine;

public class SelectItem : MonoBehaviour {
	
	void  OnSelect ( bool input  ){
		if (input) Debug.Log("Selected --> " + gameObject.name);
	}
}
