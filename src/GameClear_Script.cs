using System;
using UnityEngine;

[Serializable]
public class GameClear_Script : MonoBehaviour
{
	public GameObject gameClearRogo;
	public GameObject gameClearRank;
	public GameObject gameClearRankNo;
	public GameObject gameRestart;
	public GameObject gameGoTitle;
	public GameObject gameClearResults;
	public GameObject getFigure;
	private float rogoScaleX;
	private float rankScaleX;
	private float rankNoScaleX;
	private float goTitleScaleX;
	private float timeCount;

	public virtual void Awake()
	{
		timeCount = 0;
	}

	/// <summary>
	/// Each element remembers its editor x scale and then collapses to 0 in x, which hides it until
	/// Update restores it. getFigure is moved to x 1000, out of view.
	/// </summary>
	public virtual void Start()
	{
		rogoScaleX = gameClearRogo.transform.localScale.x;
		Vector3 localScale = gameClearRogo.transform.localScale;
		localScale.x = 0;
		gameClearRogo.transform.localScale = localScale;
		rankScaleX = gameClearRank.transform.localScale.x;
		Vector3 localScale2 = gameClearRank.transform.localScale;
		localScale2.x = 0;
		gameClearRank.transform.localScale = localScale2;
		rankNoScaleX = gameClearRankNo.transform.localScale.x;
		Vector3 localScale3 = gameClearRankNo.transform.localScale;
		localScale3.x = 0;
		gameClearRankNo.transform.localScale = localScale3;
		goTitleScaleX = gameGoTitle.transform.localScale.x;
		Vector3 localScale4 = gameGoTitle.transform.localScale;
		localScale4.x = 0;
		gameGoTitle.transform.localScale = localScale4;
		Vector3 localPosition = getFigure.transform.localPosition;
		localPosition.x = 1000;
		getFigure.transform.localPosition = localPosition;
	}

	public virtual void Update()
	{
		// State 105 shows the logo, rank number and title button, then moves on to 106. Something
		// else has to set 107 before the rank animation starts.
		if (GG.gameLevel == 105)
		{
			Vector3 localScale = gameClearRogo.transform.localScale;
			localScale.x = rogoScaleX;
			gameClearRogo.transform.localScale = localScale;
			Vector3 localScale2 = gameClearRankNo.transform.localScale;
			localScale2.x = rankNoScaleX;
			gameClearRankNo.transform.localScale = localScale2;
			Vector3 localScale3 = gameGoTitle.transform.localScale;
			localScale3.x = goTitleScaleX;
			gameGoTitle.transform.localScale = localScale3;
			Time.timeScale = 1;
			GG.gameLevel = 106;
		}
		else if (GG.gameLevel == 107)
		{
			timeCount += Time.deltaTime;
			gameClearRank.transform.RotateAroundLocal(Vector3.forward, Time.deltaTime);
			// The rank grows over about 1 s to 1.5 times its base size while spinning. timeCount
			// is capped at 1 so the next state starts from a known value.
			if (timeCount >= 1)
			{
				timeCount = 1F;
				GG.gameLevel = 108;
				Time.timeScale = 1;
				// Only the z component of the quaternion is zeroed, and w is left as it was.
				Quaternion localRotation = gameClearRank.transform.localRotation;
				localRotation.z = 0;
				gameClearRank.transform.localRotation = localRotation;
			}
			Vector3 localScale4 = gameClearRank.transform.localScale;
			localScale4.x = rankScaleX * timeCount * 1.5F;
			gameClearRank.transform.localScale = localScale4;
			Vector3 localScale5 = gameClearRank.transform.localScale;
			localScale5.y = rankScaleX * timeCount * 1.5F;
			gameClearRank.transform.localScale = localScale5;
		}
		else if (GG.gameLevel == 108)
		{
			// The rank shrinks from base + 0.5 to its base size over 0.5 s, since timeCount falls
			// by 2 per second. Then the game freezes with timeScale at 0.
			Vector3 localScale6 = gameClearRank.transform.localScale;
			localScale6.x = rankScaleX + timeCount * 0.5F;
			gameClearRank.transform.localScale = localScale6;
			Vector3 localScale7 = gameClearRank.transform.localScale;
			localScale7.y = rankScaleX + timeCount * 0.5F;
			gameClearRank.transform.localScale = localScale7;
			timeCount -= Time.deltaTime * 2F;
			if (timeCount <= 0)
			{
				timeCount = 0;
				GG.gameLevel = 109;
				Time.timeScale = 0;
				Vector3 localScale8 = gameClearRank.transform.localScale;
				localScale8.x = rankScaleX;
				gameClearRank.transform.localScale = localScale8;
				Vector3 localScale9 = gameClearRank.transform.localScale;
				localScale9.y = rankScaleX;
				gameClearRank.transform.localScale = localScale9;
				// The figure slides to x 370 only once per award, because the flag is cleared
				// here.
				if (GG.getFigureFlag)
				{
					Vector3 localPosition = getFigure.transform.localPosition;
					localPosition.x = 370;
					getFigure.transform.localPosition = localPosition;
					GG.getFigureFlag = false;
				}
			}
		}
	}
}
