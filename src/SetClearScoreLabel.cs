/*
 * While GG.gameLevel is 106, unsettled labels show random four-digit numbers and a sound loops,
 * and roughly each second one more label settles in turn with the base score, the barrier
 * deduction, the laser bonus, the energy bonus and finally the total. It then loads the best score
 * from PlayerPrefs and sets GG.gameLevel to 107. socreCase steps the sequence; scoreNo counts
 * settled labels.
 */
using UnityEngine;

public class SetClearScoreLabel : MonoBehaviour {
	public UILabel[] score;
	private AudioSource pe_se;
	// Use this for initialization
	void  Awake (){
		socreCase=0;
		scoreTime=0;
	}
	
	void  Start (){
		GameObject se_obj=GameObject.Find("/SE/Pe_se");
		if(se_obj){
			pe_se=se_obj.GetComponent<AudioSource>();
		}
	}

	int scoreNo;
	float scoreTime;
	int socreCase;
	int totalScore;
	// Update is called once per frame
	void  Update (){
		float time_limit=1.0f;
		if(GG.gameLevel==106){
			for(int i=0;i<score.Length;i++){
				// Labels below scoreNo already hold their final value; the rest keep cycling
				// digits 0 to 9.
				if(i<scoreNo)continue;
				score[i].text=""+Random.Range(0,10)+Random.Range(0,10)+Random.Range(0,10)+Random.Range(0,10);
			}

			if(pe_se){
				if(!pe_se.isPlaying){
						pe_se.Play();
				}
			}

			// Even cases wait more than time_limit (1 s) and then advance scoreNo; odd cases write
			// one value into label scoreNo-1 and move on in the same frame.
			switch(socreCase){
			case 0:
				scoreTime+=Time.deltaTime;
				if(scoreTime>time_limit){
					scoreTime=0;
					socreCase++;
					scoreNo++;
				}
				break;
			case 1:
				totalScore+=GG.gbscore;
				setScoreText(GG.gbscore);
				socreCase++;
				break;
			case 2:
				scoreTime+=Time.deltaTime;
				if(scoreTime>time_limit){
					scoreTime=0;
					socreCase++;
					scoreNo++;
				}
				break;
			case 3:
				totalScore-=GG.barrierKaisu*100;
				setScoreText(GG.barrierKaisu*100);
				socreCase++;
				break;
			case 4:
				scoreTime+=Time.deltaTime;
				if(scoreTime>time_limit){
					scoreTime=0;
					socreCase++;
					scoreNo++;
				}
				break;
			case 5:
				totalScore+=GG.lazerKaisu*100;
				setScoreText(GG.lazerKaisu*100);
				socreCase++;
				break;
			case 6:
				scoreTime+=Time.deltaTime;
				if(scoreTime>time_limit){
					scoreTime=0;
					socreCase++;
					scoreNo++;
				}
				break;
			case 7:
				// Energy is scaled by 1000 and truncated: 0.4567 gives 456.
				int sc=(int)(GG.enegyValue*1000.0f);
				totalScore+=sc;
				setScoreText(sc);
				socreCase++;
				break;
			case 8:
				scoreTime+=Time.deltaTime;
				if(scoreTime>time_limit){
					scoreTime=0;
					socreCase++;
					scoreNo++;
				}
				break;
			case 9:
				// Cases 0, 2, 4, 6 and 8 each raise scoreNo, so here it is 5 and the total goes
				// into the fifth label.
				score[scoreNo-1].text=""+totalScore;
				socreCase++;
				break;
			case 10:
				GG.gbmaxscore=PlayerPrefs.GetInt("gbmaxscore",0);
				GG.gameLevel=107;
				break;
			}
		}
	}

	/// <summary>
	/// Ends the current one-second wait at once; the writing cases and case 10 are left untouched.
	/// </summary>
	void  SkipSetScore (){
		switch(socreCase){
		case 0:
			scoreTime=0;
			socreCase++;
			scoreNo++;
			break;
		case 2:
			scoreTime=0;
			socreCase++;
			scoreNo++;
			break;
		case 4:
			scoreTime=0;
			socreCase++;
			scoreNo++;
			break;
		case 6:
			scoreTime=0;
			socreCase++;
			scoreNo++;
			break;
		case 8:
			scoreTime=0;
			socreCase++;
			scoreNo++;
			break;
		}
	}

	/// <summary>
	/// Pads by text length to four digits: 5 becomes "0005", 250 becomes "0250"; four or more
	/// digits stay unchanged.
	/// </summary>
	void setScoreText (int sc){
		score[scoreNo-1].text=""+sc;
		if(score[scoreNo-1].text.Length==1){
			score[scoreNo-1].text="000"+score[scoreNo-1].text;
		}else if(score[scoreNo-1].text.Length==2){
			score[scoreNo-1].text="00"+score[scoreNo-1].text;
		}else if(score[scoreNo-1].text.Length==3){
			score[scoreNo-1].text="0"+score[scoreNo-1].text;
		}
	}
}
