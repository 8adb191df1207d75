/*
 * Fills a five-row ranking board from PlayerPrefs at start: each row shows the stored score
 * zero-padded to four digits, its three stored date parts ("-" when absent) and a "new" marker
 * that is shown once and then cleared. Rows with score 0 hide the score label. The loop reads
 * indices 0 to 4 of every array, so each needs at least five entries.
 */
using UnityEngine;

public class ScoreSystem : MonoBehaviour {
	
	public GameObject[] NoCountMain;
	public UILabel[] scoreLabel;
	public GameObject[] scoreDataMain;
	public UILabel[] scoreDataY;
	public UILabel[] scoreDataM;
	public UILabel[] scoreDataD;

	public UISprite[] scoreNew;
	// Use this for initialization
	void  Start (){
		int listNum=scoreLabel.Length;
		for(int i=0;i<5;i++){
			if(scoreNew[i]){
				scoreNew[i].enabled = false;
			}
			if(scoreLabel[i]){
				int sc = PlayerPrefs.GetInt("ranking"+(i+1), 0);
				int scNew = PlayerPrefs.GetInt("rankingNew"+(i+1),0);
				// The flag is reset before the save at the end of Start, so the marker appears
				// only on the first visit after a new entry.
				if(scNew == 1){
					//リセット
					PlayerPrefs.SetInt("rankingNew"+(i+1),0);

					//表示だけするためさらにチェック
					if(scoreNew[i]){
						scoreNew[i].enabled = true;
					}
				}
				
				string rankYear = PlayerPrefs.GetString("ranking Data h"+(i+1), "-");
				string rankMonth = PlayerPrefs.GetString("ranking Data m"+(i+1), "-");
				string rankDay = PlayerPrefs.GetString("ranking Data d"+(i+1), "-");
				if(scoreDataY[i]){
					scoreDataY[i].text = rankYear;
				}
				if(scoreDataM[i]){
					scoreDataM[i].text = rankMonth;
				}
				if(scoreDataD[i]){
					scoreDataD[i].text = rankDay;
				}
				if(sc > 0){
					if(scoreLabel[i]){
						scoreLabel[i].enabled = true;
						// Pads to four digits: 7 becomes "0007", 42 becomes "0042", 1234 is shown
						// as is.
						if(sc<10){
							scoreLabel[i].text = "000"+sc.ToString();	
						}else if(sc<100){
							scoreLabel[i].text = "00"+sc.ToString();	
						}else if(sc<1000){
							scoreLabel[i].text = "0"+sc.ToString();	
						}else{
							scoreLabel[i].text = ""+sc.ToString();	
						}
					}
					if(NoCountMain[i]){
						// Only x changes to 5000; y and z keep their current values.
						NoCountMain[i].transform.localPosition = new Vector3(5000,NoCountMain[i].transform.localPosition.y,NoCountMain[i].transform.localPosition.z);
					}
				}else{
					if(scoreLabel[i]){
						scoreLabel[i].enabled = false;
					}
				}
			}
		}
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void  Update (){
		
	}
}
