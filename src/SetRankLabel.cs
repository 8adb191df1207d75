/*
 * Each frame, when def_st is "RANK:", shows it followed by GG.gbrank.
 */
using UnityEngine;

public class SetRankLabel : MonoBehaviour {
	
	public UILabel rank;
	public static int ranklabel;
	public string def_st;
	// Use this for initialization
	void  Start (){
	}
	
	void  Update (){
		string sc="";
		if(def_st == "RANK:"){
			sc=GG.gbrank.ToString();
			rank.text=def_st+""+sc;
		}
	}
}
