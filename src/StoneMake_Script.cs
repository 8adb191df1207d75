/*
 * At Start, clears the counters and the flag, then draws stoneMakeCount at random between 1.5 and
 * 4.
 */
using System;
using UnityEngine;

[Serializable]
public class StoneMake_Script : MonoBehaviour
{
public GameObject StoneObj;
private float stoneMakeCount;
private float stoneMakeTime;
private  bool stoneMakeFlag;
		
    public virtual void Start ()
    {
			stoneMakeCount=stoneMakeTime=0;
			stoneMakeFlag=false;
			stoneMakeCount=UnityEngine.Random.Range(1.5f,4);	
    }
}
