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
	private float defpos2;
	private float defpos3;
	private float defpos4;
	private float defpos6;
	private float timeCount;

	public virtual void Awake()
	{
		timeCount = (float) 0;
	}

	/// <summary>
	/// Each element remembers its editor x scale and then collapses to 0 in x, which hides it until
	/// Update restores it. getFigure is moved to x 1000, out of view.
	/// </summary>
	public virtual void Start()
	{
		defpos2 = gameClearRogo.transform.localScale.x;
		float num = (float) 0;
		Vector3 localScale = gameClearRogo.transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = gameClearRogo.transform.localScale = localScale;
		defpos3 = gameClearRank.transform.localScale.x;
		float num2 = (float) 0;
		Vector3 localScale2 = gameClearRank.transform.localScale;
		float x2 = localScale2.x = num2;
		Vector3 vector2 = gameClearRank.transform.localScale = localScale2;
		defpos4 = gameClearRankNo.transform.localScale.x;
		float num3 = (float) 0;
		Vector3 localScale3 = gameClearRankNo.transform.localScale;
		x = localScale3.x = num3;
		vector = gameClearRankNo.transform.localScale = localScale3;
		defpos6 = gameGoTitle.transform.localScale.x;
		float num4 = (float) 0;
		Vector3 localScale4 = gameGoTitle.transform.localScale;
		x = localScale4.x = num4;
		vector = gameGoTitle.transform.localScale = localScale4;
		float num5 = (float) 1000;
		Vector3 localPosition = getFigure.transform.localPosition;
		x = localPosition.x = num5;
		vector = getFigure.transform.localPosition = localPosition;
	}

	public virtual void Update()
	{
		// State 105 shows the logo, rank number and title button, then moves on to 106. Something
		// else has to set 107 before the rank animation starts.
		if (GG.gameLevel == 105)
		{
			float num = (float) defpos2;
			Vector3 localScale = gameClearRogo.transform.localScale;
			float x = localScale.x = num;
			Vector3 vector = gameClearRogo.transform.localScale = localScale;
			float num2 = (float) defpos4;
			Vector3 localScale2 = gameClearRankNo.transform.localScale;
			x = localScale2.x = num2;
			vector = gameClearRankNo.transform.localScale = localScale2;
			float num3 = (float) defpos6;
			Vector3 localScale3 = gameGoTitle.transform.localScale;
			x = localScale3.x = num3;
			vector = gameGoTitle.transform.localScale = localScale3;
			Time.timeScale = (float) 1;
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
				Time.timeScale = (float) 1;
				float num = (float) 0;
				// Only the z component of the quaternion is zeroed, and w is left as it was.
				Quaternion localRotation = gameClearRank.transform.localRotation;
				float z = localRotation.z = num;
				Quaternion quaternion = gameClearRank.transform.localRotation = localRotation;
			}
			float num2 = defpos3 * timeCount * 1.5F;
			Vector3 localScale4 = gameClearRank.transform.localScale;
			float x = localScale4.x = num2;
			Vector3 vector = gameClearRank.transform.localScale = localScale4;
			float num3 = defpos3 * timeCount * 1.5F;
			Vector3 localScale5 = gameClearRank.transform.localScale;
			float y = localScale5.y = num3;
			Vector3 vector2 = gameClearRank.transform.localScale = localScale5;
		}
		else if (GG.gameLevel == 108)
		{
			// The rank shrinks from base + 0.5 to its base size over 0.5 s, since timeCount falls
			// by 2 per second. Then the game freezes with timeScale at 0.
			float num4 = defpos3 + timeCount * 0.5F;
			Vector3 localScale6 = gameClearRank.transform.localScale;
			float x = localScale6.x = num4;
			Vector3 vector3 = gameClearRank.transform.localScale = localScale6;
			float num5 = defpos3 + timeCount * 0.5F;
			Vector3 localScale7 = gameClearRank.transform.localScale;
			float y = localScale7.y = num5;
			Vector3 vector4 = gameClearRank.transform.localScale = localScale7;
			timeCount -= Time.deltaTime * 2F;
			if (timeCount <= 0)
			{
				timeCount = (float) 0;
				GG.gameLevel = 109;
				Time.timeScale = (float) 0;
				float num6 = (float) defpos3;
				Vector3 localScale8 = gameClearRank.transform.localScale;
				x = localScale8.x = num6;
				Vector3 vector5 = gameClearRank.transform.localScale = localScale8;
				float num7 = (float) defpos3;
				Vector3 localScale9 = gameClearRank.transform.localScale;
				y = localScale9.y = num7;
				Vector3 vector6 = gameClearRank.transform.localScale = localScale9;
				// The figure slides to x 370 only once per award, because the flag is cleared
				// here.
				if (GG.getFigureFlag)
				{
					float num8 = (float) 370;
					Vector3 localPosition = getFigure.transform.localPosition;
					x = localPosition.x = num8;
					Vector3 vector7 = getFigure.transform.localPosition = localPosition;
					GG.getFigureFlag = false;
				}
			}
		}
	}
}
