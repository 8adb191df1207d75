using System;
using UnityEngine;

[Serializable]
public class Config : MonoBehaviour
{
	private float timeStart;
	private int count;
	private float asp;
	private float asph;

	public virtual void Awake()
	{
		// These ratios are taken against a 480x320 base layout. On a 960x640 screen both come to
		// 2.
		asp = Screen.width / 480F;
		asph = Screen.height / 320F;
	}

	public virtual void Update()
	{
		// Every 10 frames the fps is worked out from real time, so a zero timeScale does not stop
		// it. If those 10 frames take 0.5 s, GG.fps becomes 20. The first reading counts from
		// startup, because timeStart begins at 0.
		if (++count == 10)
		{
			GG.fps = (int) (10F / (Time.realtimeSinceStartup - timeStart));
			timeStart = Time.realtimeSinceStartup;
			count = 0;
		}
	}

	public static float GetUIScale()
	{
		// Wider screens get a smaller factor. Above 580 px it is 1/6, from 481 to 580 it is 1/4,
		// and at 480 or below it is 1/3.
		return Screen.width > 580 ? 0.16666667F : Screen.width > 480 ? 0.25F : 0.33333334F;
	}
}
