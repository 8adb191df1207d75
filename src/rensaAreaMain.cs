/*
 * Destroys its object once more than one second has passed since Start.
 */
using System;
using UnityEngine;

[Serializable]
public class rensaAreaMain : MonoBehaviour
{
private float rensaCount;
		
    public virtual void Start ()
			{
			rensaCount=0;
			}
		
    public virtual void Update ()
			{
			rensaCount+=Time.deltaTime;
			if(rensaCount>1.0f)
			{
				rensaCount=0;
				Destroy(gameObject);
			}
    }
}
