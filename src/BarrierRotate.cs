/*
 * Turns the object about the up axis by ten times the frame time on every late update.
 */
using System;
using UnityEngine;

[Serializable]
public class BarrierRotate : MonoBehaviour
{
    public virtual void Start  ()
    {
    }
    public virtual void LateUpdate  ()
    {
        transform.RotateAround(Vector3.up,Time.deltaTime*10);
    }
}
