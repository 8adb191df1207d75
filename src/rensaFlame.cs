/*
 * At Start, plays the AudioSource on the scene object /SE/RensaBomb_se. Destroys its own object
 * once more than 8.5 seconds have passed.
 */
using System;
using UnityEngine;

[Serializable]
public class rensaFlame : MonoBehaviour
{
public AudioSource rensa_se;//レンサⅠ
private float rensaCount;
		
    public virtual void Start ()
			{
			rensaCount=0;
			rensa_se = (AudioSource)GameObject.Find("/SE/RensaBomb_se").GetComponent(typeof(AudioSource));
		    if(rensa_se)
				rensa_se.Play();
			}
		
    public virtual void Update ()
			{
			rensaCount+=Time.deltaTime;
			if(rensaCount>8.5f)
			{
				rensaCount=0;
				Destroy(gameObject);
			}
    }
}
