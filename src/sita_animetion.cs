/*
 * Holds a paused clip named sita_N, with N = Main_EyeMorph.morpNo2 / 2 + 1 (integer division), at
 * fraction kuti_paku of its length; e.g. morpNo2 = 3 selects sita_2.
 */
using UnityEngine;

public class sita_animetion : MonoBehaviour {

	public Animation sita;
	private int before_sita_no;

	// Use this for initialization
	void Start () {
		animation["sita_1"].speed = 0f;
		animation.Play("sita_1");
	}
	
	// Update is called once per frame
	void Update () {
	
		int sita_no = Main_EyeMorph.morpNo2 / 2 + 1;
		
		if(before_sita_no != sita_no){
			animation["sita_" + sita_no].speed = 0f;
			animation.Play("sita_" + sita_no);
		}
		
		animation["sita_" + sita_no].time = Mathf.Lerp(0,animation["sita_" + sita_no].length, Main_EyeMorph.kuti_paku);
		
		before_sita_no = sita_no;
	}
}
