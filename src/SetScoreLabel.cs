/*
 * Each frame shows GG.gbscore or GG.gbmaxscore, chosen by def_st being "score" or "maxscore",
 * zero-padded to four digits; with more than four digits the label keeps its previous text.
 */
using UnityEngine;

public class SetScoreLabel : MonoBehaviour {
	
	public UILabel score;
	public static int scorelabel;
	public string def_st;
	private string max_sc;
	// Use this for initialization
	void  Start (){
	}
	
	// Update is called once per frame
	void  Update (){
		string sc="";
		if(def_st == "score"){
			sc=GG.gbscore.ToString();

			if(sc.Length==1){
				score.text="000"+sc;
			}else if(sc.Length==2){
				score.text="00"+sc;
			}else if(sc.Length==3){
				score.text="0"+sc;
			}else if(sc.Length==4){
				score.text=sc;
			}
		}
		
		if(def_st == "maxscore"){
			sc=GG.gbmaxscore.ToString();
			if(sc.Length==1){
				score.text="000"+sc;
			}else if(sc.Length==2){
				score.text="00"+sc;
			}else if(sc.Length==3){
				score.text="0"+sc;
			}else if(sc.Length==4){
				score.text=sc;
			}
		}
	}
	
	void GetMaxScore(){
		max_sc = ""+GG.gbmaxscore;
	}
}
