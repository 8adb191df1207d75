/*
 * Plays lazer_start, then lazer_main. After SetEndLazer sets state 2 and lazer_end has finished,
 * the parent object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class lazerAnim_Script : MonoBehaviour
{
private int lazerAnimFlag;
		
    public virtual void Start ()
			{
			lazerAnimFlag=0;
			animation["lazer_start"].speed=10;
			animation["lazer_main"].speed=5;
			animation["lazer_end"].speed=6;
			animation.Play("lazer_start");
			}
		
    public virtual void Update ()
			{
			switch(lazerAnimFlag){
				case 0:
					if(!animation.IsPlaying("lazer_start")){
						lazerAnimFlag=1;
						animation.Play("lazer_main");
					}
						break;
				case 1:
						break;
				case 2:
						if(!animation.IsPlaying("lazer_end")){
							if(transform.parent.gameObject)
								Destroy(transform.parent.gameObject);
						}
						break;
			}
  }

    /// <summary>
    /// Jumps straight to the end animation from whatever state is current.
    /// </summary>
    public virtual void SetEndLazer  ()
    {
			lazerAnimFlag=2;
			animation.Play("lazer_end");
    }
}
