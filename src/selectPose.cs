/*
 * Steps a jump sequence through clips p1 to p6 as a six-state machine held in the static jumpMode
 * and advanced by the static jumpStartFlag. Awake sets the clip speeds and loops p1 and p5.
 */
using UnityEngine;

public class selectPose : MonoBehaviour {
	
	public Animation a;
	
	public static bool jumpPointFlag;
	public static bool jumpStartFlag;
	public static int jumpMode;
	
	void Awake () {
		
		a.animation["p1"].speed = 1;
		a.animation["p2"].speed = 2;
		a.animation["p3"].speed = 2.6f;
		a.animation["p4"].speed = 2;
		a.animation["p5"].speed = 1.5f;
		a.animation["p6"].speed = 1.5f;
		
		a.animation["p1"].wrapMode = WrapMode.Loop;
		a.animation["p5"].wrapMode = WrapMode.Loop;
		
		jumpStartFlag = false;
		jumpMode = 0;
	}
	
	void Start () {
		a.Play("p1");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Order: looping p1 waits for the flag, then p2 plays and p3 repeats until the flag. Next
		// come p4, then looping p5 until the flag, then p6 and back to p1. Each use of the flag
		// clears it.
		switch(jumpMode){
			case 0:
				if(jumpStartFlag){
					a.Play("p2");
					jumpMode = 1;
					jumpStartFlag = false;
				}
				break;
			case 1:
				if(!a.isPlaying){
					a.Play("p3");
					jumpMode = 2;
				}
				break;
			case 2:
				if(!a.isPlaying){
					if(jumpStartFlag){
						a.CrossFade("p4");
						jumpMode = 3;
						jumpStartFlag = false;
					}else{
						a.Play("p3");
					}
				}
				break;
			case 3:
				if(!a.isPlaying){
					a.Play("p5");
					jumpMode = 4;
				}
				break;
			case 4:
				if(jumpStartFlag){
					a.Play("p6");
					jumpMode = 5;
					jumpStartFlag = false;
				}
				break;
			case 5:
				if(!a.isPlaying){
					a.Play("p1");
					jumpMode = 0;
				}
				break;
		}
	}
}
