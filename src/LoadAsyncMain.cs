using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadAsyncMain : MonoBehaviour
{
	public string sceneName;

	public virtual IEnumerator Start()
	{
		yield return StartCoroutine_Auto(LoadLevelWithProgress(sceneName));
	}

	public virtual IEnumerator LoadLevelWithProgress(string levelToLoad)
	{
		AsyncOperation async;
		async = Application.LoadLevelAsync(levelToLoad);
		// This waits until the load finishes. Once the new scene replaces this one, the coroutine
		// stops along with its object.
		while (!async.isDone)
		{
			yield return null;
		}
	}

	public virtual void setSceneName(string name)
	{
		sceneName = name;
	}
}
