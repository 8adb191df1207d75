using System;
using UnityEngine;

[Serializable]
public class GameOver_Script : MonoBehaviour
{
	public GameObject gameOverPush;
	private float defpos2;
	private float timeCount;
	private int caseType;

	public virtual void Start()
	{
		timeCount = (float) 0;
		caseType = 0;
		defpos2 = gameOverPush.transform.localScale.x;
		float num = (float) 0;
		Vector3 localScale = gameOverPush.transform.localScale;
		float x = localScale.x = num;
		Vector3 vector = gameOverPush.transform.localScale = localScale;
	}

	public virtual void Update()
	{
		// This runs only in state 2. It has to work before state 3 freezes time, because the
		// growth uses scaled deltaTime.
		if (GG.gameLevel == 2)
		{
			int num;
			if ((num = caseType) == 0)
			{
				timeCount = (float) 0;
				caseType++;
			}
			else if (num == 1)
			{
				// At a rate of 5 per second, the x scale grows from 0 to 1 in about 0.2 s.
				timeCount += Time.deltaTime * (float) 5;
				if (timeCount >= 1)
				{
					// The final scale is set to exactly 1 rather than to defpos2, so an editor
					// scale other than 1 is not brought back.
					float num2 = (float) 1;
					Vector3 localScale = gameOverPush.transform.localScale;
					float x = localScale.x = num2;
					Vector3 vector = gameOverPush.transform.localScale = localScale;
					timeCount = (float) 0;
					caseType++;
					GG.gameLevel = 3;
					Time.timeScale = (float) 0;
				}
				else
				{
					float num3 = (float) timeCount;
					Vector3 localScale2 = gameOverPush.transform.localScale;
					float x2 = localScale2.x = num3;
					Vector3 vector2 = gameOverPush.transform.localScale = localScale2;
				}
			}
		}
	}
}
