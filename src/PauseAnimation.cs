using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PauseAnimation : MonoBehaviour
{
	private float[] speed;

	public virtual void Awake()
	{
		int clipCount;
		clipCount = animation.GetClipCount();
		// The array holds one slot per clip that exists at Awake. Pause and resume walk the states
		// in the same order and depend on that count staying unchanged.
		speed = new float[clipCount];
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void PauseGame()
	{
		int index = 0;
		IEnumerator enumerator;
		enumerator = UnityRuntimeServices.GetEnumerator(animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			AnimationState animationState = (AnimationState) current;
			// The speed is saved before it is zeroed so that ResumeGame can bring it back. Calling
			// PauseGame twice would save zeros and overwrite the stored speeds.
			speed[index] = animationState.speed;
			UnityRuntimeServices.Update(enumerator, animationState);
			animationState.speed = 0;
			UnityRuntimeServices.Update(enumerator, animationState);
			index++;
		}
	}

	public virtual void ResumeGame()
	{
		int index = 0;
		IEnumerator enumerator;
		enumerator = UnityRuntimeServices.GetEnumerator(animation);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is AnimationState))
			{
				current = RuntimeServices.Coerce(current, typeof(AnimationState));
			}
			AnimationState animationState = (AnimationState) current;
			animationState.speed = speed[index];
			UnityRuntimeServices.Update(enumerator, animationState);
			index++;
		}
	}
}
