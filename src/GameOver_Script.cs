using System;
using UnityEngine;

[Serializable]
public class GameOver_Script : MonoBehaviour
{
	public GameObject gameOverPush;
	private float gameOverPushScaleX;
	private float timeCount;
	private int caseType;

	public virtual void Start()
	{
		timeCount = 0;
		caseType = 0;
		gameOverPushScaleX = gameOverPush.transform.localScale.x;
		Vector3 localScale = gameOverPush.transform.localScale;
		localScale.x = 0;
		gameOverPush.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		// This runs only in state 2. It has to work before state 3 freezes time, because the
		// growth uses scaled deltaTime.
		if (GG.gameLevel == 2)
		{
			if (caseType == 0)
			{
				timeCount = 0;
				caseType++;
			}
			else if (caseType == 1)
			{
				// At a rate of 5 per second, the x scale grows from 0 to 1 in about 0.2 s.
				timeCount += Time.deltaTime * 5;
				if (timeCount >= 1)
				{
					// The final scale is set to exactly 1 rather than to gameOverPushScaleX, so an editor
					// scale other than 1 is not brought back.
					Vector3 localScale = gameOverPush.transform.localScale;
					localScale.x = 1;
					gameOverPush.transform.localScale = localScale;
					timeCount = 0;
					caseType++;
					GG.gameLevel = 3;
					Time.timeScale = 0;
				}
				else
				{
					Vector3 localScale2 = gameOverPush.transform.localScale;
					localScale2.x = timeCount;
					gameOverPush.transform.localScale = localScale2;
				}
			}
		}
	}
}
