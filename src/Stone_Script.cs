/*
 * Moves the stone forward at 16 units per second while GG reports level 1 and positive energy, and
 * destroys it once z reaches -100.
 */
using System;
using UnityEngine;

[Serializable]
public class Stone_Script : MonoBehaviour
{
private float MoveSpeed;

 
		public Stone_Script  () {
			MoveSpeed=16;
			}

    public virtual void Start ()
    {
    }
		
    
    public virtual void Update ()
			{
			if(GG.gameLevel==1&&GG.enegyValue>0)
				transform.position += transform.forward * MoveSpeed * Time.deltaTime;
			if(transform.position.z<=-100)
					Destroy(gameObject);
			}
}
