/*
 * While GG.gameLevel is 1 and time has not run out, recomputes the remaining time from
 * Timekeeper.elapsed and shows it as m:ss.t; at zero it sets the time-up flag and switches
 * GG.gameLevel to 600.
 */
using UnityEngine;

public class SetGameTime : MonoBehaviour {

	public UILabel gametime;
	// Use this for initialization
	void  Start (){

	}
	
	// Update is called once per frame
	void  Update (){
		if(GG.gameLevel == 1 && !GG.gbGameTimeUpFlag) {
			GG.gbGameTime = Timekeeper.elapsed - GG.gbStartTime;
			float restTime = GG.gbGameClearTime - GG.gbGameTime-1;
			if (restTime <= 0) {
				restTime = 0;
				// タイムアップ
				GG.gbGameTimeUpFlag = true;
				GG.gameLevel=600;
			}
			roundedRestSeconds = Mathf.CeilToInt (restTime);
			float amari=roundedRestSeconds-restTime;
			roundedUpTenths = Mathf.CeilToInt(amari*10);

			float second = roundedRestSeconds % 60;
			float minute = (roundedRestSeconds / 60) % 60;
			string secText="";
			if(second<10)secText="0"+second;else secText=""+second;
			string minText="";if(minute<10)minText=""+minute;else minText=""+minute;
			// Example: 48.75 s left rounds up to 49 with a gap of 0.25, ceil(2.5) gives 3, and
			// (10-3)%10 shows 7, so the label reads 0:49.7.
			string tenthText=""+((10-roundedUpTenths)%10);
			gametime.text=minText+":"+secText+"."+tenthText;
		}
	}

	private int roundedRestSeconds;
	private int roundedUpTenths;
}
