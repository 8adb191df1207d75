/*
 * Holds a northDirection vector that starts at zero; Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Target_Script : MonoBehaviour
{
public Vector3 northDirection;

    public Target_Script  ()
    {
        northDirection=new Vector3(0,0,0);
    }

    public virtual void Start  ()
    {
    }
    public virtual void Update  ()
    {
    }
}
