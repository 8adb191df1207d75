/*
 * While GG reports level 1 and positive energy, scrolls the main texture down by Time.time times
 * scrollSpeed, which is 0.5 per second by default.
 */
using System;
using UnityEngine;

[Serializable]
public class yuka_Script : MonoBehaviour
{
private float yuka_scroll;
public float scrollSpeed;

		public yuka_Script () {
			scrollSpeed=0.5f;
			}
		
    public virtual void Start ()
    {
    }
		
    public virtual void Update ()
			{
		if(GG.gameLevel==1&&GG.enegyValue>0){
			float offset = Time.time * scrollSpeed;
			renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, -offset));
			}
    }
}
